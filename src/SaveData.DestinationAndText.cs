/*
 * Lets the user choose an output folder, builds an output file path from it, cancels the running
 * export, maps a source mailbox type to a Mailclient id, and turns HTML bodies into plain text.
 * ExportPSTButton_Click stores the chosen folder in gDestinationFolder, and getPSTPath reads it, so the
 * folder must be picked before a path is built. btnCancl_Click and SaveData_FormClosing both act
 * on the shared mboxConverter thread and clear objRef. ConvertHtmlToText and
 * RemoveSpecialCharacters are pure string passes that need no form state.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Threading;
using System.IO;
using Microsoft.Win32;
using System.Runtime.CompilerServices;

namespace AlbeZo
{
    public partial class SaveData : Form
    {
        /// <summary>
        /// Runs ordered regex passes over the text. "&amp;lt" and "&amp;gt" are decoded only after
        /// the tag pass, so "a &amp;lt; b" stays "a &lt; b" instead of being stripped as a tag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ConvertHtmlToText(string source)
        {
            string result = source;
            result = result.Replace("&nbsp;", string.Empty);
            result = Regex.Replace(result, @"&rdquo;|&ldquo;|&rdquo", "\"");
            result = Regex.Replace(result, @"(&lsquo;|&rsquo;)", "'", RegexOptions.IgnoreCase);
            result = Regex.Replace(result, @"&mdash;", "-", RegexOptions.IgnoreCase);
            // The optional semicolon drops "&nbsp" with or without its terminator, in any letter
            // case.
            result = Regex.Replace(result, @"&nbsp;?", string.Empty, RegexOptions.IgnoreCase);
            result = Regex.Replace(result, @"&bull;", " * ", RegexOptions.IgnoreCase);
            result = Regex.Replace(result, @"&lsaquo;", "<", RegexOptions.IgnoreCase);
            result = Regex.Replace(result, @"&shy;", string.Empty, RegexOptions.IgnoreCase);
            result = Regex.Replace(result, @"&rsaquo;", ">", RegexOptions.IgnoreCase);
            result = Regex.Replace(result, @"&trade;", "(tm)", RegexOptions.IgnoreCase);
            result = Regex.Replace(result, @"&zwnj;", string.Empty, RegexOptions.IgnoreCase);
            result = Regex.Replace(result, @"&frasl;", "/", RegexOptions.IgnoreCase);
            result = Regex.Replace(result, @"&copy;?", "(c)", RegexOptions.IgnoreCase);
            result = Regex.Replace(result, @"&reg;?", "(r)", RegexOptions.IgnoreCase);
            result = Regex.Replace(result, @"&ensp;", " ", RegexOptions.IgnoreCase);
            result = Regex.Replace(result, @"&rdquo;", "\"", RegexOptions.IgnoreCase);
            result = Regex.Replace(result, @"&ldquo;", "\"", RegexOptions.IgnoreCase);
            result = Regex.Replace(result, @"&rdquo", "\"", RegexOptions.IgnoreCase);
            result = Regex.Replace(result, @"&ldquo", "\"", RegexOptions.IgnoreCase);
            result = Regex.Replace(result, @"&hellip;", "...", RegexOptions.IgnoreCase);
            result = Regex.Replace(result, @"&colon;", ":", RegexOptions.IgnoreCase);
            result = Regex.Replace(result, "\"", "\"", RegexOptions.IgnoreCase);
            result = Regex.Replace(result, "\"", "\"", RegexOptions.IgnoreCase);
            result = Regex.Replace(result, @"&ndash;", "-", RegexOptions.IgnoreCase);
            result = Regex.Replace(result, @"&times;", "x", RegexOptions.IgnoreCase);
            result = Regex.Replace(result, @"<attachment.*</attachment>", " ", RegexOptions.IgnoreCase);
            // The lazy match ends each tag at its first ">" and also matches across newlines, so a
            // multi-line tag is removed whole.
            result = Regex.Replace(result, @"<(.|\n)*?>", string.Empty, RegexOptions.IgnoreCase);
            // Escaped brackets are decoded once the tags are gone, with or without their semicolon.
            result = Regex.Replace(result, @"&lt;", "<", RegexOptions.IgnoreCase);
            result = Regex.Replace(result, @"&gt;", ">", RegexOptions.IgnoreCase);
            result = result.Replace("&lt", "<").Replace("&gt", ">");
            result = Regex.Replace(result, @"&laquo;", "<<", RegexOptions.IgnoreCase);
            result = Regex.Replace(result, @"&raquo;", ">>", RegexOptions.IgnoreCase);
            result = Regex.Replace(result, @"&#9;", "\t", RegexOptions.IgnoreCase);
            result = Regex.Replace(result, @"&thinsp;", " ", RegexOptions.IgnoreCase);
            result = Regex.Replace(result, @"&Tab;", "\t", RegexOptions.IgnoreCase);
            // Removes any remaining entity whose name is 2 to 6 letters or digits long, so "&amp;"
            // becomes empty, after every named entity above has had its turn.
            result = Regex.Replace(result, @"&([a-z0-9#]{2,6});", string.Empty, RegexOptions.IgnoreCase);
            string strSpecialCHars1 = @"IEÿþÿ";
            string strSpecailCHrars2 = "€‚ƒ„†‡ˆ‰Š‹ŒŽ‘’“”•–—˜™š›œžŸ ¡¢£¤¥¦§¨©ª«¬ ®¯°±²³´µ¶·¸¹º»¼½¾¿ÀÁÂÃÄÅÆÇÈÉÊËÌÍÎÏ‹ÑÒÓÔÕÖ×ØÙÚÛÜÝÞßàáâãäåæçèéêëìíîïðñòóôõö÷øùúûüýþÿ";
            // Each pass replaces whole occurrences of the two marker strings with one space, then
            // lengthens both markers so the next pass matches a longer run. The bound rereads
            // result.Length, which shrinks as replacements happen.
            int i = 0;
            for (i = 0; i < result.Length; i++)
            {
                result = result.Replace(strSpecialCHars1, " ");
                result = result.Replace(strSpecailCHrars2, " ");
                strSpecialCHars1 = strSpecialCHars1 + @"ÿþÿ"; // increment this...
                strSpecailCHrars2 = strSpecailCHrars2 + "€";
            }
            return result;
        }
        /// <summary>
        /// Letters of either case, digits and spaces are kept: "Ab-1" gives "Ab1". The lookbehind
        /// tests the input, so in "it's" both the quote and the "s" go, giving "it".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string RemoveSpecialCharacters(string str)
        {
            return Regex.Replace(str, "(?:[^a-zA-Z0-9 ]|(?<=['\"])s)", string.Empty, RegexOptions.Compiled);
        }
        /// <summary>
        /// Input that is not valid Base64 throws FormatException. The decoded bytes are read as
        /// UTF-8.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string Base64Decode(string base64EncodedData)
        {
            var base64EncodedBytes = System.Convert.FromBase64String(base64EncodedData);
            return System.Text.Encoding.UTF8.GetString(base64EncodedBytes);
        }
        /// <summary>
        /// Null returns a fixed fallback address. Otherwise the value must be an object array: its
        /// first element's text is returned, an empty array throws IndexOutOfRangeException, and
        /// any other type throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static string GetEmails(object emails)
        {
            if (emails == null)
            {
                return "tech@mailtool.example";
            }
            else
            {
                Type emailsType = emails.GetType();
                return ((object[])emails)[0].ToString();
            }
        }
        /// <summary>
        /// Depth-first, pre-order search: a node is tested before its children, and the first match
        /// wins. FullPath joins node texts with the tree's PathSeparator, and the comparison is
        /// exact and case-sensitive. Returns null when nothing matches or the collection is empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TreeNode GetNodeFromPath(TreeNodeCollection nodes, string path)
        {
            TreeNode returnNode = null;
            foreach (TreeNode node in nodes)
            {
                if (node.FullPath == path)
                    return node;
                if (node.Nodes.Count > 0)
                    returnNode = GetNodeFromPath(node.Nodes, path);

                if (returnNode != null)
                    return returnNode;
            }
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExportPSTButton_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog fb = new FolderBrowserDialog();
            DialogResult fbd = fb.ShowDialog();
            // Any result other than OK leaves the previously chosen folder in place.
            if (fbd == DialogResult.OK)
            {
                gDestinationFolder = fb.SelectedPath;
                outputPathTextBox.Text = gDestinationFolder;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string getPSTPath(string SelectedFolder)
        {

            // The name is DestinationStoreName plus ".pst" in the chosen folder.
            string Filepath = gDestinationFolder + "\\" + DestinationStoreName + ".pst";
            if (File.Exists(Filepath))
            {
                // The stamp uses the current culture's format, with slashes, backslashes, colons
                // and spaces stripped, so "12:30:45 PM" contributes "123045PM". This keeps the new
                // name apart from the existing file.
                string timestamp = DateTime.Now.ToString();
                timestamp = timestamp.Replace("/", "");
                timestamp = timestamp.Replace("\\", "");
                timestamp = timestamp.Replace(":", "");
                timestamp = timestamp.Replace(" ", "");
                Filepath = gDestinationFolder + "\\" + DestinationStoreName + timestamp + ".pst";
                return Filepath;
            }
            return Filepath;

        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnCancl_Click(object sender, EventArgs e)
        {
            // Nothing changes unless the user answers Yes.
            DialogResult result1 = MessageBox.Show(" Do you want to cancel the Process? ", pd.pd_title, MessageBoxButtons.YesNo);
            if (result1 == DialogResult.Yes)
            {
                // The flag is set before the thread is touched; LoadData stops at the next item.
                gCounter = 1;
                try
                {
                    // This matches only when the state is exactly Running. Any exception is
                    // swallowed, and the form closes either way.
                    if (mboxConverter.ThreadState == ThreadState.Running && mboxConverter != null)
                    {
                        mboxConverter.Abort();
                        objRef = null;
                    }
                }
                catch { }
                // Closing raises SaveData_FormClosing, which repeats the stop check.
                this.Close();
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveData_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close, including the one started by cancel, and stops a running
            // conversion. The empty catch discards any exception from the check or from Abort, so
            // closing always goes ahead.
            gCounter = 1;
            try
            {
                if (mboxConverter.ThreadState == ThreadState.Running && mboxConverter != null)
                {
                    mboxConverter.Abort();
                    objRef = null;
                }
            }
            catch { }
        }
        /// <summary>
        /// The first matching branch wins, so order matters: a type of "Outlook" returns OUTLOOK
        /// even when Mailboxwithdomain contains ".pst". Type comparisons are exact and
        /// case-sensitive. The extension checks cover only all-lowercase or all-uppercase forms, so
        /// ".Pst" is not matched. Any unmatched input falls through to THUNDERBIRD.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int GetId(string SourceMailboxType, string Mailboxwithdomain)
        {
            int id = 0;
            // The first case compares against this form's ProductName, not a fixed literal.
            if (SourceMailboxType == this.ProductName)
            {
                id = (int)Mailclient.MSExchange; //for Exchange
            }
            else if (SourceMailboxType == "Exchange Online" || SourceMailboxType == "Office 365E")
            {
                id = (int)Mailclient.Office365; //for Office365
            }
            else if (SourceMailboxType == "MBOX File" || SourceMailboxType == "MBOX Files")
            {
                id = (int)Mailclient.THUNDERBIRD;
            }
            else if (SourceMailboxType == "IMAP4")
            {
                id = (int)Mailclient.IMAP4; //for IMAP4
            }
            else if (SourceMailboxType == "Outlook")
            {
                id = (int)Mailclient.OUTLOOK;
            }
            else if (SourceMailboxType == "POP3")
            {
                id = (int)Mailclient.POP3; //for POP3
            }
            else if (SourceMailboxType == "Yahoo Mail")
            {
                id = (int)Mailclient.THUNDERBIRD;
            }
            else if (SourceMailboxType == "Gmail")
            {
                id = (int)Mailclient.gmail;
            }
            else if (SourceMailboxType == "Outlook OST File" || Mailboxwithdomain.Contains(".ost") || Mailboxwithdomain.Contains(".OST"))
            {
                id = (int)Mailclient.OST105; // for OST File
            }
            else if (SourceMailboxType == "Outlook PST File" || Mailboxwithdomain.Contains(".pst") || Mailboxwithdomain.Contains(".PST"))
            {
                id = (int)Mailclient.PST; //for PST File
            }
            else if (SourceMailboxType == "EML Files" || Mailboxwithdomain.Contains(".eml") || Mailboxwithdomain.Contains(".EML"))
            {
                id = (int)Mailclient.EML; //for EML File
            }
            else if (SourceMailboxType == "MSG Files" || Mailboxwithdomain.Contains(".msg") || Mailboxwithdomain.Contains(".MSG"))
            {
                id = (int)Mailclient.MSG; //for MSG File
            }
            else if (SourceMailboxType == "NTF File")
            {
                id = (int)Mailclient.THUNDERBIRD;//for NTF File
            }
            else if (SourceMailboxType == "NSF File" || SourceMailboxType == "HCL Notes NSF File" || SourceMailboxType == "Lotus Notes" || Mailboxwithdomain.Contains(".nsf") || Mailboxwithdomain.Contains(".NSF"))
            {
                id = (int)Mailclient.IMAP4; //for nsf File
            }
            else if (SourceMailboxType == "Thunderbird")
            {
                id = (int)Mailclient.THUNDERBIRD;
            }
            else if (SourceMailboxType == "Windows Live Mail")
            {
                id = (int)Mailclient.THUNDERBIRD;
            }
            else if (SourceMailboxType == "HCL Notes")
            {
                id = (int)Mailclient.THUNDERBIRD;
            }
            else
            {
                id = (int)Mailclient.THUNDERBIRD;
            }
            return id;
        }
    }
}
