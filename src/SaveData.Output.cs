/*
 * Prepares conversion output on disk: CreatePST opens or creates an Outlook PST through
 * Aspose.Email and keeps it in pstFile, which initFolder, AddFolder and ReleaseStore then use,
 * so CreatePST must run first and ReleaseStore last. initFolder and AddFolder split a path on the
 * platform directory separator and walk down from the store's root, reusing folders whose display
 * name matches and adding the rest. initFolder also leaves the resolved folder in currentFolderInfo.
 * SaveMail builds a multipart MIME message from delimited address strings, a date, a subject,
 * "/ATT/"-separated attachment paths and a body, and writes it to a file. tidyHTML and
 * GetFileContent are text helpers.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Aspose.Email.Storage.Pst;
using MimeConverter;
using System.IO;
using System.Text.RegularExpressions;
using System.Runtime.CompilerServices;

namespace AlbeZo
{
    public partial class SaveData : Form
    {
        #region Methods (8)
        /// <summary>
        /// Makes three plain string replacements on HTML text and returns the result; each Replace
        /// acts on every occurrence, not only the first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string tidyHTML(string text)
        {
            // Only this exact declaration text is removed; a declaration with other spacing,
            // quoting or attributes stays as it is.
            text = text.Replace("<?xml version=\"1.0\" encoding=\"utf-8\"?>", "");
            // A DOCTYPE line is put before every "<html>" tag that matches exactly, so a tag with
            // attributes or in upper case gets none.
            text = text.Replace("<html>", "<!DOCTYPE HTML PUBLIC \"-//IETF//DTD HTML//EN\">" + System.Environment.NewLine + "<html>");
            // The entity is removed, not turned into a space, so "a&nbsp;b" becomes "ab".
            return text.Replace("&nbsp;", String.Empty);
        }
        /// <summary>
        /// Writes the whole byte array to the named file and reports success as a bool instead of
        /// throwing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ByteArrayToFile(string _FileName, byte[] _ByteArray)
        {
            // FileMode.Create makes a new file or truncates an existing one, so earlier content at
            // the path is always replaced. The using block closes the file when the write throws too.
            try
            {
                // Open file for writing
                using (System.IO.FileStream _FileStream =
                   new System.IO.FileStream(_FileName, System.IO.FileMode.Create,
                                            System.IO.FileAccess.Write))
                {
                    // Writes a block of bytes to this stream using data from
                    // a byte array.
                    _FileStream.Write(_ByteArray, 0, _ByteArray.Length);

                    // close file stream
                    _FileStream.Close();
                }

                // True is returned only after both the write and the close have completed without
                // an exception; any exception is printed to the console and the method falls
                // through to return false.
                return true;
            }
            catch (Exception _Exception)
            {
                // Error
                Console.WriteLine("Exception caught in process: {0}",
                                  _Exception.ToString());
            }

            // error occured, return false
            return false;
        }

        /// <summary>
        /// Finds or creates the folder chain named by FolderPath under the root of the store in
        /// pstFile, stores the last folder reached in currentFolderInfo and returns that folder's full
        /// path. Folders added here get no explicit container class, unlike in AddFolder.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string initFolder(string FolderPath)
        {
            try
            {
                // On Windows "Inbox\Work" splits into "Inbox" and "Work"; Inbox is looked up under
                // the root, then Work under Inbox.
                string[] subFolders = FolderPath.Split(Path.DirectorySeparatorChar);
                FolderInfo root = pstFile.RootFolder;
                foreach (string subFolder in subFolders)
                {
                    if (pstFile != null)
                    {
                        try
                        {
                            var enumerator = root.EnumerateFolders();
                            bool foundSame = false;
                            // Every child is compared, and root is replaced on each match, so if
                            // two siblings share a display name the last one enumerated is used.
                            // The enumerator was taken from the previous root, so reassigning root
                            // inside the loop does not change which children are scanned.
                            foreach (FolderInfo folderL1 in enumerator)
                            {
                                if (folderL1.DisplayName == subFolder)
                                {
                                    foundSame = true;
                                    root = folderL1;
                                    
                                }

                            }
                            // A segment with no same-named child is created under the current
                            // folder, and the walk continues inside the new folder.
                            if (!foundSame)
                            {
                                root = root.AddSubFolder(subFolder);
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                // If a segment fails, its exception is swallowed by the inner catch and root stays
                // at the last folder reached, so later segments are resolved under that folder
                // instead.
                currentFolderInfo = root;


            }
            catch
            {

            }
            // If the outer block throws before the assignment above, currentFolderInfo keeps its value
            // from an earlier call, and that folder's path is returned.
            return currentFolderInfo.RetrieveFullPath();

        }
        /// <summary>
        /// Sets pstFile to a PST at Path; the display name change and the standard folders are
        /// applied only when PSTStoreName is not empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CreatePST(string Path, string PSTStoreName)
        {
            // A missing file gets a new Unicode-format store; an existing file is opened instead
            // of being overwritten.
            if (!File.Exists(Path))
            {
                pstFile = PersonalStorage.Create(Path, FileFormatVersion.Unicode);
            }
            else
            {
                // The second argument opens the existing PST so it can be written, which the
                // folder methods and renaming below need.
                pstFile = PersonalStorage.FromFile(Path, true);
            }

            /*-----------------for renaming the PST store----------------*/
            if (PSTStoreName != "")
            {
                // Only the store's display name changes; the file name on disk stays as given in
                // Path.
                pstFile.Store.ChangeDisplayName(PSTStoreName);
                /*----------for adding the predefined sub-folders of the PST root-----------*/
                try
                {
                    // All seven folders share one try block, so the first call that throws, for
                    // example on a store that already has that folder, skips the ones after it
                    // without any error being reported.
                    pstFile.CreatePredefinedFolder("Sent Items", StandardIpmFolder.SentItems); //Sent Items
                    pstFile.CreatePredefinedFolder("Junk Email", StandardIpmFolder.JunkEmail); //Junk Email
                    pstFile.CreatePredefinedFolder("Trash", StandardIpmFolder.DeletedItems); //Deleted Items
                    pstFile.CreatePredefinedFolder("Inbox", StandardIpmFolder.Inbox);//Inbox
                    pstFile.CreatePredefinedFolder("Drafts", StandardIpmFolder.Drafts); //Drafts
                    pstFile.CreatePredefinedFolder("Outbox", StandardIpmFolder.Outbox);//Outbox
                    pstFile.CreatePredefinedFolder("Notes", StandardIpmFolder.Note);
                }
                catch
                {

                }

            }
        }


        /// <summary>
        /// Disposes the store in pstFile and swallows any error; the field still points at the
        /// disposed store, so CreatePST must run again before initFolder or AddFolder.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReleaseStore()
        {
            try
            {
                pstFile.Dispose();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Creates the missing folders along folderPath with a container class derived from
        /// FolderType and returns the full path of the store's root folder, not of the folder
        /// reached.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string AddFolder(string folderPath, string FolderType)
        {
            // Same separator-based split and segment walk as initFolder, but each new folder is
            // added with an item type.
            string[] subFolders = folderPath.Split(Path.DirectorySeparatorChar);
            // Known aliases are folded into one class name, for example "IPF.Calendar" becomes
            // "IPF.Appointment", "IPF.Tasks" becomes "IPF.Task" and "IPF.Mail" becomes "IPF.Note";
            // any other value is passed through unchanged.
            if (FolderType == "IPF.Contact")
            {
                FolderType = "IPF.Contact";
            }
            else if (FolderType == "IPF.Task" || FolderType == "IPF.Tasks")
            {
                FolderType = "IPF.Task";
            }
            else if (FolderType == "IPF.Appointment" || FolderType == "IPF.Calendar")
            {
                FolderType = "IPF.Appointment";
            }
            else if (FolderType == "IPF.Note" || FolderType == "IPF.Mail")
            {
                FolderType = "IPF.Note";
            }
            else if (FolderType == "IPF.StickyNote" || FolderType == "IPF.StickyNote")
            {
                FolderType = "IPF.StickyNote";
            }
            // Reading RootFolder here needs pstFile to be set already, so the null check inside
            // the loop cannot stand in for having called CreatePST.
            FolderInfo root = pstFile.RootFolder;
            foreach (string subFolder in subFolders)
            {
                if (pstFile != null)
                {
                    try
                    {
                        var enumerator = root.EnumerateFolders();
                        bool foundSame = false;
                        // An existing folder is reused as it is, so its container class is never
                        // changed, even when it differs from FolderType.
                        foreach (FolderInfo folderL1 in enumerator)
                        {
                            if (folderL1.DisplayName == subFolder)
                            {
                                foundSame = true;
                                root = folderL1;
                            }

                        }
                        if (!foundSame)
                        {
                            // The choice by segment name is made only while FolderType is blank;
                            // once a value is set it stays for every later new segment in this
                            // path, so in "Notes\Sub" both new folders get the class chosen for
                            // "Notes".
                            if (FolderType == "")
                            {
                                if (subFolder == "Inbox") //Inbox
                                {
                                    FolderType = "IPF.Note";
                                }
                                else if (subFolder == "Junk Email")
                                {
                                    FolderType = "IPF.Note";
                                }
                                else if (subFolder == "Sent Items")
                                {
                                    FolderType = "IPF.Note";
                                }
                                else if (subFolder == "Trash")
                                {
                                    FolderType = "IPF.Note";
                                }
                                else if (subFolder == "IPF.Note")
                                {
                                    FolderType = "IPF.Note";
                                }
                                else if (subFolder == "Notes")
                                {
                                    FolderType = "IPF.StickyNote";
                                }
                                else
                                {
                                    FolderType = "IPF.Note";
                                }
                            }
                            // The walk continues inside the folder just added; an exception here
                            // is swallowed and the remaining segments are placed under the last
                            // folder reached.
                            root = root.AddSubFolder(subFolder, FolderType);
                        }
                    }
                    catch
                    {
                    }
                }

            }
            return pstFile.RootFolder.RetrieveFullPath();
        }
        /// <summary>
        /// Builds a multipart/mixed MIME message with the addresses, date, subject, attachments and
        /// body given as strings, writes it to tempFilePath and returns that path.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string SaveMail(string tempFilePath, string type, string convertedFrom, string bodyType, string attchPath, string sender, string recevier, string CC, string BCC, string date, string Subject)
        {
            string fN = "";
            try
            {
                // Every part below is wrapped in its own try, so a failure in one address list,
                // the date, the attachments or the body leaves that part out but the message is
                // still written.
                Mime eml1 = new Mime();
                MimeEntity mainMessage = eml1.MainEntity;
                mainMessage.To = new AddressList();
                recevier = recevier.Trim();
                if (recevier != "")
                {
                    try
                    {
                        string[] toadd = Regex.Split(recevier, ",(?![\\w* ]\\>)");
                        foreach (string toAdd in toadd)
                        {
                            if (toAdd != "")
                            {
                                // Each entry may carry two parts separated by ":"; anything after
                                // a second colon is ignored, so "x:y:z" uses only "x" and "y".
                                string[] toAdd1 = Regex.Split(toAdd, ":");
                                int toadd1 = 0;
                                string toAdd1String = "";
                                string toAdd2String = "";
                                toadd1 = toAdd1.Length;
                                // With no colon, the whole entry becomes a single-argument
                                // MailboxAddress.
                                if (toadd1 == 1)
                                {
                                    mainMessage.To.Add(new MailboxAddress(toAdd));
                                }
                                else
                                {
                                    if (toadd1 > 1)
                                    {
                                        toAdd1String = toAdd1[0];
                                        toAdd2String = toAdd1[1];
                                        string s2 = toAdd2String.Replace("<", " ");
                                        toAdd2String = s2;
                                    }
                                    if (toAdd1String == toAdd2String)
                                    {
                                        mainMessage.To.Add(new MailboxAddress(toAdd1String));
                                    }
                                    else
                                    {
                                        mainMessage.To.Add(new MailboxAddress(toAdd1String, toAdd2String));
                                    }
                                }
                            }

                        }
                    }
                    catch
                    {
                    }
                }

                // The sender list is parsed with the same comma split and colon rule as the To
                // list above.
                if (sender != "")
                {

                    try
                    {
                        mainMessage.From = new AddressList();
                        sender = sender.Trim();
                        string[] senderAdd = Regex.Split(sender, ",(?![\\w* ]\\>)");
                        foreach (string fromadd in senderAdd)
                        {
                            if (fromadd != "")
                            {
                                string[] add1 = Regex.Split(fromadd, ":");
                                int toadd1 = 0;
                                toadd1 = add1.Length;
                                if (toadd1 == 1)
                                {
                                    mainMessage.From.Add(new MailboxAddress(fromadd));
                                }
                                else
                                {
                                    string add1String = "";
                                    string add2String = "";
                                    if (toadd1 > 1)
                                    {
                                        add1String = add1[0];
                                        add2String = add1[1];
                                        string s = add2String.Replace("<", " ");
                                        add2String = s;
                                    }
                                    if (add1String == add2String)
                                    {
                                        mainMessage.From.Add(new MailboxAddress(add1String));
                                    }
                                    else
                                    {
                                        mainMessage.From.Add(new MailboxAddress(add1String, add2String));
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {

                    }
                }

                // Cc is only created when CC is not empty, so a message without Cc has no Cc list
                // at all, unlike To, which is always set.
                if (CC != "")
                {
                    try
                    {
                        mainMessage.Cc = new AddressList();
                        CC = CC.Trim();
                        string[] Cc = Regex.Split(CC, ",(?![\\w* ]\\>)");
                        foreach (string ccadd in Cc)
                        {
                            if (ccadd != "")
                            {
                                string[] add2 = Regex.Split(ccadd, ":");
                                int toadd1 = 0;
                                toadd1 = add2.Length;
                                if (toadd1 == 1)
                                {
                                    mainMessage.Cc.Add(new MailboxAddress(ccadd));
                                }
                                else
                                {
                                    string add1String = "";
                                    string add2String = "";
                                    if (toadd1 > 1)
                                    {
                                        add1String = add2[0];
                                        add2String = add2[1];
                                        string s = add2String.Replace("<", " ");
                                        add2String = s;
                                    }
                                    if (add1String == add2String)
                                    {
                                        mainMessage.Cc.Add(new MailboxAddress(add1String));
                                    }
                                    else
                                    {
                                        mainMessage.Cc.Add(new MailboxAddress(add1String, add2String));
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                // Bcc uses the same parsing as the other lists and, like Cc, is only created when
                // BCC is not empty.
                if (BCC != "")
                {
                    try
                    {
                        mainMessage.Bcc = new AddressList();
                        BCC = BCC.Trim();
                        string[] Bcc = Regex.Split(BCC, ",(?![\\w* ]\\>)");
                        foreach (string bccadd in Bcc)
                        {
                            if (bccadd != "")
                            {
                                string[] add3 = Regex.Split(bccadd, ":");
                                int toadd1 = 0;
                                toadd1 = add3.Length;
                                if (toadd1 == 1)
                                {
                                    mainMessage.Bcc.Add(new MailboxAddress(bccadd));
                                }
                                else
                                {
                                    string add1String = "";
                                    string add2String = "";
                                    if (toadd1 > 1)
                                    {
                                        add1String = add3[0];
                                        add2String = add3[1];
                                        string s = add2String.Replace("<", " ");
                                        add2String = s;
                                    }
                                    if (add1String == add2String)
                                    {
                                        mainMessage.Bcc.Add(new MailboxAddress(add1String));
                                    }
                                    else
                                    {
                                        mainMessage.Bcc.Add(new MailboxAddress(add1String, add2String));
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {

                    }
                }

                if (date != null && date != "")
                {
                    try
                    {
                        // DateTime.Parse uses the current culture, so the same text can parse
                        // differently between machines; text that cannot be parsed leaves the date
                        // unset.
                        mainMessage.Date = DateTime.Parse(date);
                    }
                    catch
                    {

                    }
                }
                if (Subject != null)
                {
                    mainMessage.Subject = Subject;
                }
                MimeEntity attachment;
                try
                {
                    // The top entity is made multipart/mixed before any children are added, so
                    // attachments and body become sibling parts.
                    mainMessage.ContentType = MediaType_enum.Multipart_mixed;
                    if (attchPath != "")
                    {
                        // Paths are joined by "/ATT/", so "C:\a.pdf/ATT/C:\b.txt" adds two
                        // attachments; empty pieces, such as one after a trailing separator, are
                        // skipped.
                        string[] Attachpath = Regex.Split(attchPath, "/ATT/");
                        foreach (string attch in Attachpath)
                        {
                            if (attch != "")
                            {
                                // Only the file name part becomes the attachment's file name, so
                                // "C:\docs\a.pdf" is named "a.pdf".
                                fN = Path.GetFileName(attch);
                                attachment = mainMessage.ChildEntities.Add();
                                attachment.ContentType = MediaType_enum.Application_octet_stream;
                                attachment.ContentDisposition = ContentDisposition_enum.Attachment;
                                attachment.ContentTransferEncoding = ContentTransferEncoding_enum.Base64;
                                attachment.ContentDisposition_FileName = fN;
                                // Each attachment is base64 encoded and read from disk; a missing
                                // file leaves only that attachment out.
                                try
                                {
                                    attachment.DataFromFile(attch);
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
                MimeEntity messageBody;
                {
                    try
                    {
                        // The body part is added after the attachments, so it follows them in the
                        // MIME output.
                        messageBody = mainMessage.ChildEntities.Add();
                        // Only "text/plain" and "text/html" set content; any other bodyType leaves
                        // the added body part empty.
                        if (bodyType == "text/plain")
                        {
                            messageBody.ContentType = MediaType_enum.Text_plain;
                            messageBody.ContentTransferEncoding = ContentTransferEncoding_enum.QuotedPrintable;
                            messageBody.ContentDisposition = ContentDisposition_enum.Inline;
                            messageBody.DataText = convertedFrom;
                        }
                        else if (bodyType == "text/html")
                        {
                            messageBody.ContentType = MediaType_enum.Text_html;
                            messageBody.ContentTransferEncoding = ContentTransferEncoding_enum.QuotedPrintable;
                            messageBody.ContentDisposition = ContentDisposition_enum.Inline;
                            messageBody.DataText = convertedFrom;
                        }
                    }
                    catch
                    {

                    }
                    // The file is written only if the steps before it did not throw out of the
                    // outer try.
                    eml1.ToFile(tempFilePath);
                }
            }
            catch
            {
                // Nothing was written, so no path is given back.
                tempFilePath = "";
            }
            // The path is returned only when the message was written; an empty string tells the
            // caller it was not.
            return tempFilePath;
        }


        /// <summary>
        /// Reads a whole file as text one character at a time and leaves out characters whose code
        /// is zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetFileContent(string fullPath)
        {
            StreamReader MyReader;
            string Data = "";
            char ch;
            int ind = 0;

            // UTF-8 is assumed unless a byte order mark says otherwise, since detection from the
            // byte order mark is turned on.
            MyReader = new StreamReader(fullPath, System.Text.Encoding.UTF8, true);

            // EndOfStream is checked before each read, so an empty file gives "".
            while (!(MyReader.EndOfStream))
            {
                ch = (char)MyReader.Read();
                // Characters with code 0 are left out, so the content "a\0b" is returned as "ab".
                if (Convert.ToInt32(ch) != 0)
                {
                    Data = Data + ch;
                }
                ind = ind + 1;
            }
            MyReader.Close();
            MyReader.Dispose();
            return Data;
        }

        #endregion Methods
    }

}
