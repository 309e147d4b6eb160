/*
 * Fills the folderTreeView tree with the source store's folders for one item kind, and tracks the
 * chosen output extension in outputExtension. BuildTreeView adds a root node keyed by SourceOSTPath,
 * then walks FolderList. It splits each folder's FullPath into segments and creates or reuses one
 * node per segment, recording every new node in TreeNodesAddedForVerification. BtnSave_Click runs it for mail folders
 * and then switches which option controls are enabled. Each format radio handler overwrites
 * outputExtension, so the last one to run sets the extension, and three of them also tie a control's
 * Enabled state to a checkbox.
 */
using Microsoft.Win32;
using System;
using System.Windows.Forms;


namespace AlbeZo
{
    public partial class SaveData : Form
    {
        /// <summary>
        /// Every branch reads Nodes[0] as the root, so the tree should be empty before the call,
        /// making the root added next the first node. A MELVAZAType that matches none of the
        /// branches leaves only that root, whose image index is 10.
        /// </summary>
        private void BuildTreeView(string MELVAZAType)
        {
            int imageIndex = 10;
            // The root's key and text are both SourceOSTPath, and its text is what gets stripped
            // from each FullPath below.
            folderTreeView.Nodes.Add(SourceOSTPath, SourceOSTPath, imageIndex, imageIndex);

            // Every branch resets FolderPath and tn for each item, so one folder's walk never
            // continues from another's.
            foreach (var item in FolderList)
            {
                //Mail
                if (MELVAZAType == FolderType.Outlook_MailFileExtension)
                {
                    string FolderPath = "";
                    // tn holds the deepest node reached so far for this item; while it is null, a
                    // newly created node goes straight under the root.
                    TreeNode tn = null;
                    // Unlike the other branches, the mail branch does not test ContainerClass, so
                    // every folder with a non-null FullPath is shown.
                    if (item.FullPath != null)
                    {
                        // Example: with root text "C:\a.ost" and FullPath "C:\a.ost\Inbox\Sub",
                        // Replace gives "\Inbox\Sub", and Split gives "", "Inbox" and "Sub"; the
                        // empty leading piece is skipped below.
                        string[] FolderNames = item.FullPath.Replace(folderTreeView.Nodes[0].Text, "").Split('\\');
                        foreach (string segmentName in FolderNames)
                        {
                            if (segmentName != "")
                            {
                                // The key is the accumulated relative path, so "Inbox\" and then
                                // "Inbox\Sub\"; folders that share a name under different parents
                                // still get distinct keys.
                                FolderPath = FolderPath + segmentName + '\\';
                                // Every ancestor segment is passed the container class of the
                                // folder being walked, not its own, so a parent's image index
                                // depends on the child that creates it first.
                                imageIndex = GetFolderStatus(segmentName, item.folderInfo.ContainerClass);
                                // Find with searchAllChildren true looks up the key anywhere in
                                // the tree; reusing a found node keeps its original image, and
                                // folders with a shared ancestor share one node.
                                TreeNode[] foundNodes = folderTreeView.Nodes.Find(FolderPath, true);
                                if (foundNodes.Length == 0)
                                {
                                    if (tn == null)
                                    {
                                        tn = folderTreeView.Nodes[0].Nodes.Add(FolderPath, segmentName, imageIndex, imageIndex);
                                        TreeNodesAddedForVerification.Add(tn);
                                        // Mail nodes start checked, and so do feed nodes; task,
                                        // calendar, journal and note nodes are added unchecked.
                                        tn.Checked = true;
                                    }
                                    else
                                    {
                                        tn = tn.Nodes.Add(FolderPath, segmentName, imageIndex, imageIndex);
                                        TreeNodesAddedForVerification.Add(tn);
                                        tn.Checked = true;
                                    }
                                }
                                else
                                {
                                    tn = foundNodes[0];
                                }
                                // Each segment node is expanded as it is reached, so the whole
                                // path down to this folder is shown open.
                                tn.Expand();
                            }
                        }
                    }
                }

                //Task
                else if (MELVAZAType == "ipf.task")
                {
                    string FolderPath = "";
                    TreeNode tn = null;
                    // ToLower makes the test case-insensitive, so "IPF.Task" matches; Contains
                    // also accepts any longer class that includes "ipf.task".
                    if (item.FullPath != null && item.folderInfo.ContainerClass.ToLower().Contains("ipf.task"))
                    {
                        string[] FolderNames = item.FullPath.Replace(folderTreeView.Nodes[0].Text, "").Split('\\');
                        foreach (string segmentName in FolderNames)
                        {
                            if (segmentName != "")
                            {
                                FolderPath = FolderPath + segmentName + '\\';
                                imageIndex = GetFolderStatus(segmentName, item.folderInfo.ContainerClass);
                                TreeNode[] foundNodes = folderTreeView.Nodes.Find(FolderPath, true);
                                if (foundNodes.Length == 0)
                                {
                                    if (tn == null)
                                    {
                                        tn = folderTreeView.Nodes[0].Nodes.Add(FolderPath, segmentName, imageIndex, imageIndex);
                                        TreeNodesAddedForVerification.Add(tn);
                                    }
                                    else
                                    {
                                        tn = tn.Nodes.Add(FolderPath, segmentName, imageIndex, imageIndex);
                                        TreeNodesAddedForVerification.Add(tn);
                                    }
                                }
                                else
                                {
                                    tn = foundNodes[0];
                                }
                                tn.Expand();
                            }
                        }
                    }
                }

                // Calendar
                else if (MELVAZAType == FolderType.Outlook_CalendarFileExtension)
                {
                    string FolderPath = "";
                    TreeNode tn = null;
                    // Only folders whose lowered container class contains "ipf.appointment" are
                    // walked; a found node is reused exactly as in the mail branch.
                    if (item.FullPath != null && item.folderInfo.ContainerClass.ToLower().Contains("ipf.appointment"))
                    {
                        string[] FolderNames = item.FullPath.Replace(folderTreeView.Nodes[0].Text, "").Split('\\');
                        foreach (string segmentName in FolderNames)
                        {
                            if (segmentName != "")
                            {
                                FolderPath = FolderPath + segmentName + '\\';
                                imageIndex = GetFolderStatus(segmentName, item.folderInfo.ContainerClass);
                                TreeNode[] foundNodes = folderTreeView.Nodes.Find(FolderPath, true);
                                if (foundNodes.Length == 0)
                                {
                                    if (tn == null)
                                    {
                                        tn = folderTreeView.Nodes[0].Nodes.Add(FolderPath, segmentName, imageIndex, imageIndex);
                                        TreeNodesAddedForVerification.Add(tn);
                                    }
                                    
                                    else
                                    {
                                        tn = tn.Nodes.Add(FolderPath, segmentName, imageIndex, imageIndex);
                                        TreeNodesAddedForVerification.Add(tn);
                                    }
                                }
                                else
                                {
                                    tn = foundNodes[0];
                                }
                                tn.Expand();
                            }
                        }
                    }
                }

                // Journal
                else if (MELVAZAType == FolderType.Outlook_JournalFileExtension)
                {
                    string FolderPath = "";
                    TreeNode tn = null;
                    // Journal folders are picked by "ipf.journal" in the lowered container class;
                    // the walk is otherwise the same as for mail, without checking nodes.
                    if (item.FullPath != null && item.folderInfo.ContainerClass.ToLower().Contains("ipf.journal"))
                    {
                        string[] FolderNames = item.FullPath.Replace(folderTreeView.Nodes[0].Text, "").Split('\\');
                        foreach (string segmentName in FolderNames)
                        {
                            if (segmentName != "")
                            {
                                FolderPath = FolderPath + segmentName + '\\';
                                imageIndex = GetFolderStatus(segmentName, item.folderInfo.ContainerClass);
                                TreeNode[] foundNodes = folderTreeView.Nodes.Find(FolderPath, true);
                                if (foundNodes.Length == 0)
                                {
                                    if (tn == null)
                                    {
                                        tn = folderTreeView.Nodes[0].Nodes.Add(FolderPath, segmentName, imageIndex, imageIndex);
                                        TreeNodesAddedForVerification.Add(tn);
                                    }                        
                                    else
                                    {
                                        tn = tn.Nodes.Add(FolderPath, segmentName, imageIndex, imageIndex);
                                        TreeNodesAddedForVerification.Add(tn);
                                    }
                                }
                                else
                                {
                                    tn = foundNodes[0];
                                }
                                tn.Expand();
                            }
                        }
                    }
                }

                // Note
                else if (MELVAZAType == "ipf.note")
                {
                    string FolderPath = "";
                    TreeNode tn = null;
                    // Contains("ipf.note") also matches "ipf.note.rss.channel", so feed folders
                    // appear in the notes tree as well.
                    if (item.FullPath != null && item.folderInfo.ContainerClass.ToLower().Contains("ipf.note"))
                    {
                        string[] FolderNames = item.FullPath.Replace(folderTreeView.Nodes[0].Text, "").Split('\\');
                        foreach (string segmentName in FolderNames)
                        {
                            if (segmentName != "")
                            {
                                FolderPath = FolderPath + segmentName + '\\';
                                imageIndex = GetFolderStatus(segmentName, item.folderInfo.ContainerClass);
                                TreeNode[] foundNodes = folderTreeView.Nodes.Find(FolderPath, true);
                                if (foundNodes.Length == 0)
                                {
                                    if (tn == null)
                                    {
                                        tn = folderTreeView.Nodes[0].Nodes.Add(FolderPath, segmentName, imageIndex, imageIndex);
                                        TreeNodesAddedForVerification.Add(tn);
                                    }                        
                                    else
                                    {
                                        tn = tn.Nodes.Add(FolderPath, segmentName, imageIndex, imageIndex);
                                        TreeNodesAddedForVerification.Add(tn);
                                    }
                                }
                                else
                                {
                                    tn = foundNodes[0];
                                }
                                tn.Expand();
                            }
                        }
                    }
                }

                // RSS Fedds
                else if (MELVAZAType == "ipf.note.rss.channel")
                {
                    string FolderPath = "";
                    TreeNode tn = null;
                    // Only classes containing the full "ipf.note.rss.channel" text qualify, so
                    // plain note folders are left out of the feed tree.
                    if (item.FullPath != null && item.folderInfo.ContainerClass.ToLower().Contains("ipf.note.rss.channel"))
                    {
                        string[] FolderNames = item.FullPath.Replace(folderTreeView.Nodes[0].Text, "").Split('\\');
                        foreach (string segmentName in FolderNames)
                        {
                            if (segmentName != "")
                            {
                                FolderPath = FolderPath + segmentName + '\\';
                                imageIndex = GetFolderStatus(segmentName, item.folderInfo.ContainerClass);
                                TreeNode[] foundNodes = folderTreeView.Nodes.Find(FolderPath, true);
                                if (foundNodes.Length == 0)
                                {
                                    if (tn == null)
                                    {
                                        tn = folderTreeView.Nodes[0].Nodes.Add(FolderPath, segmentName, imageIndex, imageIndex);
                                        tn.Checked = true;
                                        TreeNodesAddedForVerification.Add(tn);
                                    }                            
                                    else
                                    {
                                        tn = tn.Nodes.Add(FolderPath, segmentName, imageIndex, imageIndex);
                                        tn.Checked = true;
                                        TreeNodesAddedForVerification.Add(tn);
                                    }
                                }
                                else
                                {
                                    tn = foundNodes[0];
                                }
                                tn.Expand();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Closes the form without changing the extension or the tree.
        /// </summary>
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The order matters: the tree is emptied, built and fully expanded first, then one option
        /// control is enabled and two are disabled.
        /// </summary>
        private void BtnSave_Click(object sender, EventArgs e)
        {
            // Sets the mbox extension directly, whatever radio button is checked.
            outputExtension = ".mbox";
            // BuildTreeView wants an empty tree, so a second run does not add a second root.
            folderTreeView.Nodes.Clear();
            TreeNodesAddedForVerification.Clear();
            BuildTreeView(FolderType.Outlook_MailFileExtension);
            folderTreeView.ExpandAll();
            format2OptionCheckBox.Enabled = false;
            format3OptionCheckBox.Enabled = false;
            generalOptionCheckBox.Enabled = true;
        }

        /// <summary>
        /// CheckedChanged fires both when the button is checked and when it is unchecked; these
        /// handlers do not read Checked, so outputExtension is set either way.
        /// </summary>
        private void raCSV_CheckedChanged(object sender, EventArgs e)
        {
            outputExtension = ".csv";
        }

        private void raPST_CheckedChanged(object sender, EventArgs e)
        {
            outputExtension = ".pst";
        }

        private void raEmlx_CheckedChanged(object sender, EventArgs e)
        {
            outputExtension = ".emlx";
        }

        private void raEml_CheckedChanged(object sender, EventArgs e)
        {
            outputExtension = ".eml";
        }

        private void raIPM_CheckedChanged(object sender, EventArgs e)
        {
            outputExtension = ".ipm";
        }

        /// <summary>
        /// generalOptionCheckBox.Enabled follows formatRadioButton1.Checked as read at the moment this handler runs.
        /// </summary>
        private void raaMBOX_CheckedChanged(object sender, EventArgs e)
        {
            outputExtension = ".mbox";
            if (formatRadioButton1.Checked)
                generalOptionCheckBox.Enabled = true;
            else
                generalOptionCheckBox.Enabled = false;
        }

        private void radioButtonEmlx_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Writes csvExtension rather than outputExtension, so outputExtension keeps whatever
        /// extension was last set.
        /// </summary>
        private void raCSV_CheckedChanged_1(object sender, EventArgs e)
        {
            csvExtension = ".csv";
        }

        /// <summary>
        /// Sets the e2k extension; format2OptionCheckBox.Enabled then mirrors formatRadioButton2.Checked.
        /// </summary>
        private void radioButtonE2K_CheckedChanged(object sender, EventArgs e)
        {
            outputExtension = ".e2k";
            if (formatRadioButton2.Checked)
                format2OptionCheckBox.Enabled = true;
            else
                format2OptionCheckBox.Enabled = false;
        }

        /// <summary>
        /// Sets the pst extension; format3OptionCheckBox.Enabled then mirrors formatRadioButton3.Checked.
        /// </summary>
        private void radioButtonPST_CheckedChanged(object sender, EventArgs e)
        {
            outputExtension = ".pst";
            if (formatRadioButton3.Checked)
                format3OptionCheckBox.Enabled = true;
            else
                format3OptionCheckBox.Enabled = false;
        }

        protected override void Dispose(bool disposing)
        {
            // components is released only on an explicit dispose, when disposing is true, and only
            // if it was created.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base call runs on both paths and disposes the form's own resources.
            base.Dispose(disposing);
        }
    }
}
