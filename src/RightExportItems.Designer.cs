namespace AlbeZo
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using Aspose.Email;
    using Aspose.Email.Mapi;
    using Aspose.Email.Storage.Pst;
    using MRG.Controls.UI;
    using ListView = System.Windows.Forms.ListView;
    using SaveOptions = Aspose.Email.SaveOptions;
    using View = System.Windows.Forms.View;

    public partial class RightExportItems : Form
    {
        private IContainer components;
        private RadioButton rbPst;
        private RadioButton rbEml;
        private RadioButton rbMbox;
        private TextBox txtDestination;
        private GroupBox grpFormat;
        private GroupBox grpDestination;
        private LinkLabel lnkDestination;
        private Button btnBrowse;
        private Button btnCancel;
        private Button btnExport;
        private LinkLabel lnkProgress;
        private ProgressBar progressBar;
        private Label lblStatus;
        private FolderBrowserDialog folderBrowserDialog;
        private LinkLabel lnkInfo;
        private LinkLabel lnkFormat;
        private RadioButton rbHtml;
        private RadioButton rbText;
        private RadioButton rbEmlx;
        private GroupBox grpItems;
        private RadioButton rbAllItems;
        private RadioButton rbSelectedItems;
        private RadioButton rbCheckedItems;
        private Panel pnlProgress;
        private LoadingCircle loadingCircle;
        private Label lblWorking;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(RightExportItems));
            this.rbPst = new RadioButton();
            this.rbEml = new RadioButton();
            this.rbMbox = new RadioButton();
            this.txtDestination = new TextBox();
            this.grpFormat = new GroupBox();
            this.rbHtml = new RadioButton();
            this.rbText = new RadioButton();
            this.rbEmlx = new RadioButton();
            this.grpDestination = new GroupBox();
            this.btnBrowse = new Button();
            this.lnkDestination = new LinkLabel();
            this.lnkProgress = new LinkLabel();
            this.progressBar = new ProgressBar();
            this.lblStatus = new Label();
            this.folderBrowserDialog = new FolderBrowserDialog();
            this.lnkInfo = new LinkLabel();
            this.lnkFormat = new LinkLabel();
            this.btnCancel = new Button();
            this.btnExport = new Button();
            this.grpItems = new GroupBox();
            this.rbCheckedItems = new RadioButton();
            this.rbAllItems = new RadioButton();
            this.rbSelectedItems = new RadioButton();
            this.pnlProgress = new Panel();
            this.loadingCircle = new LoadingCircle();
            this.lblWorking = new Label();
            this.grpFormat.SuspendLayout();
            this.grpDestination.SuspendLayout();
            this.grpItems.SuspendLayout();
            this.pnlProgress.SuspendLayout();
            this.SuspendLayout();

            this.rbPst.AutoSize = true;
            this.rbPst.Location = new System.Drawing.Point(340, 57);
            this.rbPst.Name = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(0);
            this.rbPst.Size = new System.Drawing.Size(86, 17);
            this.rbPst.TabIndex = 0;
            this.rbPst.Text = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(28);
            this.rbPst.UseVisualStyleBackColor = true;
            this.rbPst.Visible = false;
            this.rbPst.CheckedChanged += new EventHandler(this.rbPst_CheckedChanged);

            this.rbEml.AutoSize = true;
            this.rbEml.Location = new System.Drawing.Point(339, 25);
            this.rbEml.Name = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(54);
            this.rbEml.Size = new System.Drawing.Size(87, 17);
            this.rbEml.TabIndex = 2;
            this.rbEml.Text = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(82);
            this.rbEml.UseVisualStyleBackColor = true;
            this.rbEml.CheckedChanged += new EventHandler(this.rbEml_CheckedChanged);

            this.rbMbox.AutoSize = true;
            this.rbMbox.Location = new System.Drawing.Point(188, 25);
            this.rbMbox.Name = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(108);
            this.rbMbox.Size = new System.Drawing.Size(89, 17);
            this.rbMbox.TabIndex = 3;
            this.rbMbox.Text = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(136);
            this.rbMbox.UseVisualStyleBackColor = true;
            this.rbMbox.CheckedChanged += new EventHandler(this.rbMbox_CheckedChanged);

            this.txtDestination.Enabled = false;
            this.txtDestination.Location = new System.Drawing.Point(10, 14);
            this.txtDestination.Multiline = true;
            this.txtDestination.Name = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(162);
            this.txtDestination.Size = new System.Drawing.Size(373, 27);
            this.txtDestination.TabIndex = 5;

            this.grpFormat.Controls.Add(this.rbHtml);
            this.grpFormat.Controls.Add(this.rbText);
            this.grpFormat.Controls.Add(this.rbEmlx);
            this.grpFormat.Controls.Add(this.rbPst);
            this.grpFormat.Controls.Add(this.rbEml);
            this.grpFormat.Controls.Add(this.rbMbox);
            this.grpFormat.Location = new System.Drawing.Point(3, 149);
            this.grpFormat.Name = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(182);
            this.grpFormat.Size = new System.Drawing.Size(470, 84);
            this.grpFormat.TabIndex = 7;
            this.grpFormat.TabStop = false;

            this.rbHtml.AutoSize = true;
            this.rbHtml.Location = new System.Drawing.Point(188, 61);
            this.rbHtml.Name = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(204);
            this.rbHtml.Size = new System.Drawing.Size(95, 17);
            this.rbHtml.TabIndex = 6;
            this.rbHtml.Text = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(232);
            this.rbHtml.UseVisualStyleBackColor = true;
            this.rbHtml.CheckedChanged += new EventHandler(this.rbHtml_CheckedChanged);

            this.rbText.AutoSize = true;
            this.rbText.Checked = true;
            this.rbText.Location = new System.Drawing.Point(15, 25);
            this.rbText.Name = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(260);
            this.rbText.Size = new System.Drawing.Size(96, 17);
            this.rbText.TabIndex = 5;
            this.rbText.TabStop = true;
            this.rbText.Text = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(288);
            this.rbText.UseVisualStyleBackColor = true;
            this.rbText.CheckedChanged += new EventHandler(this.rbText_CheckedChanged);

            this.rbEmlx.AutoSize = true;
            this.rbEmlx.Location = new System.Drawing.Point(16, 57);
            this.rbEmlx.Name = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(316);
            this.rbEmlx.Size = new System.Drawing.Size(94, 17);
            this.rbEmlx.TabIndex = 4;
            this.rbEmlx.Text = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(344);
            this.rbEmlx.UseVisualStyleBackColor = true;
            this.rbEmlx.CheckedChanged += new EventHandler(this.rbEmlx_CheckedChanged);

            this.grpDestination.Controls.Add(this.btnBrowse);
            this.grpDestination.Controls.Add(this.txtDestination);
            this.grpDestination.Location = new System.Drawing.Point(3, 26);
            this.grpDestination.Name = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(372);
            this.grpDestination.Size = new System.Drawing.Size(470, 48);
            this.grpDestination.TabIndex = 12;
            this.grpDestination.TabStop = false;

            this.btnBrowse.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBrowse.Location = new System.Drawing.Point(389, 14);
            this.btnBrowse.Name = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(394);
            this.btnBrowse.Size = new System.Drawing.Size(75, 27);
            this.btnBrowse.TabIndex = 6;
            this.btnBrowse.Text = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(412);
            this.btnBrowse.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new EventHandler(this.btnBrowse_Click);

            this.lnkDestination.AutoSize = true;
            this.lnkDestination.LinkBehavior = LinkBehavior.NeverUnderline;
            this.lnkDestination.Location = new System.Drawing.Point(11, 12);
            this.lnkDestination.Name = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(428);
            this.lnkDestination.Size = new System.Drawing.Size(91, 13);
            this.lnkDestination.TabIndex = 13;
            this.lnkDestination.TabStop = true;
            this.lnkDestination.Text = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(452);

            this.lnkProgress.AutoSize = true;
            this.lnkProgress.LinkBehavior = LinkBehavior.NeverUnderline;
            this.lnkProgress.Location = new System.Drawing.Point(12, 243);
            this.lnkProgress.Name = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(492);
            this.lnkProgress.Size = new System.Drawing.Size(40, 13);
            this.lnkProgress.TabIndex = 16;
            this.lnkProgress.TabStop = true;
            this.lnkProgress.Text = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(516);

            this.progressBar.Location = new System.Drawing.Point(3, 350);
            this.progressBar.Name = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(534);
            this.progressBar.Size = new System.Drawing.Size(470, 18);
            this.progressBar.TabIndex = 17;

            this.lblStatus.Font = new Font(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(562), 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblStatus.Location = new System.Drawing.Point(3, 288);
            this.lblStatus.Name = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(574);
            this.lblStatus.Size = new System.Drawing.Size(470, 49);
            this.lblStatus.TabIndex = 18;

            this.lnkInfo.LinkBehavior = LinkBehavior.NeverUnderline;
            this.lnkInfo.Location = new System.Drawing.Point(3, 265);
            this.lnkInfo.Name = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(590);
            this.lnkInfo.Size = new System.Drawing.Size(470, 23);
            this.lnkInfo.TabIndex = 19;
            this.lnkInfo.TabStop = true;
            this.lnkInfo.Text = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(614);

            this.lnkFormat.AutoSize = true;
            this.lnkFormat.LinkBehavior = LinkBehavior.NeverUnderline;
            this.lnkFormat.Location = new System.Drawing.Point(12, 137);
            this.lnkFormat.Name = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(624);
            this.lnkFormat.Size = new System.Drawing.Size(82, 13);
            this.lnkFormat.TabIndex = 20;
            this.lnkFormat.TabStop = true;
            this.lnkFormat.Text = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(648);

            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(252, 379);
            this.btnCancel.Name = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(684);
            this.btnCancel.Size = new System.Drawing.Size(85, 32);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Text = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(702);
            this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);

            this.btnExport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnExport.Location = new System.Drawing.Point(138, 379);
            this.btnExport.Name = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(718);
            this.btnExport.Size = new System.Drawing.Size(106, 32);
            this.btnExport.TabIndex = 14;
            this.btnExport.Text = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(736);
            this.btnExport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new EventHandler(this.btnExport_Click);

            this.grpItems.Controls.Add(this.rbCheckedItems);
            this.grpItems.Controls.Add(this.rbAllItems);
            this.grpItems.Controls.Add(this.rbSelectedItems);
            this.grpItems.Location = new System.Drawing.Point(3, 80);
            this.grpItems.Name = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(762);
            this.grpItems.Size = new System.Drawing.Size(470, 54);
            this.grpItems.TabIndex = 21;
            this.grpItems.TabStop = false;
            this.grpItems.Text = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(784);

            this.rbCheckedItems.AutoSize = true;
            this.rbCheckedItems.Location = new System.Drawing.Point(334, 22);
            this.rbCheckedItems.Name = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(842);
            this.rbCheckedItems.Size = new System.Drawing.Size(129, 17);
            this.rbCheckedItems.TabIndex = 2;
            this.rbCheckedItems.TabStop = true;
            this.rbCheckedItems.Text = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(870);
            this.rbCheckedItems.UseVisualStyleBackColor = true;
            this.rbCheckedItems.CheckedChanged += new EventHandler(this.rbCheckedItems_CheckedChanged);

            this.rbAllItems.AutoSize = true;
            this.rbAllItems.Checked = true;
            this.rbAllItems.Location = new System.Drawing.Point(25, 22);
            this.rbAllItems.Name = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(914);
            this.rbAllItems.Size = new System.Drawing.Size(134, 17);
            this.rbAllItems.TabIndex = 1;
            this.rbAllItems.TabStop = true;
            this.rbAllItems.Text = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(946);
            this.rbAllItems.UseVisualStyleBackColor = true;
            this.rbAllItems.CheckedChanged += new EventHandler(this.rbAllItems_CheckedChanged);

            this.rbSelectedItems.AutoSize = true;
            this.rbSelectedItems.Location = new System.Drawing.Point(170, 22);
            this.rbSelectedItems.Name = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(996);
            this.rbSelectedItems.Size = new System.Drawing.Size(146, 17);
            this.rbSelectedItems.TabIndex = 0;
            this.rbSelectedItems.Text = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1028);
            this.rbSelectedItems.UseVisualStyleBackColor = true;
            this.rbSelectedItems.CheckedChanged += new EventHandler(this.rbSelectedItems_CheckedChanged);

            this.pnlProgress.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.pnlProgress.BorderStyle = BorderStyle.FixedSingle;
            this.pnlProgress.Controls.Add(this.loadingCircle);
            this.pnlProgress.Controls.Add(this.lblWorking);
            this.pnlProgress.Location = new System.Drawing.Point(3, 417);
            this.pnlProgress.Name = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1078);
            this.pnlProgress.Size = new System.Drawing.Size(470, 31);
            this.pnlProgress.TabIndex = 22;
            this.pnlProgress.Visible = false;

            this.loadingCircle.Active = false;
            this.loadingCircle.BackColor = Color.Transparent;
            this.loadingCircle.Color = Color.DarkGray;
            this.loadingCircle.ForeColor = SystemColors.HotTrack;
            this.loadingCircle.InnerCircleRadius = 5;
            this.loadingCircle.Location = new System.Drawing.Point(0, 3);
            this.loadingCircle.Name = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1110);
            this.loadingCircle.NumberSpoke = 12;
            this.loadingCircle.OuterCircleRadius = 11;
            this.loadingCircle.RotationSpeed = 80;
            this.loadingCircle.Size = new System.Drawing.Size(37, 24);
            this.loadingCircle.SpokeThickness = 2;
            this.loadingCircle.StylePreset = MRG.Controls.UI.LoadingCircle.StylePresets.MacOSX;
            this.loadingCircle.TabIndex = 15;
            this.loadingCircle.Text = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1110);

            this.lblWorking.AutoSize = true;
            this.lblWorking.Location = new System.Drawing.Point(40, 8);
            this.lblWorking.Name = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1140);
            this.lblWorking.Size = new System.Drawing.Size(157, 13);
            this.lblWorking.TabIndex = 0;
            this.lblWorking.Text = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1170);

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(243, 243, 243);
            this.ClientSize = new System.Drawing.Size(479, 460);
            this.Controls.Add(this.pnlProgress);
            this.Controls.Add(this.grpItems);
            this.Controls.Add(this.lnkFormat);
            this.Controls.Add(this.lnkInfo);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.lnkProgress);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.lnkDestination);
            this.Controls.Add(this.grpDestination);
            this.Controls.Add(this.grpFormat);
            this.Icon = (Icon)resources.GetObject(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1238));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1262);
            this.SizeGripStyle = SizeGripStyle.Show;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1298);
            this.Load += new EventHandler(this.RightExportItems_Load);
            this.FormClosing += new FormClosingEventHandler(this.RightExportItems_FormClosing);
            this.grpFormat.ResumeLayout(false);
            this.grpFormat.PerformLayout();
            this.grpDestination.ResumeLayout(false);
            this.grpDestination.PerformLayout();
            this.grpItems.ResumeLayout(false);
            this.grpItems.PerformLayout();
            this.pnlProgress.ResumeLayout(false);
            this.pnlProgress.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
