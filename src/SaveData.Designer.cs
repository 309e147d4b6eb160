using System;
using System.IO;
using System.Text;
using System.Net.Mail;
using System.Windows.Forms;
using System.Resources;
using System.Runtime.CompilerServices;

namespace AlbeZo
{
    public partial class SaveData : Form
    {
        private System.Windows.Forms.TextBox outputPathTextBox;
        private System.Windows.Forms.GroupBox formatGroupBox;
        private System.Windows.Forms.CheckBox generalOptionCheckBox;
        private System.Windows.Forms.CheckBox format3OptionCheckBox;
        private System.Windows.Forms.RadioButton formatRadioButton3;
        private System.Windows.Forms.CheckBox format2OptionCheckBox;
        private System.Windows.Forms.RadioButton formatRadioButton2;
        private System.Windows.Forms.RadioButton formatRadioButton1;
        private System.Windows.Forms.RadioButton formatRadioButton7;
        private System.Windows.Forms.RadioButton formatRadioButton6;
        private System.Windows.Forms.RadioButton formatRadioButton4;
        private System.Windows.Forms.RadioButton formatRadioButton5;
        private System.Windows.Forms.RadioButton formatRadioButton8;
        private System.Windows.Forms.GroupBox destinationGroupBox;
        private System.Windows.Forms.Button browseButton;
        private System.Windows.Forms.LinkLabel destinationLinkLabel;
        private System.Windows.Forms.Button convertButton;
        private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.LinkLabel statusLinkLabel;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label progressLabel;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.LinkLabel currentItemLinkLabel;
        private System.Windows.Forms.TreeView folderTreeView;
        private System.Windows.Forms.ImageList folderImageList;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.Panel separatorPanel;
        private System.Windows.Forms.LinkLabel formatLinkLabel;
        private System.Windows.Forms.Panel loadingPanel;
        private MRG.Controls.UI.LoadingCircle loadingCircle;
        private System.Windows.Forms.Label loadingLabel;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SaveData));
            this.outputPathTextBox = new System.Windows.Forms.TextBox();
            this.formatGroupBox = new System.Windows.Forms.GroupBox();
            this.generalOptionCheckBox = new System.Windows.Forms.CheckBox();
            this.format3OptionCheckBox = new System.Windows.Forms.CheckBox();
            this.formatRadioButton3 = new System.Windows.Forms.RadioButton();
            this.format2OptionCheckBox = new System.Windows.Forms.CheckBox();
            this.formatRadioButton2 = new System.Windows.Forms.RadioButton();
            this.formatRadioButton1 = new System.Windows.Forms.RadioButton();
            this.formatRadioButton7 = new System.Windows.Forms.RadioButton();
            this.formatRadioButton6 = new System.Windows.Forms.RadioButton();
            this.formatRadioButton4 = new System.Windows.Forms.RadioButton();
            this.formatRadioButton5 = new System.Windows.Forms.RadioButton();
            this.formatRadioButton8 = new System.Windows.Forms.RadioButton();
            this.destinationGroupBox = new System.Windows.Forms.GroupBox();
            this.browseButton = new System.Windows.Forms.Button();
            this.destinationLinkLabel = new System.Windows.Forms.LinkLabel();
            this.convertButton = new System.Windows.Forms.Button();
            this.closeButton = new System.Windows.Forms.Button();
            this.statusLinkLabel = new System.Windows.Forms.LinkLabel();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.progressLabel = new System.Windows.Forms.Label();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.currentItemLinkLabel = new System.Windows.Forms.LinkLabel();
            this.folderTreeView = new System.Windows.Forms.TreeView();
            this.folderImageList = new System.Windows.Forms.ImageList(this.components);
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.separatorPanel = new System.Windows.Forms.Panel();
            this.formatLinkLabel = new System.Windows.Forms.LinkLabel();
            this.loadingPanel = new System.Windows.Forms.Panel();
            this.loadingCircle = new MRG.Controls.UI.LoadingCircle();
            this.loadingLabel = new System.Windows.Forms.Label();
            this.formatGroupBox.SuspendLayout();
            this.destinationGroupBox.SuspendLayout();
            this.loadingPanel.SuspendLayout();
            this.SuspendLayout();
            //
            // outputPathTextBox
            //
            this.outputPathTextBox.Enabled = false;
            this.outputPathTextBox.Location = new System.Drawing.Point(11, 14);
            this.outputPathTextBox.Multiline = true;
            this.outputPathTextBox.Name = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(162);
            this.outputPathTextBox.Size = new System.Drawing.Size(304, 24);
            this.outputPathTextBox.TabIndex = 5;
            //
            // formatGroupBox
            //
            this.formatGroupBox.Controls.Add(this.generalOptionCheckBox);
            this.formatGroupBox.Controls.Add(this.format3OptionCheckBox);
            this.formatGroupBox.Controls.Add(this.formatRadioButton3);
            this.formatGroupBox.Controls.Add(this.format2OptionCheckBox);
            this.formatGroupBox.Controls.Add(this.formatRadioButton2);
            this.formatGroupBox.Controls.Add(this.formatRadioButton1);
            this.formatGroupBox.Controls.Add(this.formatRadioButton7);
            this.formatGroupBox.Controls.Add(this.formatRadioButton6);
            this.formatGroupBox.Controls.Add(this.formatRadioButton4);
            this.formatGroupBox.Controls.Add(this.formatRadioButton5);
            this.formatGroupBox.Controls.Add(this.formatRadioButton8);
            this.formatGroupBox.Location = new System.Drawing.Point(211, 93);
            this.formatGroupBox.Name = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(182);
            this.formatGroupBox.Size = new System.Drawing.Size(407, 191);
            this.formatGroupBox.TabIndex = 7;
            this.formatGroupBox.TabStop = false;
            this.formatGroupBox.Enter += new System.EventHandler(this.formatGroupBox_Enter);
            //
            // generalOptionCheckBox
            //
            this.generalOptionCheckBox.AutoSize = true;
            this.generalOptionCheckBox.Location = new System.Drawing.Point(151, 19);
            this.generalOptionCheckBox.Name = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(31176);
            this.generalOptionCheckBox.Size = new System.Drawing.Size(194, 17);
            this.generalOptionCheckBox.TabIndex = 29;
            this.generalOptionCheckBox.Text = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(31198);
            this.generalOptionCheckBox.UseVisualStyleBackColor = true;
            //
            // format3OptionCheckBox
            //
            this.format3OptionCheckBox.AutoSize = true;
            this.format3OptionCheckBox.Location = new System.Drawing.Point(151, 83);
            this.format3OptionCheckBox.Name = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(31274);
            this.format3OptionCheckBox.Size = new System.Drawing.Size(203, 17);
            this.format3OptionCheckBox.TabIndex = 28;
            this.format3OptionCheckBox.Text = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(31296);
            this.format3OptionCheckBox.UseVisualStyleBackColor = true;
            //
            // formatRadioButton3
            //
            this.formatRadioButton3.AutoSize = true;
            this.formatRadioButton3.Location = new System.Drawing.Point(11, 83);
            this.formatRadioButton3.Name = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(31378);
            this.formatRadioButton3.Size = new System.Drawing.Size(107, 17);
            this.formatRadioButton3.TabIndex = 27;
            this.formatRadioButton3.Text = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(31408);
            this.formatRadioButton3.UseVisualStyleBackColor = true;
            this.formatRadioButton3.CheckedChanged += new System.EventHandler(this.formatRadioButton3_CheckedChanged);
            //
            // format2OptionCheckBox
            //
            this.format2OptionCheckBox.AutoSize = true;
            this.format2OptionCheckBox.Location = new System.Drawing.Point(151, 51);
            this.format2OptionCheckBox.Name = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(7068);
            this.format2OptionCheckBox.Size = new System.Drawing.Size(209, 17);
            this.format2OptionCheckBox.TabIndex = 26;
            this.format2OptionCheckBox.Text = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(31444);
            this.format2OptionCheckBox.UseVisualStyleBackColor = true;
            //
            // formatRadioButton2
            //
            this.formatRadioButton2.AutoSize = true;
            this.formatRadioButton2.Location = new System.Drawing.Point(11, 51);
            this.formatRadioButton2.Name = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(31528);
            this.formatRadioButton2.Size = new System.Drawing.Size(102, 17);
            this.formatRadioButton2.TabIndex = 25;
            this.formatRadioButton2.Text = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(31556);
            this.formatRadioButton2.UseVisualStyleBackColor = true;
            this.formatRadioButton2.CheckedChanged += new System.EventHandler(this.formatRadioButton2_CheckedChanged);
            //
            // formatRadioButton1
            //
            this.formatRadioButton1.AutoSize = true;
            this.formatRadioButton1.Checked = true;
            this.formatRadioButton1.Location = new System.Drawing.Point(11, 19);
            this.formatRadioButton1.Name = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(204);
            this.formatRadioButton1.Size = new System.Drawing.Size(96, 17);
            this.formatRadioButton1.TabIndex = 6;
            this.formatRadioButton1.TabStop = true;
            this.formatRadioButton1.Text = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(288);
            this.formatRadioButton1.UseVisualStyleBackColor = true;
            this.formatRadioButton1.CheckedChanged += new System.EventHandler(this.formatRadioButton1_CheckedChanged);
            //
            // formatRadioButton7
            //
            this.formatRadioButton7.AutoSize = true;
            this.formatRadioButton7.Location = new System.Drawing.Point(151, 151);
            this.formatRadioButton7.Name = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(260);
            this.formatRadioButton7.Size = new System.Drawing.Size(94, 17);
            this.formatRadioButton7.TabIndex = 5;
            this.formatRadioButton7.Text = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(344);
            this.formatRadioButton7.UseVisualStyleBackColor = true;
            this.formatRadioButton7.CheckedChanged += new System.EventHandler(this.formatRadioButton7_CheckedChanged);
            //
            // formatRadioButton6
            //
            this.formatRadioButton6.AutoSize = true;
            this.formatRadioButton6.Location = new System.Drawing.Point(151, 115);
            this.formatRadioButton6.Name = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(108);
            this.formatRadioButton6.Size = new System.Drawing.Size(95, 17);
            this.formatRadioButton6.TabIndex = 4;
            this.formatRadioButton6.Text = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(232);
            this.formatRadioButton6.UseVisualStyleBackColor = true;
            this.formatRadioButton6.CheckedChanged += new System.EventHandler(this.formatRadioButton6_CheckedChanged);
            //
            // formatRadioButton4
            //
            this.formatRadioButton4.AutoSize = true;
            this.formatRadioButton4.Location = new System.Drawing.Point(11, 115);
            this.formatRadioButton4.Name = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(54);
            this.formatRadioButton4.Size = new System.Drawing.Size(89, 17);
            this.formatRadioButton4.TabIndex = 3;
            this.formatRadioButton4.Text = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(136);
            this.formatRadioButton4.UseVisualStyleBackColor = true;
            this.formatRadioButton4.CheckedChanged += new System.EventHandler(this.formatRadioButton4_CheckedChanged);
            //
            // formatRadioButton5
            //
            this.formatRadioButton5.AutoSize = true;
            this.formatRadioButton5.Location = new System.Drawing.Point(11, 151);
            this.formatRadioButton5.Name = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(316);
            this.formatRadioButton5.Size = new System.Drawing.Size(87, 17);
            this.formatRadioButton5.TabIndex = 2;
            this.formatRadioButton5.Text = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(82);
            this.formatRadioButton5.UseVisualStyleBackColor = true;
            this.formatRadioButton5.CheckedChanged += new System.EventHandler(this.formatRadioButton5_CheckedChanged);
            //
            // formatRadioButton8
            //
            this.formatRadioButton8.AutoSize = true;
            this.formatRadioButton8.Location = new System.Drawing.Point(285, 115);
            this.formatRadioButton8.Name = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(0);
            this.formatRadioButton8.Size = new System.Drawing.Size(86, 17);
            this.formatRadioButton8.TabIndex = 1;
            this.formatRadioButton8.Text = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(28);
            this.formatRadioButton8.UseVisualStyleBackColor = true;
            this.formatRadioButton8.Visible = false;
            this.formatRadioButton8.CheckedChanged += new System.EventHandler(this.formatRadioButton8_CheckedChanged);
            //
            // destinationGroupBox
            //
            this.destinationGroupBox.Controls.Add(this.browseButton);
            this.destinationGroupBox.Controls.Add(this.outputPathTextBox);
            this.destinationGroupBox.Location = new System.Drawing.Point(211, 28);
            this.destinationGroupBox.Name = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(372);
            this.destinationGroupBox.Size = new System.Drawing.Size(406, 47);
            this.destinationGroupBox.TabIndex = 12;
            this.destinationGroupBox.TabStop = false;
            //
            // browseButton
            //
            this.browseButton.Location = new System.Drawing.Point(321, 13);
            this.browseButton.Name = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(394);
            this.browseButton.Size = new System.Drawing.Size(75, 27);
            this.browseButton.TabIndex = 6;
            this.browseButton.Text = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(412);
            this.browseButton.UseVisualStyleBackColor = true;
            this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
            //
            // destinationLinkLabel
            //
            this.destinationLinkLabel.AutoSize = true;
            this.destinationLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.destinationLinkLabel.Location = new System.Drawing.Point(209, 13);
            this.destinationLinkLabel.Name = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(428);
            this.destinationLinkLabel.Size = new System.Drawing.Size(119, 13);
            this.destinationLinkLabel.TabIndex = 13;
            this.destinationLinkLabel.TabStop = true;
            this.destinationLinkLabel.Text = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(31590);
            //
            // convertButton
            //
            this.convertButton.Location = new System.Drawing.Point(300, 406);
            this.convertButton.Name = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(718);
            this.convertButton.Size = new System.Drawing.Size(120, 31);
            this.convertButton.TabIndex = 14;
            this.convertButton.Text = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(736);
            this.convertButton.UseVisualStyleBackColor = true;
            this.convertButton.Click += new System.EventHandler(this.convertButton_Click);
            //
            // closeButton
            //
            this.closeButton.Location = new System.Drawing.Point(426, 406);
            this.closeButton.Name = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(684);
            this.closeButton.Size = new System.Drawing.Size(85, 31);
            this.closeButton.TabIndex = 15;
            this.closeButton.Text = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(702);
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            //
            // statusLinkLabel
            //
            this.statusLinkLabel.AutoSize = true;
            this.statusLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.statusLinkLabel.Location = new System.Drawing.Point(212, 298);
            this.statusLinkLabel.Name = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(492);
            this.statusLinkLabel.Size = new System.Drawing.Size(40, 13);
            this.statusLinkLabel.TabIndex = 16;
            this.statusLinkLabel.TabStop = true;
            this.statusLinkLabel.Text = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(516);
            //
            // progressBar
            //
            this.progressBar.Location = new System.Drawing.Point(209, 383);
            this.progressBar.Name = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(534);
            this.progressBar.Size = new System.Drawing.Size(409, 18);
            this.progressBar.TabIndex = 17;
            //
            // progressLabel
            //
            this.progressLabel.Font = new System.Drawing.Font(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(562), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.progressLabel.Location = new System.Drawing.Point(210, 346);
            this.progressLabel.Name = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(574);
            this.progressLabel.Size = new System.Drawing.Size(408, 31);
            this.progressLabel.TabIndex = 18;
            //
            // currentItemLinkLabel
            //
            this.currentItemLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.currentItemLinkLabel.Location = new System.Drawing.Point(209, 318);
            this.currentItemLinkLabel.Name = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(590);
            this.currentItemLinkLabel.Size = new System.Drawing.Size(409, 23);
            this.currentItemLinkLabel.TabIndex = 19;
            this.currentItemLinkLabel.TabStop = true;
            this.currentItemLinkLabel.Text = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(614);
            //
            // folderTreeView
            //
            this.folderTreeView.CheckBoxes = true;
            this.folderTreeView.FullRowSelect = true;
            this.folderTreeView.HideSelection = false;
            this.folderTreeView.ImageIndex = 0;
            this.folderTreeView.ImageList = this.folderImageList;
            this.folderTreeView.Location = new System.Drawing.Point(3, 3);
            this.folderTreeView.Name = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(7428);
            this.folderTreeView.SelectedImageIndex = 0;
            this.folderTreeView.Size = new System.Drawing.Size(198, 467);
            this.folderTreeView.TabIndex = 20;
            this.folderTreeView.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.folderTreeView_AfterCheck);
            //
            // folderImageList
            //
            this.folderImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(7450))));
            this.folderImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.folderImageList.Images.SetKeyName(0, FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(7498));
            this.folderImageList.Images.SetKeyName(1, FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(7518));
            this.folderImageList.Images.SetKeyName(2, FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(7546));
            this.folderImageList.Images.SetKeyName(3, FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(7574));
            this.folderImageList.Images.SetKeyName(4, FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(7600));
            this.folderImageList.Images.SetKeyName(5, FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(7622));
            this.folderImageList.Images.SetKeyName(6, FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(7644));
            this.folderImageList.Images.SetKeyName(7, FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(7670));
            this.folderImageList.Images.SetKeyName(8, FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(7698));
            this.folderImageList.Images.SetKeyName(9, FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(7720));
            this.folderImageList.Images.SetKeyName(10, FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(7740));
            //
            // statusStrip
            //
            this.statusStrip.Location = new System.Drawing.Point(0, 475);
            this.statusStrip.Name = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(16032);
            this.statusStrip.Size = new System.Drawing.Size(624, 22);
            this.statusStrip.TabIndex = 21;
            this.statusStrip.Text = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(16032);
            //
            // separatorPanel
            //
            this.separatorPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.separatorPanel.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.separatorPanel.Location = new System.Drawing.Point(204, 0);
            this.separatorPanel.Name = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(16216);
            this.separatorPanel.Size = new System.Drawing.Size(1, 470);
            this.separatorPanel.TabIndex = 22;
            //
            // formatLinkLabel
            //
            this.formatLinkLabel.AutoSize = true;
            this.formatLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.formatLinkLabel.Location = new System.Drawing.Point(211, 80);
            this.formatLinkLabel.Name = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(624);
            this.formatLinkLabel.Size = new System.Drawing.Size(82, 13);
            this.formatLinkLabel.TabIndex = 23;
            this.formatLinkLabel.TabStop = true;
            this.formatLinkLabel.Text = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(648);
            //
            // loadingPanel
            //
            this.loadingPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.loadingPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.loadingPanel.Controls.Add(this.loadingCircle);
            this.loadingPanel.Controls.Add(this.loadingLabel);
            this.loadingPanel.Location = new System.Drawing.Point(209, 439);
            this.loadingPanel.Name = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1078);
            this.loadingPanel.Size = new System.Drawing.Size(408, 31);
            this.loadingPanel.TabIndex = 24;
            this.loadingPanel.Visible = false;
            //
            // loadingCircle
            //
            this.loadingCircle.Active = false;
            this.loadingCircle.BackColor = System.Drawing.Color.Transparent;
            this.loadingCircle.Color = System.Drawing.Color.DarkGray;
            this.loadingCircle.ForeColor = System.Drawing.SystemColors.HotTrack;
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
            //
            // loadingLabel
            //
            this.loadingLabel.AutoSize = true;
            this.loadingLabel.Location = new System.Drawing.Point(40, 8);
            this.loadingLabel.Name = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1140);
            this.loadingLabel.Size = new System.Drawing.Size(157, 13);
            this.loadingLabel.TabIndex = 0;
            this.loadingLabel.Text = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1170);
            //
            // SaveData
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(243)))), ((int)(((byte)(243)))));
            this.ClientSize = new System.Drawing.Size(624, 497);
            this.Controls.Add(this.loadingPanel);
            this.Controls.Add(this.formatLinkLabel);
            this.Controls.Add(this.separatorPanel);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.folderTreeView);
            this.Controls.Add(this.currentItemLinkLabel);
            this.Controls.Add(this.progressLabel);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.statusLinkLabel);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.convertButton);
            this.Controls.Add(this.destinationLinkLabel);
            this.Controls.Add(this.destinationGroupBox);
            this.Controls.Add(this.formatGroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(1238))));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(31640);
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(31660);
            this.Load += new System.EventHandler(this.SaveData_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SaveData_FormClosing);
            this.formatGroupBox.ResumeLayout(false);
            this.formatGroupBox.PerformLayout();
            this.destinationGroupBox.ResumeLayout(false);
            this.destinationGroupBox.PerformLayout();
            this.loadingPanel.ResumeLayout(false);
            this.loadingPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BeginTreeUpdate()
        {
            // Pair with EndTreeUpdate, or the tree stops repainting.
            folderTreeView.BeginUpdate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EndTreeUpdate()
        {
            folderTreeView.EndUpdate();
        }

        /// <summary>
        /// Locks the tree and the Convert button and starts the spinner, then opens a UTF-8 report
        /// file in the output folder if the chosen format's report option is ticked. If the file
        /// cannot be created, the run still goes ahead and reportWriter keeps its previous value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PrepareConversion()
        {
            convertButton.Enabled = false;
            folderTreeView.Enabled = false;
            loadingPanel.Visible = true;
            loadingCircle.Active = true;
            try
            {
                if (formatRadioButton2.Checked && format2OptionCheckBox.Checked)
                {
                    string reportPath = gDestinationFolder + FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(31010);
                    reportWriter = new StreamWriter(reportPath, false, System.Text.Encoding.UTF8);
                }
            }
            catch { }

            // Both radio buttons sit in one group box, so at most one of these blocks assigns
            // reportWriter.
            try
            {
                if (formatRadioButton3.Checked && format3OptionCheckBox.Checked)
                {
                    string reportPath = gDestinationFolder + FIwwpEX0E1Zs8kvQZM.KeLLWChej0iHQaQdoM.Fu3OiLD9yi(31046);
                    reportWriter = new StreamWriter(reportPath, false, System.Text.Encoding.UTF8);
                }
            }
            catch { }
        }

    }
}
