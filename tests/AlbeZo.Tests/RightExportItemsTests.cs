using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AlbeZo;
using Aspose.Email.Mapi;
using Aspose.Email.Storage.Pst;
using MimeKit;
using Paravit;
using Xunit;

namespace AlbeZo.Tests
{
    public class RightExportItemsTests
    {
        static List<MapiMessage> Inbox(string store = null)
        {
            using (PersonalStorage pst = PersonalStorage.FromFile(store ?? Ui.Store))
            {
                FolderInfo inbox = pst.RootFolder.EnumerateFolders().First(f => f.DisplayName == "Inbox");
                return inbox.GetContents().Select(info => pst.ExtractMessage(info)).ToList();
            }
        }

        /// <summary>Opens the dialog over an item list, as the start does for a folder.</summary>
        static RightExportItems Open(List<MapiMessage> messages)
        {
            FastObjectListView list = new FastObjectListView();
            list.SetObjects(messages.Select((m, i) => new clsMessageHeader { no = i, subject = m.Subject }).ToList());
            Form items = new Form();
            items.Controls.Add(list);
            items.Show();
            RightExportItems form = new RightExportItems { FolderList = Ui.Folders(Ui.Store), SourceOSTPath = Ui.Store, DestinationStoreName = "sample", pd = new Product { pd_title = "AlbeZo" }, tempPath = Path.GetTempPath(), SoftwareAs = "", tempMessageList = messages, objectListView1 = list, SelectedFolder = "Inbox", folderClass = "IPF.Note" };
            form.FormClosed += (s, e) => items.Dispose();
            form.Show(items);
            Application.DoEvents();
            return form;
        }

        /// <summary>Picks a format radio, sets the destination as Browse does, clicks Export and waits for the end of the run.</summary>
        static string Export(RightExportItems form, string radio)
        {
            string dest = Ui.NewDestination();
            Ui.Set(form, "destinationPath", dest);
            Ui.Get<RadioButton>(form, radio).Checked = true;
            Label status = Ui.Get<Label>(form, "lblStatus");
            Ui.Answer(() => Ui.Get<Button>(form, "btnExport").PerformClick(), boxes => boxes >= 2 && status.Text == Ui.Hidden(2146));
            Assert.True(Ui.Get<Button>(form, "btnExport").Enabled);
            return dest;
        }

        [Fact]
        public void Items_AllByDefault_OrTheSelectedRows_OrTheTickedRows()
        {
            using (RightExportItems form = Open(Inbox()))
            {
                Assert.Equal(new[] { 0, 1, 2 }, form.ExportItemIndex);
                form.objectListView1.Items[1].Selected = true;
                Ui.Get<RadioButton>(form, "rbSelectedItems").Checked = true;
                Assert.Equal(new[] { 1 }, form.ExportItemIndex);
                form.objectListView1.Items[0].Checked = true;
                form.objectListView1.Items[2].Checked = true;
                Ui.Get<RadioButton>(form, "rbCheckedItems").Checked = true;
                Assert.Equal(new[] { 0, 2 }, form.ExportItemIndex);
                Ui.Get<RadioButton>(form, "rbAllItems").Checked = true;
                Assert.Equal(new[] { 0, 1, 2 }, form.ExportItemIndex);

                string dest = Export(form, "rbEml");
                Assert.Equal(3, Ui.Files(dest, "*" + Ui.Hidden(2048)).Length);
            }
        }

        [Fact]
        public void Export_WithoutDestination_OrWhereNoFolderCanBeMade_SaysSo()
        {
            using (RightExportItems form = Open(Inbox()))
            {
                Button export = Ui.Get<Button>(form, "btnExport");
                int boxes = Ui.Answer(() => export.PerformClick(), n => n >= 1);
                Application.DoEvents();
                Assert.Equal(1, boxes);
                Assert.True(export.Enabled);
                Assert.Empty(Ui.Get<Label>(form, "lblStatus").Text);

                // The notice, then the error: the button comes back and the run is not said to be done.
                Ui.Set(form, "destinationPath", Ui.Unwritable());
                Ui.Get<RadioButton>(form, "rbEml").Checked = true;
                Assert.Equal(2, Ui.Answer(() => export.PerformClick(), n => n >= 2 && export.Enabled));
                Assert.False(Ui.Get<Panel>(form, "pnlProgress").Visible);
                Assert.Empty(Ui.Get<Label>(form, "lblStatus").Text);
            }
        }

