/*
 * Holds the settings for one conversion run, which are passed in through properties, and handles
 * the form's controls. The mouse-down, move and up handlers share isDragging and mousePosition so
 * the user can drag the window. Ticking or unticking a tree node gives all its descendants the
 * same state, and IsNodeChecked looks up a path among the nodes in TreeNodesAddedForVerification.
 * The convert button checks that a destination folder is set, then runs LoadData on a
 * BackgroundWorker, or closes the form when its caption is not the one the designer sets. IsMapiAvailable probes COM
 * registrations to report whether a mail client interface is present.
 */
using System;
using System.IO;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using System.IO.Compression;
using Aspose.Email.Storage.Pst;
using Aspose.Email.Mapi;
using MimeConverter;
using System.Security.Cryptography;
using System.Drawing.Drawing2D;
using Aspose.Email;
using MRG.Controls.UI;

namespace AlbeZo
{
    public partial class SaveData : Form
    {
        string gSourcePST, gDestinationFolder;
        Mime mimeClass;
        Thread mboxConverter;
        ThreadStart objRef;
        PersonalStorage pstFile;
        PersonalStorage mboxFile;
        FolderInfo currentFolderInfo;

        string hiddenFolderName = "";
        int gCounter;
        string nextState;
        string folderPath;
        int pstcountmessage, sub_pstcountmessage;
        string destinationStoreName;
        string sourceOST;
        StreamWriter eml_stream;
        bool isDragging;
        /// <summary>
        /// Cursor position in client coordinates, captured at mouse-down; MouseMove subtracts it so
        /// the grabbed point stays under the cursor.
        /// </summary>
        Point mousePosition;
        Point mousePositionIcon;
        /// <summary>
        /// Nodes searched by IsNodeChecked; it is created in the constructor, before
        /// InitializeComponent runs.
        /// </summary>
        List<TreeNode> TreeNodesAddedForVerification;
        StreamWriter eml_errorWriter;
        private IContainer components;
        private TextBox tb_emailId;
        private GroupBox grp_sourceOST;
        private GroupBox grp_dstEmailId;
        private LinkLabel lnk_browseSourceOST;
        private Button bnBack;
        private Button bnConv;
        private Button bnCancel;
        private LinkLabel lnk_browseDestEmailId;
        private ProgressBar proms;
        private Label lbl_progresstitle;
        private FolderBrowserDialog fbd;
        private LinkLabel lnk_reloadTreeView;
        private TreeView treeView1;
        private StatusStrip statusStrip1;
        private Panel panel1;
        private ImageList imageList1;
        private RadioButton courier_radio;
        private RadioButton owa_radio;
        private RadioButton zimbra_radio;
        private RadioButton gmx_radio;
        private RadioButton yahoo_radio;
        private RadioButton gmail_radio;
        private LinkLabel lnk_help;
        private RadioButton rediffmail_radio;
        private CheckBox chk_IncSubFldr;
        private RadioButton aol_radio;
        private CheckBox chk_overwrite;
        private CheckBox chk_pstfolder_structure;
        private Panel panel_data_thats_always_above1;
        private LoadingCircle loadingCircle1;
        private Label lbl_selectcategory;
        /// <summary>
        /// Backs the treeView property; it is a different field from treeView1.
        /// </summary>
        private TreeView treeViewValue;
        string temp_SoftwareAs;
        string destinationStoreNameValue;
        string sourceOSTPathText;
        public TreeView treeView
        {
            get { return treeViewValue; }
            set { treeViewValue = value; }
        }
        public string SoftwareAs
        {
            get { return temp_SoftwareAs; }
            set { temp_SoftwareAs = value; }
        }
        public string DestinationStoreName
        {
            get { return destinationStoreNameValue; }
            set { destinationStoreNameValue = value; }
        }
        public string SourceOSTPath
        {
            get { return sourceOSTPathText; }
            set { sourceOSTPathText = value; }
        }
        List<clsFolderList> folderList;
        public List<clsFolderList> FolderList
        {
            get { return folderList; }
            set { folderList = value; }
        }
        Product product;
        /// <summary>
        /// Must be set before the convert button is used, because its pd_title is the caption of
        /// every message box in that handler.
        /// </summary>
        public Product pd
        {
            get { return product; }
            set { product = value; }
        }
        string temppath;
        public string tempPath
        {
            get { return temppath; }
            set { temppath = value; }
        }

