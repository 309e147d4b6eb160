namespace AlbeZo
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using Aspose.Email;
    using Aspose.Email.Mapi;
    using Aspose.Email.Storage.Pst;
    using MimeConverter;
    using Paravit;
    using ListView = System.Windows.Forms.ListView;
    using SaveOptions = Aspose.Email.SaveOptions;
    using View = System.Windows.Forms.View;

    public partial class RightExportItems : Form
    {
        /// <summary>
        /// Holds the format the radio buttons chose. LoadData compares it with one string per
        /// branch. A value that matches no branch makes LoadData write nothing, but it still runs
        /// its finishing steps, so the user sees the same end message as after a real export.
        /// </summary>
        private string exportType;
        /// <summary>
        /// Folder picked through Browse. Every output path, the PST file included, starts with it.
        /// It starts empty, and btnExport_Click refuses to export while it is still empty.
        /// </summary>
        private string destinationPath;
        private Mime mimeMessage;
        private System.Threading.Thread exportThread;
        private System.Threading.ThreadStart exportThreadStart;

        private PersonalStorage sourceStorage;

        /// <summary>
        /// Store that CreatePST opens or creates. AddFolder and initFolder walk its folders and
        /// ReleaseStore disposes it, so within one PST export they must run in that order: create,
        /// add folders, find the target folder, add messages, release.
        /// </summary>
        private PersonalStorage pst;
        /// <summary>
        /// Target folder that initFolder leaves at the end of SelectedFolder's path. The PST branch
        /// adds every exported message to it.
        /// </summary>
        private FolderInfo currentFolder;
        private string pstFolderName;
        private int itemCount;
        private string sourcePath;
        private string tempFileName;
        /// <summary>
        /// Stays 0 while an export may run and becomes 1 once Cancel is confirmed or the form
        /// starts closing. btnExport_Click puts it back to 0 before each export, and every branch
        /// loop reads it before each item.
        /// </summary>
        private int cancelRequested;
        private int processedCount;
        private string logText;

        /// <summary>
        /// Open only during the text branch. Every exported item is appended to this one file, and
        /// the file is closed after that branch's loop ends.
        /// </summary>
        private StreamWriter textWriter;
        /// <summary>
        /// Folder path, split on the system directory separator, that names the PST folder to fill.
        /// For the file formats, CleanFolderName turns it into the name of the subfolder created
        /// under destinationPath.
        /// </summary>
        private string selectedFolder;
        /// <summary>
        /// Compared with one fixed string in btnExport_Click and in every branch loop. Any other
        /// value shows a notice before the export and stops each branch after 30 items.
        /// </summary>
        private string softwareAs;
        /// <summary>
        /// Forms the PST file name in getPSTPath. When it is not empty, CreatePST also makes it the
        /// store's display name and creates the standard folders.
        /// </summary>
        private string destinationStoreName;
        /// <summary>
        /// LoadData does nothing at all, not even show progress, unless a file exists at this path.
        /// </summary>
        private string sourceOstPath;
        private List<clsFolderList> folderList;
        /// <summary>
        /// Messages to export. ExportItemIndex holds positions in this list, so the two must stay
        /// in step: replacing this list without rebuilding the positions would export the wrong
        /// items or throw.
        /// </summary>
        private List<MapiMessage> messageList;
        /// <summary>
        /// Positions in messageList to export, in export order. Load and each item-scope radio
        /// button replace the whole list rather than change it in place.
        /// </summary>
        private List<int> exportItemIndex;
        /// <summary>
        /// Source list view. Its selected rows and its checked objects become export positions
        /// through the item-scope radio buttons.
        /// </summary>
        private FastObjectListView listView;
        /// <summary>
        /// Supplies pd_title, the caption of the message boxes the export shows, so it must be set
        /// before Export is clicked.
        /// </summary>
        private Product product;
        private string tempPathValue;
        private string folderClassValue;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RightExportItems()
        {
            djXfqVeSp3pZ19bvKM.SFDSxXuENWF5Oavpne.KhPmr5MzAVg5x();
            // InitializeComponent checks rbText before it attaches the handler, so rbText's
            // CheckedChanged never runs at startup. Setting here the value that handler would set
            // keeps exportType in step with the radio button the user first sees checked.
            exportType = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1360);
            destinationPath = "";
            pstFolderName = "";
            this.InitializeComponent();
        }

        public string SelectedFolder { get => selectedFolder; set => selectedFolder = value; }
        public string SoftwareAs { get => softwareAs; set => softwareAs = value; }
        public string DestinationStoreName { get => destinationStoreName; set => destinationStoreName = value; }
        public string SourceOSTPath { get => sourceOstPath; set => sourceOstPath = value; }

        public List<clsFolderList> FolderList { get => folderList; set => folderList = value; }
        public List<MapiMessage> tempMessageList { get => messageList; set => messageList = value; }
        public List<int> ExportItemIndex { get => exportItemIndex; set => exportItemIndex = value; }
        public FastObjectListView objectListView1 { get => listView; set => listView = value; }
        public Product pd { get => product; set => product = value; }
        public string tempPath { get => tempPathValue; set => tempPathValue = value; }
        public string folderClass { get => folderClassValue; set => folderClassValue = value; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void rbEml_CheckedChanged(object sender, EventArgs e)
        {
            // Picks the EML branch of LoadData, the one branch that assembles each message file
            // itself through CreateMimeFile instead of calling message.Save.
            exportType = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1372);
        }

        /// <summary>
        /// Returns true when COM can resolve a type for a fixed ProgID, either as given or with a
        /// version number added. The versioned lookup runs only when the plain lookup gives null,
        /// and it takes its number from the subkeys of a fixed registry key under the current user.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsProgIdRegistered()
        {
            Type progIdType = null;
            try
            {
                progIdType = Type.GetTypeFromProgID(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1382), false);
                if (progIdType == null)
                {
                    Microsoft.Win32.RegistryKey key = null;
                    try
                    {
                        key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1424), false);
                        if (key != null)
                        {
                            // Version keeps the largest number seen so far, while largest is only
                            // the scratch value for each parse, so the names of the order of the
                            // subkeys doesn't matter.
                            double Version = 0;
                            double largest = 0;
                            string[] subkeyNames;
                            subkeyNames = key.GetSubKeyNames();
                            // Subkeys named 14.0, 16.0 and Common parse to 14, 16 and 0, so
                            // Version ends at 16. With no numeric subkey at all, Version stays 0
                            // and the versioned lookup is skipped.
                            foreach (var versionKeyName in subkeyNames)
                            {
                                // A subkey such as "16.0" names a version; other names read as 0.
                                double.TryParse(versionKeyName, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out largest);
                                if (largest > Version)
                                {
                                    Version = largest;
                                }
                            }

                            // The key is closed here on the normal path. If anything above throws,
                            // the catch below closes it instead.
                            key.Close();
                            if (Version != 0)
                            {
                                // The number goes back to text with the current culture, unlike
                                // the invariant parse above, and one substring of that text is
                                // replaced before it is added to the ProgID base. A whole number
                                // such as 16 prints without a fraction, so its text holds the
                                // digits only.
                                progIdType = Type.GetTypeFromProgID(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1478) + Version.ToString().Replace(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1522), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1528)), false);
                            }
                        }
                    }
                    catch
                    {
                        if (key != null)
                        {
                            key.Close();
                        }
                    }
                }
            }
            catch
            {
            }

            // An exception in either lookup leaves progIdType null, so every failure reads as not
            // registered rather than reaching the caller.
            return progIdType != null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnExport_Click(object sender, EventArgs e)
        {
            try
            {
                // A flag left at 1 by an earlier cancel or close would otherwise stop the new loop
                // before its first item.
                this.cancelRequested = 0;
                // The export starts only when exportType is not the string compared here and the
                // button still shows the text InitializeComponent gave it. In any other case the
                // click closes the form, which also runs the closing handler and sets the cancel
                // flag.
                if (this.exportType != FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(0) && this.btnExport.Text == FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(736))
                {
                    // Checked before anything is written, since every output path is built under
                    // destinationPath and an empty one would place files relative to the working
                    // folder.
                    if (this.destinationPath == "")
                    {
                        MessageBox.Show(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1534), this.pd.pd_title);
                        return;
                    }

                    // A SoftwareAs other than this string only brings up a notice here. The export
                    // still runs, and the 30-item cap inside each branch of LoadData applies.
                    if (this.SoftwareAs != FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1600))
                    {
                        MessageBox.Show(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1612), this.pd.pd_title);
                    }

                    try
                    {
                        // LoadData runs on a pool thread through this worker. No completion
                        // handler is attached, so LoadData resets the UI itself through Invoke.
                        var worker = new System.ComponentModel.BackgroundWorker();
                        worker.DoWork += this.LoadData;
                        worker.RunWorkerAsync();
                    }
                    catch (Exception)
                    {
                    }
                }
                else
                {
                    Close();
                }
            }
            catch (Exception ex)
            {
                // Only errors raised before the worker starts reach this box. Failures inside
                // LoadData are caught and reported there.
                System.Windows.Forms.MessageBox.Show(ex.Message, this.pd.pd_title);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadData(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // When no file exists at SourceOSTPath, the method returns at once, with no message
            // and without showing progress.
            if (System.IO.File.Exists(this.SourceOSTPath))
            {
                try
                {
                    // Called from the worker this is true, so ShowProgress runs on the UI thread.
                    // The else branch does the same work for a direct call on the UI thread.
                    if (this.btnExport.InvokeRequired)
                    {
                        this.btnExport.Invoke((System.Windows.Forms.MethodInvoker)this.ShowProgress);
                    }
                    else
                    {
                        this.btnExport.Enabled = false;
                        this.pnlProgress.Visible = true;
                        this.loadingCircle.Active = true;
                    }

                    // An empty message list skips every branch but still goes through the
                    // finishing steps and shows the end message.
                    if (this.tempMessageList.Count > 0)
                    {
                        if (this.exportType == FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1720))
                        {
                            // getPSTPath picks a file name that doesn't clash with an existing
                            // file where it can, and CreatePST opens or makes the store at that
                            // path and sets pst.
                            this.CreatePST(this.getPSTPath(pstFolderName), this.DestinationStoreName);

                            // AddFolder first creates any missing folders along SelectedFolder
                            // with a container class from folderClass. initFolder then walks the
                            // same path to set currentFolder. Run alone, initFolder would create
                            // missing folders with no class.
                            this.AddFolder(this.SelectedFolder, folderClass);
                            this.initFolder(this.SelectedFolder);
                            try
                            {
                                var i = 0;
                                // counter is the size of the whole message list, not of
                                // ExportItemIndex, so when only some items are chosen the status
                                // shows i out of that larger total.
                                var counter = this.tempMessageList.Count;
                                foreach (var msIndex in this.ExportItemIndex)
                                {
                                    // A confirmed cancel or close raises cancelRequested, and the export
                                    // stops before the next item.
                                    if (this.cancelRequested == 1)
                                    {
                                        break;
                                    }

                                    // i counts from 1 and goes up before the cap check, so it
                                    // serves both as the progress bar value and as the 1-based
                                    // number in the status text.
                                    i = i + 1;
                                    // An index outside the list throws here, before the per-item
                                    // try, so it ends the whole loop through the outer catch
                                    // instead of skipping one item.
                                    var message = this.tempMessageList[msIndex];

                                    // When SoftwareAs differs from the compared string, the 31st
                                    // item makes i 31 and the loop stops before writing it, so at
                                    // most 30 items go out. The same cap appears in every branch.
                                    if (this.SoftwareAs != FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1600) && i > 30)
                                    {
                                        break;
                                    }

                                    try
                                    {
                                        // AddMessage writes the message into currentFolder. If it
                                        // throws, the status update is skipped and the loop goes
                                        // on to the next position.
                                        this.currentFolder.AddMessage(message);
                                        if (this.lblStatus.InvokeRequired)
                                        {
                                            // Invoke blocks until the UI thread has run the
                                            // delegate, so the captured i and message still hold
                                            // this item's values when the delegate reads them. The
                                            // subject null check keeps the text from being built
                                            // for a message with no subject.
                                            this.lblStatus.Invoke((System.Windows.Forms.MethodInvoker)delegate { this.progressBar.Value = i; if (message.Subject != null) { this.lblStatus.Text = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1730) + i + FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1764) + counter + FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1770) + message.Subject + FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1782); } });
                                        }
                                        else
                                        {
                                            if (message.Subject != null)
                                            {
                                                this.lblStatus.Text = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1730) + i + FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1764) + counter + FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1770) + message.Subject + FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1782);
                                            }
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                            catch
                            {
                            }
                        }
                        else if (this.exportType == FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1790))
                        {
                            // Output goes to a subfolder of destinationPath named by
                            // CleanFolderName(SelectedFolder). CreateDirectory also succeeds when
                            // the folder already exists, so a repeated export writes into the same
                            // folder.
                            var mMBoxPath = this.destinationPath + FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1800) + this.CleanFolderName(this.SelectedFolder);
                            System.IO.Directory.CreateDirectory(mMBoxPath);
                            try
                            {
                                int i = 0;
                                var counter = this.tempMessageList.Count;
                                foreach (var msIndex in this.ExportItemIndex)
                                {
                                    if (this.cancelRequested == 1)
                                    {
                                        break;
                                    }

                                    i = i + 1;
                                    var message = this.tempMessageList[msIndex];

                                    // Same 30-item cap as the PST branch, checked after i has
                                    // counted this item.
                                    if (this.SoftwareAs != FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1600) && i > 30)
                                    {
                                        break;
                                    }

                                    try
                                    {
                                        // The subject becomes the file name. An empty or null
                                        // subject is first replaced by a fixed string, so the
                                        // replacements below never run on null.
                                        var mailfilename = message.Subject;
                                        if (string.IsNullOrEmpty(mailfilename))
                                        {
                                            mailfilename = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1806);
                                        }

                                        // These replacements run in order on one string, so a
                                        // character one step produces can be rewritten by a later
                                        // step. Reordering them changes the file names produced.
                                        mailfilename = mailfilename.Replace(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1806), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1818));
                                        mailfilename = mailfilename.Replace(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1812), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1764));
                                        mailfilename = mailfilename.Replace(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1818), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1812));
                                        mailfilename = mailfilename.Replace(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1806), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1818));
                                        mailfilename = mailfilename.Replace(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1824), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1824));
                                        mailfilename = mailfilename.Replace(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1800), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1812));
                                        mailfilename = mailfilename.Replace(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1764), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1818));
                                        mailfilename = mailfilename.Replace(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1830), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1836));
                                        mailfilename = mailfilename.Replace(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1836), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1830));
                                        mailfilename = mailfilename.Replace(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1842), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1764));

                                        // The item number sits between the name and the extension,
                                        // so two messages with the same subject don't overwrite
                                        // each other: subject Report at items 1 and 2 gives
                                        // Report1 and Report2. The message is saved through the
                                        // one-argument Save with no options.
                                        message.Save(mMBoxPath + FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1800) + mailfilename + i.ToString() + FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1848));
                                        if (this.lblStatus.InvokeRequired)
                                        {
                                            // Same progress and status update as in the PST
                                            // branch, run synchronously through Invoke.
                                            this.lblStatus.Invoke((System.Windows.Forms.MethodInvoker)delegate { this.progressBar.Value = i; if (message.Subject != null) { this.lblStatus.Text = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1730) + i + FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1764) + counter + FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1770) + message.Subject + FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1782); } });
                                        }
                                        else
                                        {
                                            if (message.Subject != null)
                                            {
                                                this.lblStatus.Text = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1730) + i + FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1764) + counter + FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1770) + message.Subject + FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1782);
                                            }
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                            catch
                            {
                            }
                        }
                        else if (this.exportType == FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1372))
                        {
                            // Unlike the other file branches, this one writes no file through
                            // message.Save. CreateMimeFile assembles the MIME parts from strings
                            // gathered below.
                            var emlPath = this.destinationPath + FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1800) + this.CleanFolderName(this.SelectedFolder);
                            System.IO.Directory.CreateDirectory(emlPath);
                            try
                            {
                                int i = 0;
                                var counter = this.tempMessageList.Count;
                                foreach (var msIndex in this.ExportItemIndex)
                                {
                                    if (this.cancelRequested == 1)
                                    {
                                        break;
                                    }

                                    i++;
                                    MapiMessage message = this.tempMessageList[msIndex];

                                    // Same 30-item cap as the other branches.
                                    if (this.SoftwareAs != FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1600) && i > 30)
                                    {
                                        break;
                                    }

                                    try
                                    {
                                        // Items whose lower-cased message class contains any of
                                        // these five strings are not written, but they still count
                                        // toward i, the cap and the progress shown. A null
                                        // MessageClass throws here, and the per-item catch passes
                                        // over that item.
                                        if (!message.MessageClass.ToLower().Contains(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1860)) && !message.MessageClass.ToLower().Contains(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1878)) && !message.MessageClass.ToLower().Contains(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1890)) && !message.MessageClass.ToLower().Contains(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1914)) && !message.MessageClass.ToLower().Contains(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1940)))
                                        {
                                            var filename = message.Subject;
                                            if (string.IsNullOrEmpty(filename))
                                            {
                                                filename = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1806);
                                            }

                                            filename = filename.Replace(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1806), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1818));
                                            filename = filename.Replace(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1812), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1764));
                                            filename = filename.Replace(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1818), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1812));
                                            filename = filename.Replace(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1806), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1818));
                                            filename = filename.Replace(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1824), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1824));
                                            filename = filename.Replace(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1800), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1812));
                                            filename = filename.Replace(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1764), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1818));
                                            filename = filename.Replace(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1830), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1836));
                                            filename = filename.Replace(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1836), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1830));
                                            filename = filename.Replace(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1842), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1764));

                                            // The body type string chosen here is passed to
                                            // CreateMimeFile. That method only builds a body part
                                            // for the two values compared there, so an RTF body
                                            // goes as its plain text.
                                            var bodyType = string.Empty;
                                            var body = string.Empty;
                                            if (message.BodyType == BodyContentType.Html)
                                            {
                                                bodyType = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1982);
                                                body = message.BodyHtml;
                                            }
                                            else if (message.BodyType == BodyContentType.PlainText)
                                            {
                                                bodyType = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1994);
                                                body = message.Body;
                                            }
                                            else
                                            {
                                                bodyType = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1994);
                                                body = message.Body;
                                            }

                                            var attachmentPaths = string.Empty;
                                            // Each attachment is written under its own file name
                                            // to a new folder of its own in the system temp folder,
                                            // so attachments of one name keep their own data. The
                                            // path is then added to a delimited list that
                                            // CreateMimeFile splits on the same separator.
                                            if (message.Attachments.Count > 0)
                                            {
                                                foreach (var attachment in message.Attachments)
                                                {
                                                    try
                                                    {
                                                        var attachmentFile = System.IO.Path.Combine(System.IO.Directory.CreateDirectory(System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName())).FullName, System.IO.Path.GetFileName(attachment.FileName));
                                                        this.ByteArrayToFile(attachmentFile, attachment.BinaryData);
                                                        // Each path is followed by the delimiter that both
                                                        // CreateMimeFile and the cleanup loop below split
                                                        // on. Both skip any empty pieces the split leaves.
                                                        attachmentPaths = attachmentPaths + attachmentFile + FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2034);
                                                    }
                                                    catch
                                                    {
                                                    }
                                                }
                                            }

                                            // The sender is built as display name, a separator,
                                            // the address and a closing string. CreateMimeFile
                                            // splits on that separator and replaces that closing
                                            // string to get the name and the address back. With no
                                            // sender address, only the name goes in, and
                                            // CreateMimeFile uses an entry with no separator whole
                                            // as the address.
                                            var fromAddress = message.SenderName;
                                            if (!string.IsNullOrEmpty(message.SenderEmailAddress))
                                            {
                                                fromAddress = fromAddress + FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1812) + message.SenderEmailAddress + FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1818);
                                            }

                                            var toAddresses = string.Empty;
                                            var ccAddresses = string.Empty;
                                            var bccAddresses = string.Empty;
                                            // Recipients are sorted by type into three strings,
                                            // each entry being name, separator and address
                                            // followed by a trailing string. Recipients of any
                                            // other type go into none of them.
                                            foreach (var recipient in message.Recipients)
                                            {
                                                if (recipient.RecipientType == MapiRecipientType.MAPI_TO)
                                                {
                                                    toAddresses = toAddresses + recipient.DisplayName + FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1812) + recipient.EmailAddress + FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2040);
                                                }

                                                if (recipient.RecipientType == MapiRecipientType.MAPI_CC)
                                                {
                                                    ccAddresses = ccAddresses + recipient.DisplayName + FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1812) + recipient.EmailAddress + FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2040);
                                                }

                                                if (recipient.RecipientType == MapiRecipientType.MAPI_BCC)
                                                {
                                                    bccAddresses = bccAddresses + recipient.DisplayName + FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1812) + recipient.EmailAddress + FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2040);
                                                }
                                            }

                                            // Same numbering as the other file branches: the item
                                            // number sits between the cleaned subject and the
                                            // extension.
                                            var fullPath = emlPath + FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1800) + filename + i.ToString() + FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2048);

                                            // The arguments are positional: the body goes in the
                                            // htmlbody parameter and the type string in textBody.
                                            // DeliveryTime goes in as text in the current culture,
                                            // and CreateMimeFile parses it back with that same
                                            // culture.
                                            this.CreateMimeFile(fullPath, message.Headers.ToString(), body, bodyType, attachmentPaths, fromAddress, toAddresses, ccAddresses, bccAddresses, message.DeliveryTime.ToString(), message.Subject);

                                            // The temp copies are in the message file now, so they
                                            // and their folders go.
                                            foreach (var attachmentFile in Regex.Split(attachmentPaths, FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2034)))
                                            {
                                                if (attachmentFile != string.Empty)
                                                {
                                                    // Each temp folder held exactly one file, so once
                                                    // the file is gone the non-recursive
                                                    // Directory.Delete finds the folder empty.
                                                    System.IO.File.Delete(attachmentFile);
                                                    System.IO.Directory.Delete(System.IO.Path.GetDirectoryName(attachmentFile));
                                                }
                                            }
                                        }

                                        if (this.lblStatus.InvokeRequired)
                                        {
                                            // Progress is updated for skipped items as well, since
                                            // this sits outside the message-class check.
                                            this.lblStatus.Invoke((System.Windows.Forms.MethodInvoker)delegate { this.progressBar.Value = i; if (message.Subject != null) { this.lblStatus.Text = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1730) + i + FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1764) + counter + FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1770) + message.Subject + FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1782); } });
                                        }
                                        else
                                        {
                                            if (message.Subject != null)
                                            {
                                                this.lblStatus.Text = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1730) + i + FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1764) + counter + FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1770) + message.Subject + FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1782);
                                            }
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                            catch
                            {
                            }
                        }
                        else if (this.exportType == FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1360))
                        {
                            // The text branch writes every item into one file inside the
                            // subfolder. One more replacement is applied to the whole path before
                            // the folder is made.
                            var mailTxtPath = this.destinationPath + FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1800) + this.CleanFolderName(this.SelectedFolder);
                            mailTxtPath = mailTxtPath.Replace(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1764),FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2060));

                            var di = System.IO.Directory.CreateDirectory(mailTxtPath);
                            // The combined file takes its name from the created folder's last
                            // segment, with four strings replaced in turn, and gets its extension
                            // on the next line.
                            var mailTxtFileName = di.Name.Replace(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1806),FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2060)).Replace(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1800),FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2060)).Replace(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1836),FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2060)).Replace(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1764),FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2060));
                            var mailTxtFileNamepath = mailTxtPath + FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1800) + mailTxtFileName + FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2066);

                            // The writer is opened once, before the loop, and stays open for all
                            // items. Creating it replaces any file of the same name left by an
                            // earlier export.
                            this.textWriter = new StreamWriter(mailTxtFileNamepath);

                            try
                            {
                                var i = 0;
                                var counter = this.tempMessageList.Count;
                                foreach (var msIndex in this.ExportItemIndex)
                                {
                                    if (this.cancelRequested == 1)
                                    {
                                        break;
                                    }

                                    i = i + 1;
                                    MapiMessage message = this.tempMessageList[msIndex];

                                    // Same 30-item cap as the other branches.
                                    if (this.SoftwareAs != FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1600) && i > 30)
                                    {
                                        break;
                                    }

                                    try
                                    {
                                        // Same message-class filter as the EML branch. Skipped
                                        // items still count toward i, the cap and the progress.
                                        if (!message.MessageClass.ToLower().Contains(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1860)) && !message.MessageClass.ToLower().Contains(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1878)) && !message.MessageClass.ToLower().Contains(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1890)) && !message.MessageClass.ToLower().Contains(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1914)) && !message.MessageClass.ToLower().Contains(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1940)))
                                        {
                                            var mailfilename = message.Subject;
                                            if (string.IsNullOrEmpty(mailfilename))
                                            {
                                                mailfilename = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1806);
                                            }

                                            mailfilename = mailfilename.Replace(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1806), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1818));
                                            mailfilename = mailfilename.Replace(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1812), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1764));
                                            mailfilename = mailfilename.Replace(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1818), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1812));
                                            mailfilename = mailfilename.Replace(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1806), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1818));
                                            mailfilename = mailfilename.Replace(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1824), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1824));
                                            mailfilename = mailfilename.Replace(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1800), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1812));
                                            mailfilename = mailfilename.Replace(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1764), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1818));
                                            mailfilename = mailfilename.Replace(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1830), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1836));
                                            mailfilename = mailfilename.Replace(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1836), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1830));
                                            mailfilename = mailfilename.Replace(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1842), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1764));

                                            // No item number is added here, so items with the same
                                            // subject share one temp path. That holds up because
                                            // each temp file is read and deleted before the next
                                            // item is saved.
                                            var fullPath = mailTxtPath + FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1800) + mailfilename + FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2048);
                                            // Each message is first saved as a temporary EML file,
                                            // so that its full text can be copied into the
                                            // combined file.
                                            message.Save(fullPath, SaveOptions.DefaultEml);

                                            try
                                            {
                                                if (System.IO.File.Exists(fullPath))
                                                {
                                                    var start = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2080);
                                                    var path = fullPath;
                                                    // The whole EML text is copied into the combined
                                                    // file after a start marker and between two
                                                    // separator strings, and then the temp file is
                                                    // deleted.
                                                    var sr = new StreamReader(path);
                                                    var html = sr.ReadToEnd();
                                                    sr.Close();
                                                    this.textWriter.Write(start);
                                                    this.textWriter.Write(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2098));
                                                    this.textWriter.Write(html);
                                                    this.textWriter.Write(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2098));
                                                    // If reading or writing throws, the delete is
                                                    // skipped and that temp EML file stays in the output
                                                    // folder.
                                                    System.IO.File.Delete(path);
                                                }
                                            }
                                            catch
                                            {
                                            }
                                        }

                                        if (this.lblStatus.InvokeRequired)
                                        {
                                            this.lblStatus.Invoke((System.Windows.Forms.MethodInvoker)delegate { this.progressBar.Value = i; if (message.Subject != null) { this.lblStatus.Text = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1730) + i + FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1764) + counter + FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1770) + message.Subject + FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1782); } });
                                        }
                                        else
                                        {
                                            if (message.Subject != null)
                                            {
                                                this.lblStatus.Text = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1730) + i + FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1764) + counter + FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1770) + message.Subject + FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1782);
                                            }
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                            catch
                            {
                            }

                            // Closing flushes whatever the loop wrote, whether the loop ran to the
                            // end, hit the cap or saw the cancel flag.
                            this.textWriter.Close();
                        }
                        else if (this.exportType == FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2106))
                        {
                            // EMLX output uses the same folder layout and numbering as the other
                            // per-message branches, saved with the library's EMLX save options.
                            var emlxPath = this.destinationPath + FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1800) + this.CleanFolderName(this.SelectedFolder);
                            System.IO.Directory.CreateDirectory(emlxPath);
                            try
                            {
                                int i = 0;
                                var counter = this.tempMessageList.Count;
                                foreach (var msIndex in this.ExportItemIndex)
                                {
                                    if (this.cancelRequested == 1)
                                    {
                                        break;
                                    }

                                    i = i + 1;
                                    MapiMessage message = this.tempMessageList[msIndex];

                                    // Same 30-item cap as the other branches.
                                    if (this.SoftwareAs != FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1600) && i > 30)
                                    {
                                        break;
                                    }

                                    try
                                    {
                                        // Same message-class filter as the EML branch.
                                        if (!message.MessageClass.ToLower().Contains(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1860)) && !message.MessageClass.ToLower().Contains(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1878)) && !message.MessageClass.ToLower().Contains(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1890)) && !message.MessageClass.ToLower().Contains(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1914)) && !message.MessageClass.ToLower().Contains(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1940)))
                                        {
                                            var mailfilename = message.Subject;
                                            if (string.IsNullOrEmpty(mailfilename))
                                            {
                                                mailfilename = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1806);
                                            }

                                            mailfilename = mailfilename.Replace(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1806), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1818));
                                            mailfilename = mailfilename.Replace(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1812), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1764));
                                            mailfilename = mailfilename.Replace(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1818), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1812));
                                            mailfilename = mailfilename.Replace(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1806), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1818));
                                            mailfilename = mailfilename.Replace(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1824), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1824));
                                            mailfilename = mailfilename.Replace(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1800), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1812));
                                            mailfilename = mailfilename.Replace(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1764), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1818));
                                            mailfilename = mailfilename.Replace(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1830), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1836));
                                            mailfilename = mailfilename.Replace(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1836), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1830));
                                            mailfilename = mailfilename.Replace(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1842), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1764));

                                            message.Save(emlxPath + FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1800) + mailfilename + i.ToString() + FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2118), SaveOptions.CreateSaveOptions(MailMessageSaveType.EmlxFormat));
                                        }

                                        if (this.lblStatus.InvokeRequired)
                                        {
                                            this.lblStatus.Invoke((System.Windows.Forms.MethodInvoker)delegate { this.progressBar.Value = i; if (message.Subject != null) { this.lblStatus.Text = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1730) + i + FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1764) + counter + FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1770) + message.Subject + FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1782); } });
                                        }
                                        else
                                        {
                                            if (message.Subject != null)
                                            {
                                                this.lblStatus.Text = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1730) + i + FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1764) + counter + FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1770) + message.Subject + FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1782);
                                            }
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                            catch
                            {
                            }
                        }
                        else if (this.exportType == FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1982))
                        {
                            // HTML output uses the library's default HTML save options, one file
                            // per item, with the same folder layout and numbering.
                            var htmlPath = this.destinationPath + FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1800) + this.CleanFolderName(this.SelectedFolder);
                            System.IO.Directory.CreateDirectory(htmlPath);
                            try
                            {
                                int i = 0;
                                var counter = this.tempMessageList.Count;
                                foreach (var msIndex in this.ExportItemIndex)
                                {
                                    if (this.cancelRequested == 1)
                                    {
                                        break;
                                    }

                                    i = i + 1;
                                    var message = this.tempMessageList[msIndex];

                                    // Same 30-item cap as the other branches.
                                    if (this.SoftwareAs != FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1600) && i > 30)
                                    {
                                        break;
                                    }

                                    try
                                    {
                                        // Same message-class filter as the EML branch.
                                        if (!message.MessageClass.ToLower().Contains(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1860)) && !message.MessageClass.ToLower().Contains(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1878)) && !message.MessageClass.ToLower().Contains(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1890)) && !message.MessageClass.ToLower().Contains(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1914)) && !message.MessageClass.ToLower().Contains(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1940)))
                                        {
                                            var mailfilename = message.Subject;
                                            if (string.IsNullOrEmpty(mailfilename))
                                            {
                                                mailfilename = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1806);
                                            }

                                            mailfilename = mailfilename.Replace(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1806), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1818));
                                            mailfilename = mailfilename.Replace(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1812), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1764));
                                            mailfilename = mailfilename.Replace(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1818), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1812));
                                            mailfilename = mailfilename.Replace(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1806), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1818));
                                            mailfilename = mailfilename.Replace(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1824), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1824));
                                            mailfilename = mailfilename.Replace(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1800), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1812));
                                            mailfilename = mailfilename.Replace(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1764), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1818));
                                            mailfilename = mailfilename.Replace(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1830), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1836));
                                            mailfilename = mailfilename.Replace(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1836), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1830));
                                            mailfilename = mailfilename.Replace(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1842), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1764));

                                            message.Save(htmlPath + FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1800) + mailfilename + i.ToString() + FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2132), SaveOptions.DefaultHtml);
                                        }

                                        if (this.lblStatus.InvokeRequired)
                                        {
                                            this.lblStatus.Invoke((System.Windows.Forms.MethodInvoker)delegate { this.progressBar.Value = i; if (message.Subject != null) { this.lblStatus.Text = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1730) + i + FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1764) + counter + FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1770) + message.Subject + FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1782); } });
                                        }
                                        else
                                        {
                                            if (message.Subject != null)
                                            {
                                                this.lblStatus.Text = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1730) + i + FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1764) + counter + FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1770) + message.Subject + FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1782);
                                            }
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                            catch
                            {
                            }
                        }
                    }

                    // These finishing steps run however the loop ended: after all items, at the
                    // cap, on the cancel flag, or when no branch matched.
                    if (this.btnExport.InvokeRequired)
                    {
                        // HideProgress shows a message box on the UI thread and Invoke waits for
                        // it to close, so ReleaseStore below runs only after the user dismisses
                        // the box.
                        this.btnExport.Invoke((System.Windows.Forms.MethodInvoker)this.HideProgress);
                    }
                    else
                    {
                        this.btnExport.Enabled = true;
                        this.progressBar.Value = 0;
                        this.lnkInfo.Text = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2146);
                        this.pnlProgress.Visible = false;
                        this.loadingCircle.Active = false;
                        this.lblStatus.Text = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2146);
                        MessageBox.Show(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2146), this.pd.pd_title);
                    }

                    // Disposing the store after the loop closes the PST file. For the file formats
                    // no store was opened in this run, and ReleaseStore swallows whatever that
                    // dispose throws.
                    this.ReleaseStore();
                }
                catch (Exception ex)
                {
                    // An export that fails outside the per-item steps, such as a destination
                    // folder that can't be made, releases the store, says why and gives the
                    // Export button back.
                    this.ReleaseStore();
                    this.btnExport.Invoke((System.Windows.Forms.MethodInvoker)delegate { this.btnExport.Enabled = true; this.pnlProgress.Visible = false; this.loadingCircle.Active = false; MessageBox.Show(ex.Message, this.pd.pd_title); });
                }
            }
        }

        /// <summary>
        /// Turns a folder path into one directory name under destinationPath: one string is
        /// replaced by another, then every occurrence of a second string is removed. A null path
        /// throws, and LoadData's outer catch reports it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string CleanFolderName(string str)
        {
            str = str.Replace(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1806), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1818));
            return str.Replace(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2060), string.Empty);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ByteArrayToFile(string _FileName, byte[] _ByteArray)
        {
            // This writes the whole byte array, replacing any existing file, and the using block
            // closes it either way. It returns false after logging to the console if anything
            // throws, including a null array.
            var _Destination = _FileName;
            try
            {
                var result = false;
                using (var destinationArray = new System.IO.FileStream(_Destination, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                {
                    destinationArray.Write(_ByteArray, 0, _ByteArray.Length);
                    destinationArray.Close();
                }
                result = true;
                return result;
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2208), ex.ToString());
            }
            return false;
        }

        /// <summary>
        /// Walks FolderPath from the store's root one segment at a time and leaves currentFolder on
        /// the last segment, adding any missing segment with no container class. Returns that
        /// folder's full path in the store.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string initFolder(string FolderPath)
        {
            try
            {
                // Splitting on the system separator means a path of Inbox and Projects joined by
                // it gives two segments, walked in that order.
                var folderPathArray = FolderPath.Split(System.IO.Path.DirectorySeparatorChar);
                // A null store throws here, before the loop. The walk is skipped and currentFolder
                // keeps whatever value it had.
                var folderInfo = pst.RootFolder;
                foreach (var subFolder in folderPathArray)
                {
                    if (pst != null)
                    {
                        // A failure in one segment leaves folderInfo on its parent, so the next
                        // segment is looked up or added under that parent.
                        try
                        {
                            var folders = folderInfo.EnumerateFolders();

                            var isFolderExists = false;
                            // Names are compared exactly and with case. The loop doesn't stop at a
                            // match, so when two children share a name the last one wins.
                            foreach (var folder in folders)
                            {
                                if (folder.DisplayName == subFolder)
                                {
                                    isFolderExists = true;
                                    folderInfo = folder;
                                }
                            }

                            if (isFolderExists == false)
                            {
                                folderInfo = folderInfo.AddSubFolder(subFolder);
                            }
                        }
                        catch
                        {
                        }
                    }
                }

                this.currentFolder = folderInfo;
            }
            catch
            {
            }

            // This line is outside the try, so a null currentFolder throws to the caller, where
            // LoadData's outer catch handles it.
            return this.currentFolder.RetrieveFullPath();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CreatePST(string Path, string PSTStoreName)
        {
            // An existing file is opened for writing and reused. Otherwise a new Unicode PST is
            // created at Path.
            if (!System.IO.File.Exists(Path))
            {
                this.pst = PersonalStorage.Create(Path, FileFormatVersion.Unicode);
            }
            else
            {
                this.pst = PersonalStorage.FromFile(Path, true);
            }

            // With a non-empty store name, the store is renamed and the standard folders are
            // created. A failure in the rename reaches the caller. The seven folder calls share
            // one try, so the first one that throws skips all the rest.
            if (PSTStoreName != "")
            {
                this.pst.Store.ChangeDisplayName(PSTStoreName);
                try
                {
                    this.pst.CreatePredefinedFolder(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2276), StandardIpmFolder.Tasks);
                    this.pst.CreatePredefinedFolder(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2296), StandardIpmFolder.Journal);
                    this.pst.CreatePredefinedFolder(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2316), StandardIpmFolder.Notes);
                    this.pst.CreatePredefinedFolder(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2334), StandardIpmFolder.Inbox);
                    this.pst.CreatePredefinedFolder(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2348), StandardIpmFolder.SentItems);
                    this.pst.CreatePredefinedFolder(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2364), StandardIpmFolder.DeletedItems);
                    this.pst.CreatePredefinedFolder(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2388), StandardIpmFolder.Contacts);
                }
                catch
                {
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReleaseStore()
        {
            // Any failure is swallowed here, including disposing a store that was never opened in
            // this run, so LoadData calls this on both its success and its error paths.
            try
            {
                this.pst.Dispose();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Creates any missing folders along folderPath in the store, giving each new folder a
        /// container class derived from FolderType. Existing folders are walked through unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string AddFolder(string folderPath, string FolderType)
        {
            // Split the same way as in initFolder, so both methods walk the same segments.
            var folderPathArray = folderPath.Split(System.IO.Path.DirectorySeparatorChar);
            // Each branch maps a pair of incoming FolderType strings to one container-class
            // string. A value matching no pair passes through unchanged, and an empty value is
            // decided per folder name below.
            if (FolderType == FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2404) || FolderType == FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2430))
            {
                FolderType = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2450);
            }
            else if (FolderType == FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2484) || FolderType == FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2504))
            {
                FolderType = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2522);
            }
            else if (FolderType == FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2550) || FolderType == FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1878))
            {
                FolderType = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2562);
            }
            else if (FolderType == FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2582) || FolderType == FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2596))
            {
                FolderType = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2608);
            }
            else if (FolderType == FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2640) || FolderType == FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1860))
            {
                FolderType = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2658);
            }

            // A null store throws here, outside any try, and the exception goes to LoadData's
            // outer catch.
            var folderInfo = pst.RootFolder;
            foreach (var subFolder in folderPathArray)
            {
                if (pst != null)
                {
                    try
                    {
                        var folders = folderInfo.EnumerateFolders();

                        var isFolderExists = false;
                        foreach (var folder in folders)
                        {
                            if (folder.DisplayName == subFolder)
                            {
                                isFolderExists = true;
                                folderInfo = folder;
                            }
                        }

                        if (isFolderExists == false)
                        {
                            if (FolderType == string.Empty)
                            {
                                // Only an empty FolderType is decided from the folder name, and
                                // once decided it keeps that value. Every later missing segment
                                // then gets the same class: for a path of two missing segments,
                                // the first segment's name decides the class of both.
                                if (subFolder == FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2334))
                                {
                                    FolderType = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2684);
                                }
                                else if (subFolder ==FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2296))
                                {
                                    FolderType = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2658);
                                }
                                else if (subFolder == FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2276))
                                {
                                    FolderType = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2450);
                                }
                                else if (subFolder == FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2316))
                                {
                                    FolderType = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2522);
                                }
                                else if (subFolder == FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2582))
                                {
                                    FolderType = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2608);
                                }
                                else if (subFolder == FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2704))
                                {
                                    FolderType = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2562);
                                }
                                else
                                {
                                    // A name that matches none of those listed gets the same class
                                    // as the first name in this list.
                                    FolderType = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2684);
                                }
                            }

                            // AddSubFolder returns the new folder, so the walk goes on inside it
                            // for the next segment.
                            folderInfo = folderInfo.AddSubFolder(subFolder, FolderType);
                        }
                    }
                    catch
                    {
                    }
                }
            }

            // Returns the root folder's path, not the path of the folder just added. The PST
            // branch gets its target folder from initFolder instead.
            return pst.RootFolder.RetrieveFullPath();
        }

        /// <summary>
        /// Builds a multipart MIME message from strings LoadData has already flattened and writes
        /// it to FilePath. It returns FilePath whether or not the write succeeded, and every step
        /// swallows its own failures, so a failure leaves out one part.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string CreateMimeFile(string FilePath, string headers1, string htmlbody, string textBody, string attachemntpath, string From, string To, string CC, string BCC, string NotnullDate, string subject)
        {
            var mailfilename = string.Empty;
            try
            {
                var mailMessage = new Mime();
                var mainStructure = mailMessage.MainEntity;
                // To gets an address list in every case, even an empty one. From, Cc and Bcc get a
                // list only when their strings are not empty.
                mainStructure.To = new AddressList();
                To = To.Trim();

                // The address string is split into entries on one separator, and each entry is
                // split again on the separator LoadData put between name and address.
                if (To != FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1522))
                {
                    try
                    {
                        var trpTo = Regex.Split(To, FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1522));
                        foreach (var nameValue in trpTo)
                        {
                            if (nameValue != string.Empty)
                            {
                                var triptoMailNameValue = Regex.Split(nameValue, FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1812));
                                int tcntTo;
                                tcntTo = 0;
                                var DisplayNameTo = string.Empty;
                                var EmailidTo = string.Empty;
                                tcntTo = triptoMailNameValue.Length;
                                // An entry with no name separator in it is used whole as the
                                // address.
                                if (tcntTo == 1)
                                {
                                    mainStructure.To.Add(new MailboxAddress(nameValue));
                                }
                                else
                                {
                                    if (tcntTo > 1)
                                    {
                                        // Only the first two pieces are used: the first is the
                                        // display name and the second the address.
                                        DisplayNameTo = triptoMailNameValue[0];
                                        EmailidTo = triptoMailNameValue[1];
                                        // In the address part, the closing string that LoadData
                                        // appends after the sender's address is replaced.
                                        EmailidTo = EmailidTo.Replace(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1818), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2060));
                                    }

                                    // When name and address come out equal, the one-argument form
                                    // is used, so the same text isn't added twice as name and
                                    // address.
                                    if (DisplayNameTo == EmailidTo)
                                    {
                                        mainStructure.To.Add(new MailboxAddress(DisplayNameTo));
                                    }
                                    else
                                    {
                                        mainStructure.To.Add(new MailboxAddress(DisplayNameTo, EmailidTo));
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }

                // Same entry parsing as for To, applied to the sender string.
                if (From != string.Empty)
                {
                    try
                    {
                        mainStructure.From = new AddressList();
                        From = From.Trim();
                        var fromEmailIDs = Regex.Split(From, FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1522));
                        foreach (var nameValue in fromEmailIDs)
                        {
                            if (nameValue != string.Empty)
                            {
                                var triptoMailNameValue = Regex.Split(nameValue, FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1812));
                                int tcntFrom;
                                tcntFrom = 0;
                                tcntFrom = triptoMailNameValue.Length;
                                if (tcntFrom == 1)
                                {
                                    mainStructure.From.Add(new MailboxAddress(nameValue));
                                }
                                else
                                {
                                    var DisplayNameFrom = string.Empty;
                                    var EmailidFrom = string.Empty;
                                    if (tcntFrom > 1)
                                    {
                                        DisplayNameFrom = triptoMailNameValue[0];
                                        EmailidFrom = triptoMailNameValue[1];
                                        EmailidFrom = EmailidFrom.Replace(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1818), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2060));
                                    }

                                    if (DisplayNameFrom == EmailidFrom)
                                    {
                                        mainStructure.From.Add(new MailboxAddress(DisplayNameFrom));
                                    }
                                    else
                                    {
                                        mainStructure.From.Add(new MailboxAddress(DisplayNameFrom, EmailidFrom));
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }

                // Same entry parsing as for To, applied to Cc. The try wraps the whole loop, so an
                // entry that throws drops the entries after it.
                if (CC != string.Empty)
                {
                    try
                    {
                        mainStructure.Cc = new AddressList();
                        CC = CC.Trim();
                        var ccEmailIds = Regex.Split(CC, FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1522));
                        foreach (var nameValue in ccEmailIds)
                        {
                            if (nameValue != string.Empty)
                            {
                                var triptoMailNameValue = Regex.Split(nameValue, FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1812));
                                int tcntCc;
                                tcntCc = 0;
                                tcntCc = triptoMailNameValue.Length;
                                if (tcntCc == 1)
                                {
                                    mainStructure.Cc.Add(new MailboxAddress(nameValue));
                                }
                                else
                                {
                                    var DisplayNameCC = string.Empty;
                                    var EmailidCC = string.Empty;
                                    if (tcntCc > 1)
                                    {
                                        DisplayNameCC = triptoMailNameValue[0];
                                        EmailidCC = triptoMailNameValue[1];
                                        EmailidCC = EmailidCC.Replace(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1818), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2060));
                                    }

                                    if (DisplayNameCC == EmailidCC)
                                    {
                                        mainStructure.Cc.Add(new MailboxAddress(DisplayNameCC));
                                    }
                                    else
                                    {
                                        mainStructure.Cc.Add(new MailboxAddress(DisplayNameCC, EmailidCC));
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }

                // Same entry parsing as for Cc, applied to Bcc.
                if (BCC != string.Empty)
                {
                    try
                    {
                        mainStructure.Bcc = new AddressList();
                        BCC = BCC.Trim();
                        var ccEmailIds = Regex.Split(BCC, FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1522));
                        foreach (var nameValue in ccEmailIds)
                        {
                            if (nameValue != string.Empty)
                            {
                                var triptoMailNameValue = Regex.Split(nameValue, FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1812));
                                int tcntBCC;
                                tcntBCC = 0;
                                tcntBCC = triptoMailNameValue.Length;
                                if (tcntBCC == 1)
                                {
                                    mainStructure.Bcc.Add(new MailboxAddress(nameValue));
                                }
                                else
                                {
                                    var DisplayNameBCC = string.Empty;
                                    var EmailidBCC = string.Empty;
                                    if (tcntBCC > 1)
                                    {
                                        DisplayNameBCC = triptoMailNameValue[0];
                                        EmailidBCC = triptoMailNameValue[1];
                                        EmailidBCC = EmailidBCC.Replace(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1818), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2060));
                                    }

                                    if (DisplayNameBCC == EmailidBCC)
                                    {
                                        mainStructure.Bcc.Add(new MailboxAddress(DisplayNameBCC));
                                    }
                                    else
                                    {
                                        mainStructure.Bcc.Add(new MailboxAddress(DisplayNameBCC, EmailidBCC));
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }

                if (NotnullDate != null && NotnullDate != string.Empty)
                {
                    try
                    {
                        // DateTime.Parse uses the current culture, matching the ToString in
                        // LoadData, so on the same machine the delivery time reads back. Text that
                        // doesn't parse leaves Date as it was.
                        mainStructure.Date = DateTime.Parse(NotnullDate);
                    }
                    catch
                    {
                    }
                }

                if (subject != null)
                {
                    mainStructure.Subject = subject;
                }

                string[] attachmentArray;
                try
                {
                    // The main entity is multipart/mixed, so attachments and the body each become
                    // a child part in the order they are added: attachments first, then the body.
                    mainStructure.ContentType = MediaType_enum.Multipart_mixed;

                    // Add attachments
                    if (attachemntpath != string.Empty)
                    {
                        // Split on the same delimiter LoadData put after each temp path.
                        attachmentArray = Regex.Split(attachemntpath, FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2034));

                        foreach (var attachment in attachmentArray)
                        {
                            if (attachment != string.Empty)
                            {
                                // Only the file-name part of the temp path becomes the attachment
                                // name, so the random temp folder never appears in the message.
                                mailfilename = System.IO.Path.GetFileName(attachment);

                                var bp = mainStructure.ChildEntities.Add();
                                bp.ContentType = MediaType_enum.Application_octet_stream;
                                bp.ContentDisposition = ContentDisposition_enum.Attachment;
                                bp.ContentTransferEncoding = ContentTransferEncoding_enum.Base64;
                                bp.ContentDisposition_FileName = mailfilename;

                                // The attachment is read from the temp file written earlier, and
                                // it is written as base64 application/octet-stream. A file that
                                // can't be read leaves only that attachment out.
                                try
                                {
                                    bp.DataFromFile(attachment);
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                }
                catch
                {
                }

                try
                {
                    // The body part is added after all the attachment parts. Both body kinds are
                    // quoted-printable and marked inline, and the body text comes from the
                    // htmlbody parameter in both cases.
                    var msgBody = mainStructure.ChildEntities.Add();
                    if (textBody == FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1994))
                    {
                        msgBody.ContentType = MediaType_enum.Text_plain;
                        msgBody.ContentTransferEncoding = ContentTransferEncoding_enum.QuotedPrintable;
                        msgBody.ContentDisposition = ContentDisposition_enum.Inline;
                        msgBody.DataText = htmlbody;
                    }
                    else if (textBody == FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1982))
                    {
                        msgBody.ContentType = MediaType_enum.Text_html;
                        msgBody.ContentTransferEncoding = ContentTransferEncoding_enum.QuotedPrintable;
                        msgBody.ContentDisposition = ContentDisposition_enum.Inline;
                        msgBody.DataText = htmlbody;
                    }
                }
                catch
                {
                }

                // Writing is the last step. If it throws, nothing is written, and FilePath is
                // still returned.
                mailMessage.ToFile(FilePath);
            }
            catch
            {
            }

            return FilePath;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string ReadTextFromFile(string filepath)
        {
            char ch;
            var textFromFile = string.Empty;
            var counter = 0;
            // The file is read one character at a time with UTF-8 and BOM detection. NUL
            // characters are dropped. The check is done before each read, so an empty file gives an
            // empty string.
            var sr = new StreamReader(filepath, Encoding.UTF8, true);
            while (!sr.EndOfStream)
            {
                ch = (char)sr.Read();
                if (Convert.ToInt32(ch) != 0)
                {
                    textFromFile = textFromFile + ch;
                }

                counter++;
            }

            sr.Close();
            sr.Dispose();
            return textFromFile;
        }

        /// <summary>
        /// Turns markup into plain text through an ordered run of replacements on one string:
        /// literal Replace calls first, then Regex.Replace calls, nearly all without regard to
        /// case. Each step works on the output of the step before, so their order matters. A null
        /// source throws at the first Replace.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ConvertHtmlToText(string source)
        {
            var result = source.Replace(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2718), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2060));
            result = result.Replace(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2724), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2060));
            result = result.Replace(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2730), string.Empty);
            // This regex call is the one among them without IgnoreCase.
            result = Regex.Replace(result, FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2736), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2060));
            result = Regex.Replace(result, FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2748), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2786), RegexOptions.IgnoreCase);
            result = Regex.Replace(result, FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2802), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2852), RegexOptions.IgnoreCase);
            result = Regex.Replace(result, FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2870), string.Empty, RegexOptions.IgnoreCase);
            result = Regex.Replace(result, FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2912), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2954), RegexOptions.IgnoreCase);
            result = Regex.Replace(result, FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2974), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(3028), RegexOptions.IgnoreCase);
            result = Regex.Replace(result, FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(3050), string.Empty, RegexOptions.IgnoreCase);
            result = Regex.Replace(result, FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(3100), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(3140), RegexOptions.IgnoreCase);
            result = Regex.Replace(result, FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(3158), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(3210), RegexOptions.IgnoreCase);
            result = Regex.Replace(result, FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(3230), string.Empty, RegexOptions.IgnoreCase);
            result = Regex.Replace(result, FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(3276), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2730), RegexOptions.IgnoreCase);
            result = Regex.Replace(result, FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(3310), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2098), RegexOptions.IgnoreCase);
            result = Regex.Replace(result, FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(3338), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2098), RegexOptions.IgnoreCase);
            result = Regex.Replace(result, FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(3366), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(3402), RegexOptions.IgnoreCase);
            result = Regex.Replace(result, FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(3414), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(3402), RegexOptions.IgnoreCase);
            result = Regex.Replace(result, FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(3448), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(3480), RegexOptions.IgnoreCase);
            result = Regex.Replace(result, FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(3488), string.Empty, RegexOptions.IgnoreCase);
            result = Regex.Replace(result, FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(3506), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2060), RegexOptions.IgnoreCase);
            result = Regex.Replace(result, FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(3522), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(3538), RegexOptions.IgnoreCase);
            result = Regex.Replace(result, FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(3548), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1812), RegexOptions.IgnoreCase);
            result = Regex.Replace(result, FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(3568), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1818), RegexOptions.IgnoreCase);
            result = Regex.Replace(result, FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(3588), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(3606), RegexOptions.IgnoreCase);
            result = Regex.Replace(result, FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(3618), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1764), RegexOptions.IgnoreCase);
            result = Regex.Replace(result, FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1812), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1812), RegexOptions.IgnoreCase);
            result = Regex.Replace(result, FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1818), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1818), RegexOptions.IgnoreCase);
            result = Regex.Replace(result, FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(3636), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(3652), RegexOptions.IgnoreCase);
            result = Regex.Replace(result, FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(3662), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(3676), RegexOptions.IgnoreCase);
            result = Regex.Replace(result, FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(3686), string.Empty, RegexOptions.IgnoreCase);
            result = Regex.Replace(result, FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(3710), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(3480), RegexOptions.IgnoreCase);
            result = Regex.Replace(result, FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(3734), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(3758), RegexOptions.IgnoreCase);
            result = Regex.Replace(result, FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(3766), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(3790), RegexOptions.IgnoreCase);
            result = Regex.Replace(result, FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(3798), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(3822), RegexOptions.IgnoreCase);
            result = Regex.Replace(result, FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(3830), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(3480), RegexOptions.IgnoreCase);
            result = Regex.Replace(result, FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(3854), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(3822), RegexOptions.IgnoreCase);

            var RemoveLastnewline = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(3872);
            var LastnewlineToNewline = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(3882);
            // The loop bound rereads result.Length on every pass, so it moves as the string
            // shrinks. Each pass replaces two patterns that grow by one fixed suffix per pass:
            // pass 0 matches the base patterns, pass 1 the base plus one suffix, pass 2 the base
            // plus two.
            for (var i = 0; i < result.Length; i++)
            {
                result = result.Replace(RemoveLastnewline, FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(3480));

                result = result.Replace(LastnewlineToNewline, FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(3896));
                RemoveLastnewline = RemoveLastnewline + FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2718);
                LastnewlineToNewline = LastnewlineToNewline + FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2730);
            }

            return result;
        }

        /// <summary>
        /// Replaces every match of one fixed pattern. The static Regex.Replace keeps the compiled
        /// pattern in the library's regex cache, so repeated calls reuse it. A null string throws
        /// ArgumentNullException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string RemoveSpecialCharacters(string str)
        {
            return Regex.Replace(str, FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(3908), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2060), RegexOptions.Compiled);
        }

        /// <summary>
        /// Text that isn't valid base64 throws FormatException to the caller. Bytes that aren't
        /// valid UTF-8 decode with replacement characters instead of throwing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string Base64Decode(string base64EncodedData)
        {
            var base64EncodedBytes = Convert.FromBase64String(base64EncodedData);
            return Encoding.UTF8.GetString(base64EncodedBytes);
        }

        /// <summary>
        /// Null gives a fixed string. Any other value must be an object array with a non-null first
        /// element, or the cast, the index or ToString throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetFirstValue(object value)
        {
            if (value == null)
            {
                return FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(3942);
            }

            return ((object[])value)[0].ToString();
        }

        /// <summary>
        /// Depth-first search: each node is compared before its children, and the first node whose
        /// FullPath equals path is returned, or null if none does. FullPath joins names with the
        /// tree's PathSeparator, so path must use that separator.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TreeNode GetNodeFromPath(TreeNodeCollection nodes, string path)
        {
            TreeNode returnNode = null;
            foreach (TreeNode node in nodes)
            {
                if (node.FullPath == path)
                {
                    return node;
                }

                if (node.Nodes.Count > 0)
                {
                    // returnNode holds the result of the latest child search and is checked right
                    // after, so a miss in one subtree doesn't end the search of its siblings.
                    returnNode = this.GetNodeFromPath(node.Nodes, path);
                }

                if (returnNode != null)
                {
                    return returnNode;
                }
            }

            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // A new dialog is made on each click. Cancelling leaves destinationPath and the text
            // box as they were. The text box is disabled, so Browse is the only way to set the
            // path.
            var dlg = new FolderBrowserDialog();
            var result = dlg.ShowDialog();
            if (result == DialogResult.OK)
            {
                this.destinationPath = dlg.SelectedPath;
                this.txtDestination.Text = this.destinationPath;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getPSTPath(string SelectedFolder)
        {
            var PSTSourceFilePath = this.destinationPath + FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1800) + this.DestinationStoreName + FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(3954);
            // When that file already exists, the current time is added to the name so that a new
            // store is made. The time comes from DateTime.Now.ToString in the current culture,
            // with four replacements applied in order. Two exports whose times format the same get
            // the same name, and CreatePST then opens that file rather than creating one.
            if (System.IO.File.Exists(PSTSourceFilePath))
            {
                var ctimestring = string.Empty;
                var ctimestamp = DateTime.Now;
                ctimestring = ctimestamp.ToString();
                ctimestring = ctimestring.Replace(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1806), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1818));
                ctimestring = ctimestring.Replace(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1800), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1764));
                ctimestring = ctimestring.Replace(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1764), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1830));
                ctimestring = ctimestring.Replace(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1836), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1842));
                PSTSourceFilePath = this.destinationPath + FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1800) + this.DestinationStoreName + ctimestring + FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(3954);
            }

            return PSTSourceFilePath;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void rbPst_CheckedChanged(object sender, EventArgs e)
        {
            // Picks the PST branch of LoadData. InitializeComponent hides rbPst, so the user can't
            // choose it unless something makes it visible.
            this.exportType = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1720);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void rbEmlx_CheckedChanged(object sender, EventArgs e)
        {
            // Picks the EMLX branch of LoadData.
            this.exportType = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2106);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void rbText_CheckedChanged(object sender, EventArgs e)
        {
            // Picks the text branch, the same value the constructor sets as the default.
            this.exportType = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1360);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void rbMbox_CheckedChanged(object sender, EventArgs e)
        {
            // Picks the branch that saves each message through the one-argument Save with no
            // options.
            this.exportType = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1790);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void rbHtml_CheckedChanged(object sender, EventArgs e)
        {
            // Picks the HTML branch. The same string is the body type that CreateMimeFile builds
            // an HTML part for.
            this.exportType = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1982);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Asks first. Answering No leaves the export running and the form open.
            var result = MessageBox.Show(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(3966), FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(4014), MessageBoxButtons.YesNo);
            if (result == DialogResult.Yes)
            {
                // The loops read this before each item, so the item in progress still finishes
                // before the export stops.
                this.cancelRequested = 1;
                try
                {
                    // Any exception from this check is swallowed, so Close below runs in every
                    // case.
                    if (this.exportThread.ThreadState == System.Threading.ThreadState.Running && this.exportThread != null)
                    {
                        this.exportThread.Abort();
                        this.exportThreadStart = null;
                    }
                }
                catch
                {
                }

                // Closing runs RightExportItems_FormClosing, which sets the flag again.
                this.Close();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RightExportItems_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // This runs on every close, including the close that btnExport_Click triggers when
                // the button text no longer matches, and stops a running export. The surrounding
                // try keeps closing from being blocked by anything the thread check throws.
                this.cancelRequested = 1;
                if (this.exportThread.ThreadState == System.Threading.ThreadState.Running && this.exportThread != null)
                {
                    this.exportThread.Abort();
                    this.exportThreadStart = null;
                }
            }
            catch
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void rbAllItems_CheckedChanged(object sender, EventArgs e)
        {
            // Builds every position from 0 to Count minus 1 of tempMessageList: with 3 messages,
            // ExportItemIndex becomes 0, 1, 2.
            var ArrayIndex = new List<int>();
            int index = 0;
            foreach (var message in this.tempMessageList)
            {
                ArrayIndex.Add(index);
                index = index + 1;
            }

            this.ExportItemIndex = ArrayIndex;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void rbSelectedItems_CheckedChanged(object sender, EventArgs e)
        {
            var ArrayIndex = new List<int>();
            // SelectedIndices are row positions in the list view, used directly as positions in
            // tempMessageList, so the view's rows and the list must be in the same order. This
            // takes the selection at the moment the radio button changes, and later selection
            // changes aren't picked up.
            var SelectedIndex = this.objectListView1.SelectedIndices;
            foreach (int value in SelectedIndex)
            {
                ArrayIndex.Add(value);
            }

            this.ExportItemIndex = ArrayIndex;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RightExportItems_Load(object sender, EventArgs e)
        {
            // rbAllItems is checked in InitializeComponent before its handler is attached, so that
            // handler never runs at startup. This builds the same all-items list instead, which
            // means tempMessageList must be set before the form loads.
            var ArrayIndex = new List<int>();
            int index = 0;
            foreach (var message in this.tempMessageList)
            {
                ArrayIndex.Add(index);
                index = index + 1;
            }

            this.ExportItemIndex = ArrayIndex;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void rbCheckedItems_CheckedChanged(object sender, EventArgs e)
        {
            var ArrayIndex = new List<int>();
            // Each checked object must be a clsMessageHeader, or the foreach cast throws. Its no
            // field is taken as the position in tempMessageList. Like the selected-rows case, this
            // is taken at the moment the radio button changes.
            var CheckedIndex = this.objectListView1.CheckedObjects;

            foreach (clsMessageHeader value in CheckedIndex)
            {
                ArrayIndex.Add(value.no);
            }

            this.ExportItemIndex = ArrayIndex;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowProgress()
        {
            // LoadData calls this through Invoke. Disabling Export keeps a second export from
            // being started while the panel and spinner are shown.
            this.btnExport.Enabled = false;
            this.pnlProgress.Visible = true;
            this.loadingCircle.Active = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HideProgress()
        {
            // Undoes what ShowProgress set, empties the progress bar, and puts the same finishing
            // string into two labels and a message box. LoadData waits on this box before it
            // releases the store.
            this.btnExport.Enabled = true;
            this.progressBar.Value = 0;
            this.lnkInfo.Text = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2146);
            this.pnlProgress.Visible = false;
            this.loadingCircle.Active = false;
            this.lblStatus.Text = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2146);
            MessageBox.Show(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(2146), this.pd.pd_title);
        }
    }
}