        [Fact]
        public void Text_OneCombinedFileWithEachItemBetweenSeparators()
        {
            List<MapiMessage> messages = Inbox();
            using (RightExportItems form = Open(messages))
            {
                string dest = Export(form, "rbText");
                string text = File.ReadAllText(Ui.Files(dest, "*" + Ui.Hidden(2066)).Single());
                Assert.Equal(3, text.Split(new[] { Ui.Hidden(2080) }, StringSplitOptions.None).Length - 1);
                Assert.All(messages, m => Assert.Contains("Subject: " + m.Subject, text));
                Assert.Empty(Ui.Files(dest, "*" + Ui.Hidden(2048)));
            }
        }

        [Fact]
        public void Eml_OneMimeFilePerItem_KeepingAnRtfBodyAndAttachmentsOfOneName()
        {
            List<MapiMessage> messages = Inbox();
            using (RightExportItems form = Open(messages))
            {
                string dest = Export(form, "rbEml");
                List<MimeMessage> mails = Ui.Files(dest, "*" + Ui.Hidden(2048)).Select(path => MimeMessage.Load(path)).ToList();
                Assert.Equal(messages.Select(m => m.Subject).OrderBy(s => s), mails.Select(m => m.Subject).OrderBy(s => s));
                Assert.All(mails, m => Assert.Equal(messages.First(x => x.Subject == m.Subject).DeliveryTime.ToString(), m.Date.LocalDateTime.ToString()));
                Assert.Contains(mails, m => m.HtmlBody != null);
                Assert.Contains(mails, m => m.TextBody != null && m.Attachments.Any());
            }

            string store = Ui.StoreOf("<item subject=\"Plan\"><body type=\"Rtf\">{\\rtf1 Plan for Q2}</body><attachment name=\"a.txt\">b25l</attachment><attachment name=\"a.txt\">dHdv</attachment></item>");
            using (RightExportItems form = Open(Inbox(store)))
            {
                MimeMessage mail = MimeMessage.Load(Ui.Files(Export(form, "rbEml"), "*" + Ui.Hidden(2048)).Single());
                Assert.Equal("Plan for Q2", mail.TextBody.Trim());
                Assert.Equal(new[] { "one", "two" }, mail.Attachments.Cast<MimePart>().Select(a => new StreamReader(a.Content.Open()).ReadToEnd()));
            }
        }

        [Fact]
        public void Msg_OneOutlookMessagePerItem()
        {
            using (RightExportItems form = Open(Inbox()))
            {
                string[] msgs = Ui.Files(Export(form, "rbMbox"), "*" + Ui.Hidden(1848));
                Assert.Equal(3, msgs.Length);
                Assert.All(msgs, path => Assert.Equal(new byte[] { 0xD0, 0xCF, 0x11, 0xE0 }, File.ReadAllBytes(path).Take(4)));
            }
        }

        [Fact]
        public void Emlx_OneFilePerItemWithItsByteCount()
        {
            using (RightExportItems form = Open(Inbox()))
            {
                string[] files = Ui.Files(Export(form, "rbEmlx"), "*" + Ui.Hidden(2118));
                Assert.Equal(3, files.Length);
                Assert.All(files, path => Assert.True(int.Parse(File.ReadLines(path).First().Trim()) > 0));
            }
        }

        [Fact]
        public void Html_OneDocumentPerItem()
        {
            List<MapiMessage> messages = Inbox();
            using (RightExportItems form = Open(messages))
            {
                string[] pages = Ui.Files(Export(form, "rbHtml"), "*" + Ui.Hidden(2132));
                Assert.Equal(3, pages.Length);
                Assert.All(messages, m => Assert.Contains(pages, path => File.ReadAllText(path).Contains(System.Net.WebUtility.HtmlEncode(m.Subject))));
            }
        }