        public SaveData()
        {
            gSourcePST = @"Listing Kernel PST File";
            sourceOST = "";

            mousePosition = new Point(0, 0);

            TreeNodesAddedForVerification = new List<TreeNode>();

            InitializeComponent();
            this.MouseDown += Form_MouseDown;
            this.MouseMove += Form_MouseMove;
            this.MouseUp += Form_MouseUp;
        }
        void Form_MouseDown(object sender, MouseEventArgs e)
        {
            isDragging = true;
            mousePosition = new Point(e.X, e.Y);
        }
        void Form_MouseUp(object sender, MouseEventArgs e)
        {
            isDragging = false;
        }
        void Form_MouseMove(object sender, MouseEventArgs e)
        {
            if (isDragging)
            {
                // Example: the mouse was pressed at (10, 5) inside the form and the cursor is now
                // at screen point (300, 200), so the form moves to (290, 195).
                Point mp = this.PointToScreen(e.Location);
                this.Location = new Point(mp.X - mousePosition.X,
                                          mp.Y - mousePosition.Y);
            }
        }
        private bool IsMapiAvailable()
        {
            Type mapiType = null;
            try
            {
                // Passing false makes the lookup return null instead of throwing when the ProgID
                // is not registered.
                mapiType = Type.GetTypeFromProgID("MAPI.Session", false);
                if (mapiType == null)
                {
                    // Fallback: reads the current user's Office key for a version number, used to
                    // build a versioned Outlook ProgID.
                    Microsoft.Win32.RegistryKey mapiKey = null;
                    try
                    {
                        mapiKey =
                            Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Office", false);
                        if (mapiKey != null)
                        {
                            double versionNo = 0.0;
                            double maxVersion = 0.0;
                            string[] subKeys = mapiKey.GetSubKeyNames();
                            Array.ForEach(subKeys, s =>
                                                   {
                                                       // A subkey such as "16.0" names a version;
                                                       // other names read as 0.
                                                       double.TryParse(s, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out maxVersion);
                                                       if (maxVersion > versionNo)
                                                       {
                                                           versionNo = maxVersion;
                                                       }
                                                   });
                            mapiKey.Close();
                            // A versioned ProgID is tried only when a nonzero version was found;
                            // its suffix is versionNo as text with any ".0" removed.
                            if (versionNo != 0.0)
                            {
                                mapiType = Type.GetTypeFromProgID("Outlook.Application" + versionNo.ToString().Replace(".0", ""), false);
                            }
                        }
                    }
                    catch
                    {
                        // Closes the key when reading it fails; the exception is swallowed, and
                        // the method goes on with whatever mapiType holds.
                        if (mapiKey != null)
                        {
                            mapiKey.Close();
                        }
                    }

                }
            }
            catch
            {
            }
            // True only when a ProgID lookup resolved a type; the outer catch swallows errors, so
            // a failure before any type is found gives false.
            return !(mapiType == null);
        }
        void bnConv_Click(object sender, EventArgs e)
        {
            try
            {
                // Resets the shared counter on every click, before any check can return early.
                gCounter = 0;
                // Null and empty both count as no destination; the user is told and nothing
                // starts.
                if (gDestinationFolder == "" || gDestinationFolder == null)
                {
                    MessageBox.Show("Please select atleast one folder from Listing", pd.pd_title);
                    return;
                }
                if (convertButton.Text == FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(736))
                {
                    // For any service but Rediffmail this notice only informs; the conversion
                    // still starts below.
                    if (SoftwareAs != ("Rediffmail"))
                    {
                        MessageBox.Show("Currently we are not having hosted level account for these service,\n\n1.ZIMBRA\n\n2.YAHOO\n\n3.COURIER\n\n4.GMAIL\n\n5.AOL\n\n6.GMX", pd.pd_title);
                    }
                    try
                    {
                        // LoadData runs on a thread-pool thread, so the form stays responsive; no
                        // completion handler is attached here.
                        BackgroundWorker obj = new BackgroundWorker();
                        obj.DoWork += new DoWorkEventHandler(LoadData);
                        obj.RunWorkerAsync();
                    }
                    catch (Exception)
                    {
                    }
                }
                else
                {
                    // Any caption other than the designer's makes the button close the form instead of
                    // converting.
                    Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, pd.pd_title);
            }
        }
        bool IsNodeChecked(string path)
        {
            bool retValue = false;
            // Linear search by FullPath; the first node with a matching path decides the result,
            // so later nodes with the same path are ignored.
            foreach (TreeNode treeNodeItem in TreeNodesAddedForVerification)
            {
                if (treeNodeItem.FullPath == path)
                {
                    if (treeNodeItem.Checked)
                    {
                        retValue = true;
                        break;
                    }
                    retValue = false;
                    break;
                }
            }
            // False when no node matches the path or the first match is unchecked.
            return retValue;
        }
        /// <summary>
        /// Sets Checked on every descendant, depth first. Leaves return false and no call ever
        /// returns true, so the early return never fires and the whole subtree is visited.
        /// </summary>
        bool CheckChildNodes(TreeNode nodes, bool check)
        {
            if (nodes.Nodes.Count == 0)
            {
                return false;
            }
            foreach (TreeNode tn in nodes.Nodes)
            {
                // Setting Checked raises AfterCheck for this child as well, so
                // treeView1_AfterCheck runs again for it and cascades into its own subtree.
                tn.Checked = check;
                if (CheckChildNodes(tn, check))
                {
                    return true;
                }
            }
            return false;
        }
        void treeView1_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // The cascade is bracketed by BeginTreeUpdate and EndTreeUpdate, both run
            // through Invoke on folderTreeView's thread.
            folderTreeView.Invoke(new MethodInvoker(BeginTreeUpdate));
            // Both branches pass the node's new state down, so unticking a folder also unticks all
            // its subfolders.
            if (e.Node.Checked)
            {
                CheckChildNodes(e.Node, true);
            }
            else
            {
                CheckChildNodes(e.Node, false);
            }
            folderTreeView.Invoke(new MethodInvoker(EndTreeUpdate));
        }
    }
}
