/*
 * Runs the SaveData form end to end against the sample store named by Ui.Store and checks its
 * folder tree, its message boxes and the files each export format writes. Every test builds a
 * shown form through Open, so the form's own startup has filled the tree before the test touches
 * it. Conversions go through Convert, which sets the private destination field, picks a format
 * radio and pumps the UI thread until the run ends. Ui reaches private fields and methods by
 * reflection and answers message boxes from a timer, so no test blocks on a dialog.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AlbeZo;
using Aspose.Email.Mapi;
using Aspose.Email.Storage.Pst;
using MimeKit;
using Xunit;

namespace AlbeZo.Tests
{
    public class SaveDataTests
    {
        /// <summary>
        /// Builds the form with the folder list that Program.AddFolders makes for the store (read
        /// through Ui.Folders), a product titled AlbeZo and the temp path. With a null store
        /// argument the shared sample store is used. Show followed by DoEvents lets the form's
        /// startup handlers run before the tree is queried.
        /// </summary>
        static SaveData Open(string store = null)
        {
            store = store ?? Ui.Store;
            SaveData form = new SaveData { FolderList = Ui.Folders(store), SourceOSTPath = store, DestinationStoreName = "sample", pd = new Product { pd_title = "AlbeZo" }, tempPath = Path.GetTempPath(), SoftwareAs = "" };
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Tree nodes are keyed by folder path with a trailing backslash, such as "Inbox\\" or
        /// "Inbox\\Projects\\". Find searches all levels, and [0] throws if no node has that key.
        /// </summary>
        static TreeNode Node(SaveData form, string path) => Ui.Get<TreeView>(form, "folderTreeView").Nodes.Find(path, true)[0];

        /// <summary>Picks a format radio, sets the destination as Browse does, clicks Convert and waits for the end of the run.</summary>
        static string Convert(SaveData form, string radio, Action options = null)
        {
            // Each run gets a fresh empty "out" folder, so file counts never include output from
            // an earlier run in the same test.
            string dest = Ui.NewDestination();
            Ui.Set(form, "gDestinationFolder", dest);
            Ui.Get<RadioButton>(form, radio).Checked = true;
            options?.Invoke();
            Label status = Ui.Get<LinkLabel>(form, "currentItemLinkLabel");
            // A finished run answers at least two boxes, and the status label returns to its idle
            // text. Waiting for both conditions keeps a test from reading files before the run has
            // written them all.
            Ui.Answer(() => Ui.Get<Button>(form, "convertButton").PerformClick(), boxes => boxes >= 2 && status.Text == "Waiting for you to Start!!!");
            return dest;
        }

        [Fact]
        public void Tree_ShowsEveryFolderTickedAndExpanded_AndTickingCascades()
        {
            using (SaveData form = Open())
            {
                TreeView tree = Ui.Get<TreeView>(form, "folderTreeView");
                // The root node shows the store path itself, and its children are listed in this
                // order.
                Assert.Equal(Ui.Store, tree.Nodes[0].Text);
                Assert.Equal(new[] { "Inbox", "Sent Items", "Contacts", "Calendar" }, tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
                TreeNode inbox = Node(form, "Inbox\\");
                Assert.True(inbox.IsExpanded);
                Assert.All(Ui.Get<List<TreeNode>>(form, "TreeNodesAddedForVerification"), n => Assert.True(n.Checked));
                // The icon index the form gives the Calendar node is checked as it stands.
                Assert.Equal(8, Node(form, "Calendar\\").ImageIndex);

                // Unticking a parent unticks its descendants, and ticking it again ticks them
                // back. IsNodeChecked takes the store path plus the folder path, and it returns
                // false for a path that has no node.
                inbox.Checked = false;
                Assert.False(Node(form, "Inbox\\Projects\\").Checked);
                Assert.False((bool)Ui.Call(form, "IsNodeChecked", Ui.Store + "\\Inbox\\Projects"));
                Assert.True((bool)Ui.Call(form, "IsNodeChecked", Ui.Store + "\\Sent Items"));
                Assert.False((bool)Ui.Call(form, "IsNodeChecked", Ui.Store + "\\Nowhere"));
                inbox.Checked = true;
                Assert.True(Node(form, "Inbox\\Projects\\").Checked);
            }
        }

        [Fact]
        public void Convert_WithoutDestination_OrWhereNoFolderCanBeMade_SaysSo()
        {
            using (SaveData form = Open())
            {
                Button convert = Ui.Get<Button>(form, "convertButton");
                // With no destination set, the click shows exactly one box and returns at once.
                // The button stays enabled, and the status label shows the text Ui.Hidden returns
                // for 614.
                int boxes = Ui.Answer(() => convert.PerformClick(), n => n >= 1);
                Application.DoEvents();
                Assert.Equal(1, boxes);
                Assert.True(convert.Enabled);
                Assert.Equal(Ui.Hidden(614), Ui.Get<LinkLabel>(form, "currentItemLinkLabel").Text);

                // The notice, the error, then the controls come back.
                Ui.Set(form, "gDestinationFolder", Ui.Unwritable());
                Ui.Get<RadioButton>(form, "formatRadioButton5").Checked = true;
                Assert.Equal(3, Ui.Answer(() => convert.PerformClick(), n => n >= 3 && convert.Enabled));
                // After the failure the loading panel is hidden again, just as after a successful
                // run.
                Assert.False(Ui.Get<Panel>(form, "loadingPanel").Visible);
            }
        }

        [Fact]
        public void Mbox_OneFilePerMailFolder_OrOneMergedFile_ThenRestoresTheControls()
        {
            using (SaveData form = Open())
            {
                // Without the merge option, each mail folder gets its own .mbox file: three files
                // that hold seven messages in total. The file under Projects must hold at least
                // one message with a parsed From address.
                string dest = Convert(form, "formatRadioButton1");
                string[] mboxes = Directory.GetFiles(dest, "*.mbox", SearchOption.AllDirectories);
                Assert.Equal(3, mboxes.Length);
                Assert.Equal(7, mboxes.Sum(path => ReadMbox(path).Count));
                Assert.Contains(ReadMbox(mboxes.Single(p => p.Contains("Projects"))), m => m.From.Mailboxes.Any());
                Assert.True(Ui.Get<Button>(form, "convertButton").Enabled);
                Assert.True(Ui.Get<TreeView>(form, "folderTreeView").Enabled);
                Assert.False(Ui.Get<Panel>(form, "loadingPanel").Visible);

                // With generalOptionCheckBox ticked, the same seven messages go into one file.
                string merged = Convert(form, "formatRadioButton1", () => Ui.Get<CheckBox>(form, "generalOptionCheckBox").Checked = true);
                string single = Directory.GetFiles(merged, "*.mbox", SearchOption.AllDirectories).Single();
                Assert.Equal(7, ReadMbox(single).Count);
            }
        }

        /// <summary>
        /// Parses messages one after another in mbox framing until the stream is used up. An empty
        /// file gives an empty list.
        /// </summary>
        static List<MimeMessage> ReadMbox(string path)
        {
            List<MimeMessage> messages = new List<MimeMessage>();
            using (FileStream stream = File.OpenRead(path))
            {
                MimeParser parser = new MimeParser(stream, MimeFormat.Mbox);
                while (!parser.IsEndOfStream)
                {
                    messages.Add(parser.ParseMessage());
                }
            }
            return messages;
        }

        [Fact]
        public void Eml_OneFilePerItemOfTheTickedFolders()
        {
            using (SaveData form = Open())
            {
                // Unticking Sent Items drops its mails, so no subject containing "sent" appears.
                // The count of 9 matches the other tests' counts: Inbox 3, Projects 2, two
                // contacts and two appointments.
                Node(form, "Sent Items\\").Checked = false;
                string dest = Convert(form, "formatRadioButton5");
                string[] emls = Directory.GetFiles(dest, "*.eml", SearchOption.AllDirectories);
                Assert.Equal(9, emls.Length);
                List<MimeMessage> messages = emls.Select(path => MimeMessage.Load(path)).ToList();
                Assert.DoesNotContain(messages, m => m.Subject.Contains("sent"));
                Assert.Contains(messages, m => m.Attachments.Any() && m.To.Count > 0 && m.Cc.Count > 0);
            }
        }

        [Fact]
        public void Msg_OutlookMessagesAndTheirFieldsAsCsv_EachItemAndAttachmentKept()
        {
            using (SaveData form = Open())
            {
                string dest = Convert(form, "formatRadioButton4");
                string[] msgs = Directory.GetFiles(dest, "*.msg", SearchOption.AllDirectories);
                Assert.Equal(7, msgs.Length);
                // Each .msg file begins with the compound file signature D0 CF 11 E0, and one CSV
                // of fields is written next to each message.
                Assert.All(msgs, path => Assert.Equal(new byte[] { 0xD0, 0xCF, 0x11, 0xE0 }, File.ReadAllBytes(path).Take(4)));
                Assert.Equal(7, Directory.GetFiles(dest, "*.csv", SearchOption.AllDirectories).Length);
            }

            // Two items of one subject, each with an attachment named a.txt: two messages, and each
            // CSV points at its own attachment's data.
            string item = "<item subject=\"Same\"><attachment name=\"a.txt\">{0}</attachment></item>";
            // Both items share a subject and an attachment name, so any name clash between their
            // outputs would show up as one message or as both CSVs pointing at one file.
            using (SaveData form = Open(Ui.StoreOf(string.Format(item, "b25l") + string.Format(item, "dHdv"))))
            {
                string dest = Convert(form, "formatRadioButton4");
                Assert.Equal(2, Directory.GetFiles(dest, "*.msg", SearchOption.AllDirectories).Length);
                // The regex takes the quoted CSV field that ends in "a.txt;" and reads the file at
                // that path. Sorting the CSVs by path ties the first CSV to "one" and the second
                // to "two".
                IEnumerable<string> attachments = Directory.GetFiles(dest, "*.csv", SearchOption.AllDirectories).OrderBy(p => p)
                    .Select(p => File.ReadAllText(System.Text.RegularExpressions.Regex.Match(File.ReadAllText(p), "\"([^\"]*a\\.txt);\"").Groups[1].Value));
                Assert.Equal(new[] { "one", "two" }, attachments);
            }
        }

        [Fact]
        public void Html_OneDocumentPerMail()
        {
            using (SaveData form = Open())
            {
                string dest = Convert(form, "formatRadioButton6");
                string[] pages = Directory.GetFiles(dest, "*.html", SearchOption.AllDirectories);
                Assert.Equal(7, pages.Length);
                Assert.All(pages, path => Assert.Contains("<html", File.ReadAllText(path), StringComparison.OrdinalIgnoreCase));
            }
        }

        [Fact]
        public void Csv_OneFilePerMail_WithItsFields()
        {
            using (SaveData form = Open())
            {
                string dest = Convert(form, "formatRadioButton7");
                string[] files = Directory.GetFiles(dest, "*.csv", SearchOption.AllDirectories);
                Assert.Equal(7, files.Length);
                // Picks the Projects CSV whose name ends in "1.csv". Its first row is a header
                // that starts Subject,From,To, and its data row has at least one quoted field.
                string[] rows = File.ReadAllLines(files.Single(p => p.Contains("Projects") && p.EndsWith("1.csv")));
                Assert.StartsWith("Subject,From,To", rows[0]);
                Assert.Contains("\"", rows[1]);
            }
        }

        [Fact]
        public void Vcf_OneCardPerContact_OrOneCombinedFile()
        {
            using (SaveData form = Open())
            {
                string dest = Convert(form, "formatRadioButton2");
                string[] cards = Directory.GetFiles(dest, "*.vcf", SearchOption.AllDirectories);
                // Without the option, each contact becomes its own card file that starts with
                // BEGIN:VCARD.
                Assert.Equal(2, cards.Length);
                Assert.All(cards, path => Assert.StartsWith("BEGIN:VCARD", File.ReadAllText(path)));

                // With format2OptionCheckBox ticked, no .vcf file appears inside the destination
                // folder. Both cards are instead read from the path made by appending
                // Ui.Hidden(31010) to the destination string. Splitting on BEGIN:VCARD gives one
                // more piece than there are cards: 3 pieces means 2 cards.
                string combined = Convert(form, "formatRadioButton2", () => Ui.Get<CheckBox>(form, "format2OptionCheckBox").Checked = true);
                Assert.Empty(Directory.GetFiles(combined, "*.vcf", SearchOption.AllDirectories));
                string text = File.ReadAllText(combined + Ui.Hidden(31010));
                Assert.Equal(2, text.Split(new[] { "BEGIN:VCARD" }, StringSplitOptions.None).Length - 1);
            }
        }

        [Fact]
        public void Ics_OneEventPerAppointment_OrOneCombinedFile()
        {
            using (SaveData form = Open())
            {
                string dest = Convert(form, "formatRadioButton3");
                string[] events = Directory.GetFiles(dest, "*.ics", SearchOption.AllDirectories);
                Assert.Equal(2, events.Length);
                Assert.All(events, path => Assert.Contains("BEGIN:VEVENT", File.ReadAllText(path)));

                // As with cards, the combined calendar is read from the destination string with
                // Ui.Hidden(31046) appended, and it must hold two VEVENT blocks.
                string combined = Convert(form, "formatRadioButton3", () => Ui.Get<CheckBox>(form, "format3OptionCheckBox").Checked = true);
                string text = File.ReadAllText(combined + Ui.Hidden(31046));
                Assert.Equal(2, text.Split(new[] { "BEGIN:VEVENT" }, StringSplitOptions.None).Length - 1);
            }
        }

        [Fact]
        public void Pst_NewStoreWithTheTickedFoldersAndTheirItems()
        {
            using (SaveData form = Open())
            {
                // The unticked Calendar folder must be absent from the new store, while the other
                // folders keep their item counts. Contacts keeps the IPF.Contact class.
                Node(form, "Calendar\\").Checked = false;
                string dest = Convert(form, "formatRadioButton8");
                using (PersonalStorage pst = PersonalStorage.FromFile(Path.Combine(dest, "sample.pst")))
                {
                    Dictionary<string, FolderInfo> folders = new Dictionary<string, FolderInfo>();
                    Walk(pst.RootFolder, folders);
                    Assert.Equal(3, folders["Inbox"].GetContents().Count);
                    Assert.Equal(2, folders[Path.Combine("Inbox", "Projects")].GetContents().Count);
                    Assert.Equal("IPF.Contact", folders["Contacts"].ContainerClass);
                    Assert.Equal(2, folders["Contacts"].GetContents().Count);
                    Assert.False(folders.ContainsKey("Calendar"));
                    MapiMessage first = pst.ExtractMessage(folders["Sent Items"].GetContents().First());
                    Assert.NotEmpty(first.Subject);
                }

                // A folder added with no class takes its class from its name: mail for the mail folders.
                form.CreatePST(Path.Combine(dest, "bare.pst"), "");
                foreach (string name in new[] { "Inbox", "Junk Email", "Sent Items", "Trash", "Archive" })
                {
                    form.AddFolder(name, "");
                }
                Assert.All(Ui.Get<PersonalStorage>(form, "pstFile").RootFolder.EnumerateFolders(), f => Assert.Equal("IPF.Note", f.ContainerClass));
                form.ReleaseStore();
            }
        }

        /// <summary>
        /// Walks the folders depth first and keys each one by its full path, such as "Inbox" or
        /// "Inbox\\Projects". A repeated path keeps the folder seen last.
        /// </summary>
        static void Walk(FolderInfo folder, Dictionary<string, FolderInfo> folders)
        {
            foreach (FolderInfo child in folder.EnumerateFolders())
            {
                folders[child.RetrieveFullPath()] = child;
                Walk(child, folders);
            }
        }

        [Fact]
        public void Unlicensed_EachFolderStopsAfterTheItemCap()
        {
            // Builds a Unicode store, named big.xml, whose Inbox holds 35 copies of the sample
            // Inbox's first message. The run writes only 31 of them as .eml files.
            string store = Path.Combine(Path.GetDirectoryName(Ui.NewDestination()), "big.xml");
            using (PersonalStorage sample = PersonalStorage.FromFile(Ui.Store))
            using (PersonalStorage big = PersonalStorage.Create(store, FileFormatVersion.Unicode))
            {
                FolderInfo inbox = sample.RootFolder.EnumerateFolders().First(f => f.DisplayName == "Inbox");
                MapiMessage message = sample.ExtractMessage(inbox.GetContents().First());
                FolderInfo folder = big.RootFolder.AddSubFolder("Inbox", "IPF.Note");
                for (int i = 0; i < 35; i++)
                {
                    folder.AddMessage(message);
                }
            }
            using (SaveData form = Open(store))
            {
                string dest = Convert(form, "formatRadioButton5");
                Assert.Equal(31, Directory.GetFiles(dest, "*.eml", SearchOption.AllDirectories).Length);
            }
        }

        [Fact]
        public void Cancel_AsksThenCloses_AndStopsARunningConversion()
        {
            using (SaveData form = Open())
            {
                // Answered No, the close button leaves the form open; answered Yes, it closes the
                // form.
                Ui.CancelAsksThenCloses(form, Ui.Get<Button>(form, "closeButton"));
            }

            using (SaveData form = Open())
            {
                string dest = Ui.NewDestination();
                Ui.Set(form, "gDestinationFolder", dest);
                Ui.Get<RadioButton>(form, "formatRadioButton5").Checked = true;
                // Cancelling at the first progress text, then waiting a second, must leave exactly
                // one .eml file and one folder. This shows the worker does not go on once the form
                // is closed.
                Ui.CancelAtTheFirstItem(form, Ui.Get<LinkLabel>(form, "currentItemLinkLabel"), Ui.Get<Button>(form, "convertButton"), Ui.Get<Button>(form, "closeButton"));
                Assert.Single(Directory.GetFiles(dest, "*.eml", SearchOption.AllDirectories));
                Assert.Single(Directory.GetDirectories(dest));
            }
        }

        [Fact]
        public void Drag_MovesTheWindowWithTheGrabbedPoint()
        {
            using (SaveData form = Open())
            {
                // The client point grabbed at (10,5) should end up under the screen point of
                // client point (30,25). That is the screen point of (30,25) moved back by (10,5).
                Point expected = form.PointToScreen(new Point(30, 25));
                expected.Offset(-10, -5);
                Ui.Call(form, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 10, 5, 0));
                Ui.Call(form, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 30, 25, 0));
                Ui.Call(form, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 30, 25, 0));
                Assert.Equal(expected, form.Location);
                // Once the button is released, a move with no button held does not shift the
                // window.
                Ui.Call(form, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 90, 90, 0));
                Assert.Equal(expected, form.Location);
            }
        }

        [Fact]
        public void GetPstPath_AvoidsAnExistingStore()
        {
            using (SaveData form = Open())
            {
                string dest = Ui.NewDestination();
                Ui.Set(form, "gDestinationFolder", dest);
                // The first path is the destination plus DestinationStoreName and .pst. Once a
                // file exists there, the next call returns another name that still starts with
                // "sample" and ends in ".pst".
                string path = form.getPSTPath("");
                Assert.Equal(dest + "\\sample.pst", path);
                File.WriteAllText(path, "");
                string other = form.getPSTPath("");
                Assert.NotEqual(path, other);
                Assert.StartsWith(dest + "\\sample", other);
                Assert.EndsWith(".pst", other);
            }
        }

        [Theory]
        [InlineData("Outlook", "a.pst", Mailclient.OUTLOOK)]
        [InlineData("Exchange Online", "", Mailclient.Office365)]
        [InlineData("", "box.OST", Mailclient.OST105)]
        [InlineData("", "box.Pst", Mailclient.THUNDERBIRD)]
        [InlineData("Lotus Notes", "", Mailclient.IMAP4)]
        public void GetId_FirstMatchingRuleWins(string type, string mailbox, Mailclient expected)
        {
            // GetId is private and reads only its two arguments, so the form is never shown. The
            // cases check which Mailclient value each type name or mailbox extension gives.
            using (SaveData form = new SaveData())
            {
                Assert.Equal((int)expected, (int)Ui.Call(form, "GetId", type, mailbox));
            }
        }

        [Fact]
        public void ConvertHtmlToText_StripsTagsAndDecodesEntities()
        {
            // Tags are removed, and named entities become plain text: &copy; becomes (c), curly
            // quotes become ", &mdash; becomes -, &times; becomes x and &hellip; becomes three
            // dots. The space from &nbsp; and the space after it come out as one. Entities are
            // decoded after tags are stripped, so an encoded "<b>" stays in the text. A bare "&"
            // and "; " are kept as they are.
            Assert.Equal("Hi (c) \"you\" - 1 x 2...", SaveData.ConvertHtmlToText("<p class=\"a\">Hi&nbsp; &copy; &ldquo;you&rdquo; &mdash; 1 &times; 2&hellip;</p>"));
            Assert.Equal("if a < b and c > d then <b>", SaveData.ConvertHtmlToText("<p>if a &lt; b and c &gt; d then &lt;b&gt;</p>"));
            Assert.Equal("Tom & Jerry; Tea", SaveData.ConvertHtmlToText("Tom & Jerry; Tea&amp;"));
        }
    }
}