        [Fact]
        public void Pst_ItemsAddedToTheSameFolderOfANewStore()
        {
            using (RightExportItems form = Open(Inbox()))
            {
                string dest = Export(form, "rbPst");
                using (PersonalStorage pst = PersonalStorage.FromFile(dest + Ui.Hidden(1800) + "sample" + Ui.Hidden(3954)))
                {
                    FolderInfo inbox = pst.RootFolder.EnumerateFolders().Single(f => f.DisplayName == "Inbox");
                    Assert.Equal("IPF.Note", inbox.ContainerClass);
                    Assert.Equal(3, inbox.GetContents().Count);
                }
            }
        }

        [Fact]
        public void Unlicensed_StopsAfterTheItemCap()
        {
            MapiMessage message = Inbox()[0];
            using (RightExportItems form = Open(Enumerable.Repeat(message, 35).ToList()))
            {
                Assert.Equal(30, Ui.Files(Export(form, "rbEml"), "*" + Ui.Hidden(2048)).Length);
            }
        }

        [Fact]
        public void Cancel_AsksThenCloses_AndStopsARunningExport()
        {
            using (RightExportItems form = Open(Inbox()))
            {
                Ui.CancelAsksThenCloses(form, Ui.Get<Button>(form, "btnCancel"));
            }

            using (RightExportItems form = Open(Enumerable.Repeat(Inbox()[0], 20).ToList()))
            {
                string dest = Ui.NewDestination();
                Ui.Set(form, "destinationPath", dest);
                Ui.Get<RadioButton>(form, "rbEml").Checked = true;
                Ui.CancelAtTheFirstItem(form, Ui.Get<Label>(form, "lblStatus"), Ui.Get<Button>(form, "btnExport"), Ui.Get<Button>(form, "btnCancel"));
                Assert.Single(Ui.Files(dest, "*" + Ui.Hidden(2048)));
            }
        }

        [Fact]
        public void GetPstPath_AvoidsAnExistingStore()
        {
            using (RightExportItems form = Open(Inbox()))
            {
                string dest = Ui.NewDestination();
                Ui.Set(form, "destinationPath", dest);
                string path = form.getPSTPath("");
                Assert.Equal(dest + Ui.Hidden(1800) + "sample" + Ui.Hidden(3954), path);
                File.WriteAllText(path, "");
                string other = form.getPSTPath("");
                Assert.NotEqual(path, other);
                Assert.StartsWith(dest + Ui.Hidden(1800) + "sample", other);
            }
        }

        [Fact]
        public void CleanFolderName_ReplacesOneMarkAndDropsAnother()
        {
            using (RightExportItems form = new RightExportItems())
            {
                string name = "a" + Ui.Hidden(1806) + "b" + Ui.Hidden(2060) + "c";
                Assert.Equal("a" + Ui.Hidden(1818) + "bc", Ui.Call(form, "CleanFolderName", name));
            }
        }

        [Fact]
        public void CreateMimeFile_AttachesEachFile_AndBuildsTheBodyOfItsType()
        {
            using (RightExportItems form = new RightExportItems())
            {
                string dest = Ui.NewDestination();
                string first = Path.Combine(dest, "a.txt"), second = Path.Combine(dest, "b.bin");
                File.WriteAllText(first, "one");
                File.WriteAllBytes(second, new byte[] { 1, 2, 3 });
                string attachments = first + Ui.Hidden(2034) + second + Ui.Hidden(2034);
                MimeMessage Write(string bodyType, string files)
                {
                    string path = Path.Combine(dest, bodyType + ".eml");
                    Ui.Call(form, "CreateMimeFile", path, "", "<p>hi</p>", bodyType, files, "Ann" + Ui.Hidden(1812) + "ann@example.com", "bob@example.com", "", "", "1/2/2026 10:00:00 AM", "Hello");
                    return MimeMessage.Load(path);
                }

                MimeMessage html = Write(Ui.Hidden(1982), attachments);
                Assert.Equal(new[] { "a.txt", "b.bin" }, html.Attachments.Select(a => a.ContentDisposition.FileName));
                Assert.Equal("<p>hi</p>", html.HtmlBody.Trim());
                Assert.Equal("Hello", html.Subject);
                Assert.Equal("bob@example.com", html.To.Mailboxes.Single().Address);
                Assert.Equal("text/plain", Write(Ui.Hidden(1994), "").BodyParts.Single().ContentType.MimeType);
                Assert.Empty(Write(Ui.Hidden(2024), "").BodyParts);
            }
        }
    }
}
