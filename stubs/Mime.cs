// Stand-in for the LumiSoft-style MIME classes (Mime, MimeEntity, AddressList, MailboxAddress and the
// three enums) that SaveData.SaveMail and RightExportItems.CreateMimeFile build a message with. Only the
// members those two call are here. The entity tree is kept as set, and ToFile hands it on to MimeKit,
// which builds and writes the message. An address MimeKit cannot parse never keeps the file from being
// written: it is kept as far as it parses, else its raw text is kept as the name of an empty group.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using MK = MimeKit;

namespace MimeConverter
{
    public enum MediaType_enum { Multipart_mixed, Application_octet_stream, Text_plain, Text_html }

    public enum ContentDisposition_enum { Attachment, Inline }

    public enum ContentTransferEncoding_enum { Base64, QuotedPrintable }

    public class MailboxAddress
    {
        public MailboxAddress(string address) : this(null, address) { }

        public MailboxAddress(string name, string address)
        {
            Name = name;
            Address = address;
        }

        internal string Name { get; }
        internal string Address { get; }

        // The MimeKit addresses this entry stands for; malformed text gives what can be kept.
        internal IEnumerable<MK.InternetAddress> ToMimeKit()
        {
            var name = (Name ?? "").Trim();
            var address = (Address ?? "").Trim();
            var list = new List<MK.InternetAddress>();
            if (address.Length == 0)
            {
                address = name;   // "name:" with nothing after the separator
                name = "";
            }
            if (address.Length == 0)
                return list;
            if (MK.MailboxAddress.TryParse(address, out var one))
            {
                if (name.Length > 0) one.Name = name;
                list.Add(one);
            }
            else if (name.Length == 0 && MK.InternetAddressList.TryParse(address, out var many))
            {
                list.AddRange(many.Mailboxes);
            }
            else
            {
                // No mailbox can be made of it: the text is kept as the name of an empty group,
                // which MimeKit writes and reads back.
                list.Add(new MK.GroupAddress(name.Length > 0 && name != address ? name + " " + address : address));
            }
            return list;
        }
    }

    public class AddressList : List<MailboxAddress>
    {
        internal void CopyTo(MK.InternetAddressList target)
        {
            foreach (var entry in this)
            {
                try
                {
                    target.AddRange(entry.ToMimeKit());
                }
                catch
                {
                }
            }
        }
    }

    public class MimeEntityCollection
    {
        private readonly List<MimeEntity> items = new List<MimeEntity>();

        public MimeEntity Add()
        {
            var entity = new MimeEntity();
            items.Add(entity);
            return entity;
        }

        internal IEnumerable<MimeEntity> Items => items;
    }

    public class MimeEntity
    {
        private byte[] data;
        private bool dateSet;
        private DateTime date;

        public AddressList To { get; set; }
        public AddressList From { get; set; }
        public AddressList Cc { get; set; }
        public AddressList Bcc { get; set; }
        public string Subject { get; set; }
        public MediaType_enum? ContentType { get; set; }
        public ContentDisposition_enum? ContentDisposition { get; set; }
        public ContentTransferEncoding_enum? ContentTransferEncoding { get; set; }
        public string ContentDisposition_FileName { get; set; }
        public MimeEntityCollection ChildEntities { get; } = new MimeEntityCollection();

        public DateTime Date
        {
            get => date;
            set { date = value; dateSet = true; }
        }

        public string DataText
        {
            get => data == null ? null : Encoding.UTF8.GetString(data);
            set => data = value == null ? null : Encoding.UTF8.GetBytes(value);
        }

        public void DataFromFile(string path)
        {
            data = File.ReadAllBytes(path);
        }

        internal void CopyHeadersTo(MK.MimeMessage message)
        {
            From?.CopyTo(message.From);
            To?.CopyTo(message.To);
            Cc?.CopyTo(message.Cc);
            Bcc?.CopyTo(message.Bcc);
            if (dateSet)
            {
                try { message.Date = new DateTimeOffset(date); } catch { }
            }
            if (Subject != null) message.Subject = Subject;
        }

        internal MK.MimeEntity ToMimeKit()
        {
            if (ContentType == MediaType_enum.Multipart_mixed)
            {
                var multipart = new MK.Multipart("mixed");
                foreach (var child in ChildEntities.Items)
                {
                    var part = child.ToMimeKit();
                    if (part != null) multipart.Add(part);
                }
                return multipart;
            }
            if (data == null && ContentType != MediaType_enum.Text_plain && ContentType != MediaType_enum.Text_html)
                return null;   // a part that was added but never filled, or whose file could not be read

            MK.MimePart result;
            if (ContentType == MediaType_enum.Text_plain || ContentType == MediaType_enum.Text_html)
            {
                var text = new MK.TextPart(ContentType == MediaType_enum.Text_html ? "html" : "plain");
                text.SetText("utf-8", DataText ?? "");
                result = text;
            }
            else
            {
                result = new MK.MimePart("application", "octet-stream")
                {
                    Content = new MK.MimeContent(new MemoryStream(data ?? new byte[0]))
                };
            }
            if (ContentDisposition != null)
            {
                result.ContentDisposition = new MK.ContentDisposition(
                    ContentDisposition == ContentDisposition_enum.Attachment ? MK.ContentDisposition.Attachment : MK.ContentDisposition.Inline);
            }
            if (!string.IsNullOrEmpty(ContentDisposition_FileName))
                result.FileName = ContentDisposition_FileName;
            if (ContentTransferEncoding != null)
            {
                result.ContentTransferEncoding = ContentTransferEncoding == ContentTransferEncoding_enum.Base64
                    ? MK.ContentEncoding.Base64 : MK.ContentEncoding.QuotedPrintable;
            }
            return result;
        }
    }

    public class Mime
    {
        public MimeEntity MainEntity { get; } = new MimeEntity();

        public void ToFile(string path)
        {
            var message = new MK.MimeMessage();
            MainEntity.CopyHeadersTo(message);
            message.Body = MainEntity.ToMimeKit() ?? new MK.TextPart("plain") { Text = "" };
            message.WriteTo(path);
        }
    }
}
