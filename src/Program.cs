/*
 * The start. The main window that opened these dialogs is not part of this source, so Main opens
 * the mail store named by the first argument and runs SaveData over its folders. With a folder
 * path as the second argument (display names joined by the system's separator, e.g. "Inbox/Projects"),
 * it shows that folder's items in a list whose rows can be selected and ticked, and opens
 * RightExportItems over them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Aspose.Email.Mapi;
using Aspose.Email.Storage.Pst;
using Paravit;

namespace AlbeZo
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            string storePath = Path.GetFullPath(args[0]);
            Product product = new Product { pd_title = "AlbeZo" };
            List<clsFolderList> folderList = new List<clsFolderList>();
            string storeName = Path.GetFileNameWithoutExtension(storePath);
            using (PersonalStorage store = PersonalStorage.FromFile(storePath))
            {
                AddFolders(store.RootFolder, storePath, folderList);
                FolderInfo selected = args.Length > 1 ? folderList.Find(item => item.folderInfo.RetrieveFullPath() == args[1])?.folderInfo : null;
                if (args.Length > 1 && selected == null)
                {
                    Console.Error.WriteLine("No folder " + args[1] + " in " + storePath);
                    return;
                }
                if (selected == null)
                {
                    Application.Run(new SaveData { FolderList = folderList, SourceOSTPath = storePath, DestinationStoreName = storeName, pd = product, tempPath = Path.GetTempPath(), SoftwareAs = "" });
                    return;
                }
                List<MapiMessage> messages = new List<MapiMessage>();
                List<clsMessageHeader> rows = new List<clsMessageHeader>();
                foreach (MessageInfo info in selected.GetContents())
                {
                    MapiMessage message = store.ExtractMessage(info);
                    rows.Add(new clsMessageHeader { no = messages.Count, subject = message.Subject });
                    messages.Add(message);
                }
                FastObjectListView itemList = new FastObjectListView { Dock = DockStyle.Fill };
                itemList.SetObjects(rows);
                Form itemsForm = new Form { Text = selected.RetrieveFullPath(), Size = new System.Drawing.Size(420, 460), StartPosition = FormStartPosition.Manual, Location = new System.Drawing.Point(0, 0) };
                itemsForm.Controls.Add(itemList);
                RightExportItems export = new RightExportItems { FolderList = folderList, SourceOSTPath = storePath, DestinationStoreName = storeName, pd = product, tempPath = Path.GetTempPath(), SoftwareAs = "", tempMessageList = messages, objectListView1 = itemList, SelectedFolder = selected.RetrieveFullPath(), folderClass = selected.ContainerClass, StartPosition = FormStartPosition.Manual, Location = new System.Drawing.Point(420, 0) };
                export.FormClosed += (sender, e) => itemsForm.Close();
                itemsForm.Shown += (sender, e) => export.Show(itemsForm);
                Application.Run(itemsForm);
            }
        }

        /// <summary>
        /// Adds every folder below parent, depth first, with its tree path: the store path and the
        /// display names joined by '\', as SaveData's tree builds its nodes' FullPath.
        /// </summary>
        static void AddFolders(FolderInfo parent, string parentPath, List<clsFolderList> folderList)
        {
            foreach (FolderInfo folder in parent.EnumerateFolders())
            {
                string path = parentPath + "\\" + folder.DisplayName;
                folderList.Add(new clsFolderList { FullPath = path, folderInfo = folder });
                AddFolders(folder, path, folderList);
            }
        }
    }
}
