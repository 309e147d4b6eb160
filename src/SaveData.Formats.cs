/*
 * The members the joined SaveData form still lacked: the chosen format (PstConversionType) that
 * LoadData branches on, the source store, the MBOX and report writers, the handlers the designer
 * wires, which hand on to the older handlers of the same controls, the tree's image index for a
 * folder, and the CSV and folder-name helpers of the export branches.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Aspose.Email.Storage.Pst;

namespace AlbeZo
{
    public partial class SaveData : Form
    {
        /// <summary>
        /// The format LoadData converts to; radio 1, checked at start, is MBOX.
        /// </summary>
        string PstConversionType = "MBOX";
        PersonalStorage pst;
        StreamWriter f1;
        StreamWriter reportWriter;
        string outputFileName;
        string outputExtension;
        string csvExtension;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetConversionType(RadioButton radio, string type)
        {
            // CheckedChanged also fires on the radio that is being unchecked; only the checked one
            // chooses the format.
            if (radio.Checked)
            {
                PstConversionType = type;
            }
        }

        private void formatRadioButton1_CheckedChanged(object sender, EventArgs e)
        {
            raaMBOX_CheckedChanged(sender, e);
            SetConversionType(formatRadioButton1, "MBOX");
        }

        private void formatRadioButton2_CheckedChanged(object sender, EventArgs e)
        {
            radioButtonE2K_CheckedChanged(sender, e);
            SetConversionType(formatRadioButton2, "VCF");
        }

        private void formatRadioButton3_CheckedChanged(object sender, EventArgs e)
        {
            radioButtonPST_CheckedChanged(sender, e);
            SetConversionType(formatRadioButton3, "ICS");
        }

        private void formatRadioButton4_CheckedChanged(object sender, EventArgs e)
        {
            SetConversionType(formatRadioButton4, "MSG");
        }

        private void formatRadioButton5_CheckedChanged(object sender, EventArgs e)
        {
            raEml_CheckedChanged(sender, e);
            SetConversionType(formatRadioButton5, "EML");
        }

        private void formatRadioButton6_CheckedChanged(object sender, EventArgs e)
        {
            SetConversionType(formatRadioButton6, "HTML");
        }

        private void formatRadioButton7_CheckedChanged(object sender, EventArgs e)
        {
            raCSV_CheckedChanged(sender, e);
            SetConversionType(formatRadioButton7, "CSV");
        }

        private void formatRadioButton8_CheckedChanged(object sender, EventArgs e)
        {
            raPST_CheckedChanged(sender, e);
            SetConversionType(formatRadioButton8, "PST");
        }

        private void browseButton_Click(object sender, EventArgs e)
        {
            ExportPSTButton_Click(sender, e);
        }

        private void convertButton_Click(object sender, EventArgs e)
        {
            bnConv_Click(sender, e);
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            btnCancl_Click(sender, e);
        }

        private void folderTreeView_AfterCheck(object sender, TreeViewEventArgs e)
        {
            treeView1_AfterCheck(sender, e);
        }

        private void SaveData_Load(object sender, EventArgs e)
        {
            BtnSave_Click(sender, e);
        }

        private void formatGroupBox_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The image of a folder's node: the well-known mail folders by name (1 to 6), then contact,
        /// calendar and other item folders by container class (7 to 9), any other folder 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int GetFolderStatus(string name, string containerClass)
        {
            int index = Array.IndexOf(new string[] { "", "Inbox", "Sent Items", "Deleted Items", "Drafts", "Outbox", "Junk Email" }, name);
            if (index > 0)
            {
                return index;
            }
            string folderClass = (containerClass ?? "").ToLower();
            if (folderClass.Contains("contact"))
            {
                return 7;
            }
            if (folderClass.Contains("appointment"))
            {
                return 8;
            }
            return folderClass.StartsWith("ipf.note") || folderClass == "" ? 0 : 9;
        }

        /// <summary>
        /// Turns a folder's full path into one folder name: separators and characters a file name
        /// can't hold become '_'.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string MakeSafeFolderName(string name)
        {
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                name = name.Replace(c, '_');
            }
            return name.Replace('\\', '_');
        }

        /// <summary>
        /// Writes one item's fields as a CSV file: a header row and one row of quoted values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveInCSV(string path, string headers, string body, string bodyType, string attachments, string from, string to, string cc, string bcc, string date, string subject)
        {
            string[] values = { subject, from, to, cc, bcc, date, bodyType, body, attachments, headers };
            using (StreamWriter writer = new StreamWriter(path, false, Encoding.UTF8))
            {
                writer.WriteLine("Subject,From,To,CC,BCC,Date,BodyType,Body,Attachments,Headers");
                writer.WriteLine(string.Join(",", Array.ConvertAll(values, v => "\"" + (v ?? "").Replace("\"", "\"\"") + "\"")));
            }
        }
    }
}
