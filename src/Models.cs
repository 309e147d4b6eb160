using Aspose.Email.Storage.Pst;

namespace AlbeZo
{
    /// <summary>
    /// The product a dialog works for; its title is the caption of the dialogs' message boxes.
    /// </summary>
    public class Product
    {
        public string pd_title;
    }

    /// <summary>
    /// One folder of the source store: its tree path (the store path and the folder's display names,
    /// joined by '\') and the folder itself.
    /// </summary>
    public class clsFolderList
    {
        public string FullPath;
        public FolderInfo folderInfo;
    }

    /// <summary>
    /// One row of the item list: its position in the folder's message list, and its subject.
    /// </summary>
    public class clsMessageHeader
    {
        public int no;
        public string subject;
    }

    /// <summary>
    /// The item kinds BuildTreeView builds a tree for.
    /// </summary>
    public static class FolderType
    {
        public const string Outlook_MailFileExtension = "Mail";
        public const string Outlook_CalendarFileExtension = "Calendar";
        public const string Outlook_JournalFileExtension = "Journal";
    }

    /// <summary>
    /// The mail sources GetId tells apart.
    /// </summary>
    public enum Mailclient
    {
        MSExchange,
        Office365,
        THUNDERBIRD,
        IMAP4,
        OUTLOOK,
        POP3,
        gmail,
        OST105,
        PST,
        EML,
        MSG
    }
}
