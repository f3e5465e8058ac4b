using System;
using System.Windows.Forms;
using vMailO365BackupMigration.TabControls;

namespace vMailO365BackupMigration.Upload
{
    partial class UploadOSTFile
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UploadOSTFile));
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.dotNetBarTabControl1 = new DotNetBarTabControl();
            this.tabPageIntroduction = new System.Windows.Forms.TabPage();
            this.checkBoxCorrupted = new System.Windows.Forms.CheckBox();
            this.checkBoxCleanServer = new System.Windows.Forms.CheckBox();
            this.checkBoxCleanLocal = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.button10 = new System.Windows.Forms.Button();
            this.textBoxSource = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.checkBoxLoadSnap = new System.Windows.Forms.CheckBox();
            this.listView2 = new System.Windows.Forms.ListView();
            this.columnHeaderSID = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderPath = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderFileName = new System.Windows.Forms.ColumnHeader();
            this.buttonMigrate = new System.Windows.Forms.Button();
            this.tabPageSource = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.button7 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.tabPageOption = new System.Windows.Forms.TabPage();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonStop = new System.Windows.Forms.Button();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.labelFail = new System.Windows.Forms.Label();
            this.labelSuccess = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.toolStripStatusL1 = new System.Windows.Forms.Label();
            this.buttonNewProccess = new System.Windows.Forms.Button();
            this.buttonFinish = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.progressStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.dotNetBarTabControl1.SuspendLayout();
            this.tabPageIntroduction.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tabPageSource.SuspendLayout();
            this.tabPageOption.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "UnRead");
            this.imageList2.Images.SetKeyName(1, "Read");
            this.imageList2.Images.SetKeyName(2, "Attachment");
            this.imageList2.Images.SetKeyName(3, "cal");
            this.imageList2.Images.SetKeyName(4, "con");
            this.imageList2.Images.SetKeyName(5, "jou");
            this.imageList2.Images.SetKeyName(6, "not");
            this.imageList2.Images.SetKeyName(7, "task");
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "folder.png");
            this.imageList1.Images.SetKeyName(1, "openfolder.png");
            this.imageList1.Images.SetKeyName(2, "INBOX.ico");
            this.imageList1.Images.SetKeyName(3, "CALENDAR.ico");
            this.imageList1.Images.SetKeyName(4, "CONTACTS.ico");
            this.imageList1.Images.SetKeyName(5, "DELETED.ico");
            this.imageList1.Images.SetKeyName(6, "DRAFT.ico");
            this.imageList1.Images.SetKeyName(7, "JOURNAL.ico");
            this.imageList1.Images.SetKeyName(8, "JUNKMAIL.ico");
            this.imageList1.Images.SetKeyName(9, "NOTES.ico");
            this.imageList1.Images.SetKeyName(10, "OUTBOX.ico");
            this.imageList1.Images.SetKeyName(11, "SEARCH.ico");
            this.imageList1.Images.SetKeyName(12, "SENTITEM.ico");
            this.imageList1.Images.SetKeyName(13, "TASK.ico");
            this.imageList1.Images.SetKeyName(14, "file icon.png");
            // 
            // dotNetBarTabControl1
            // 
            this.dotNetBarTabControl1.Alignment = System.Windows.Forms.TabAlignment.Left;
            this.dotNetBarTabControl1.Controls.Add(this.tabPageIntroduction);
            this.dotNetBarTabControl1.Controls.Add(this.tabPageSource);
            this.dotNetBarTabControl1.Controls.Add(this.tabPageOption);
            this.dotNetBarTabControl1.ItemSize = new System.Drawing.Size(44, 156);
            this.dotNetBarTabControl1.Location = new System.Drawing.Point(4, 5);
            this.dotNetBarTabControl1.Margin = new System.Windows.Forms.Padding(10);
            this.dotNetBarTabControl1.Multiline = true;
            this.dotNetBarTabControl1.Name = "dotNetBarTabControl1";
            this.dotNetBarTabControl1.SelectedIndex = 0;
            this.dotNetBarTabControl1.ShowToolTips = true;
            this.dotNetBarTabControl1.Size = new System.Drawing.Size(752, 487);
            this.dotNetBarTabControl1.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.dotNetBarTabControl1.TabIndex = 1;
            this.dotNetBarTabControl1.SelectedIndexChanged += new System.EventHandler(this.dotNetBarTabControl1_SelectedIndexChanged);
            // 
            // tabPageIntroduction
            // 
            this.tabPageIntroduction.BackColor = System.Drawing.Color.Transparent;
            this.tabPageIntroduction.Controls.Add(this.checkBoxCorrupted);
            this.tabPageIntroduction.Controls.Add(this.checkBoxCleanServer);
            this.tabPageIntroduction.Controls.Add(this.checkBoxCleanLocal);
            this.tabPageIntroduction.Controls.Add(this.groupBox2);
            this.tabPageIntroduction.Controls.Add(this.checkBoxLoadSnap);
            this.tabPageIntroduction.Controls.Add(this.listView2);
            this.tabPageIntroduction.Controls.Add(this.buttonMigrate);
            this.tabPageIntroduction.Location = new System.Drawing.Point(160, 4);
            this.tabPageIntroduction.Name = "tabPageIntroduction";
            this.tabPageIntroduction.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageIntroduction.Size = new System.Drawing.Size(588, 479);
            this.tabPageIntroduction.TabIndex = 0;
            this.tabPageIntroduction.Text = "STEP-1 :";
            // 
            // checkBoxCorrupted
            // 
            this.checkBoxCorrupted.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxCorrupted.AutoSize = true;
            this.checkBoxCorrupted.Location = new System.Drawing.Point(405, 84);
            this.checkBoxCorrupted.Name = "checkBoxCorrupted";
            this.checkBoxCorrupted.Size = new System.Drawing.Size(171, 17);
            this.checkBoxCorrupted.TabIndex = 54;
            this.checkBoxCorrupted.Text = "Try to Read Corrupted Content";
            this.checkBoxCorrupted.UseVisualStyleBackColor = true;
            // 
            // checkBoxCleanServer
            // 
            this.checkBoxCleanServer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxCleanServer.AutoSize = true;
            this.checkBoxCleanServer.Location = new System.Drawing.Point(392, 387);
            this.checkBoxCleanServer.Name = "checkBoxCleanServer";
            this.checkBoxCleanServer.Size = new System.Drawing.Size(184, 17);
            this.checkBoxCleanServer.TabIndex = 53;
            this.checkBoxCleanServer.Text = "Cleanup -Folder before Uploading";
            this.checkBoxCleanServer.UseVisualStyleBackColor = true;
            this.checkBoxCleanServer.CheckedChanged += new System.EventHandler(this.checkBoxCleanServer_CheckedChanged);
            // 
            // checkBoxCleanLocal
            // 
            this.checkBoxCleanLocal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxCleanLocal.AutoSize = true;
            this.checkBoxCleanLocal.Location = new System.Drawing.Point(15, 387);
            this.checkBoxCleanLocal.Name = "checkBoxCleanLocal";
            this.checkBoxCleanLocal.Size = new System.Drawing.Size(177, 17);
            this.checkBoxCleanLocal.TabIndex = 52;
            this.checkBoxCleanLocal.Text = "Cleanup - Local Uploaded Items";
            this.checkBoxCleanLocal.UseVisualStyleBackColor = true;
            this.checkBoxCleanLocal.CheckedChanged += new System.EventHandler(this.checkBoxCleanLocal_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.button10);
            this.groupBox2.Controls.Add(this.textBoxSource);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Location = new System.Drawing.Point(6, 6);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(579, 62);
            this.groupBox2.TabIndex = 51;
            this.groupBox2.TabStop = false;
            // 
            // button10
            // 
            this.button10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button10.BackColor = System.Drawing.SystemColors.Control;
            this.button10.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.button10.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button10.ForeColor = System.Drawing.Color.Black;
            this.button10.Location = new System.Drawing.Point(464, 27);
            this.button10.Name = "button10";
            this.button10.Size = new System.Drawing.Size(106, 27);
            this.button10.TabIndex = 48;
            this.button10.Text = "Browse";
            this.button10.UseVisualStyleBackColor = false;
            this.button10.Click += new System.EventHandler(this.button10_Click);
            // 
            // textBoxSource
            // 
            this.textBoxSource.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxSource.Enabled = false;
            this.textBoxSource.Location = new System.Drawing.Point(9, 30);
            this.textBoxSource.Name = "textBoxSource";
            this.textBoxSource.Size = new System.Drawing.Size(449, 20);
            this.textBoxSource.TabIndex = 47;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.label5.Location = new System.Drawing.Point(6, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(195, 17);
            this.label5.TabIndex = 5;
            this.label5.Text = "Please Select PST/OST Files:";
            // 
            // checkBoxLoadSnap
            // 
            this.checkBoxLoadSnap.AutoSize = true;
            this.checkBoxLoadSnap.Location = new System.Drawing.Point(15, 82);
            this.checkBoxLoadSnap.Name = "checkBoxLoadSnap";
            this.checkBoxLoadSnap.Size = new System.Drawing.Size(129, 17);
            this.checkBoxLoadSnap.TabIndex = 50;
            this.checkBoxLoadSnap.Text = "Load old ost or pst file";
            this.checkBoxLoadSnap.UseVisualStyleBackColor = true;
            this.checkBoxLoadSnap.CheckedChanged += new System.EventHandler(this.checkBoxLoadSnap_CheckedChanged);
            // 
            // listView2
            // 
            this.listView2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listView2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listView2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderSID,
            this.columnHeaderPath,
            this.columnHeaderFileName});
            this.listView2.Enabled = false;
            this.listView2.ForeColor = System.Drawing.Color.Gray;
            this.listView2.FullRowSelect = true;
            this.listView2.GridLines = true;
            this.listView2.HideSelection = false;
            this.listView2.Location = new System.Drawing.Point(15, 107);
            this.listView2.Name = "listView2";
            this.listView2.Size = new System.Drawing.Size(561, 274);
            this.listView2.TabIndex = 49;
            this.listView2.UseCompatibleStateImageBehavior = false;
            this.listView2.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderSID
            // 
            this.columnHeaderSID.Text = "SID";
            this.columnHeaderSID.Width = 100;
            // 
            // columnHeaderPath
            // 
            this.columnHeaderPath.Text = "FilePath";
            this.columnHeaderPath.Width = 245;
            // 
            // columnHeaderFileName
            // 
            this.columnHeaderFileName.Text = "FileName";
            this.columnHeaderFileName.Width = 160;
            // 
            // buttonMigrate
            // 
            this.buttonMigrate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonMigrate.BackColor = System.Drawing.SystemColors.Control;
            this.buttonMigrate.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.buttonMigrate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonMigrate.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonMigrate.ForeColor = System.Drawing.Color.Black;
            this.buttonMigrate.Location = new System.Drawing.Point(445, 438);
            this.buttonMigrate.Name = "buttonMigrate";
            this.buttonMigrate.Size = new System.Drawing.Size(131, 35);
            this.buttonMigrate.TabIndex = 0;
            this.buttonMigrate.Text = "Next";
            this.buttonMigrate.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.buttonMigrate.UseVisualStyleBackColor = false;
            this.buttonMigrate.Click += new System.EventHandler(this.button1_Click);
            // 
            // tabPageSource
            // 
            this.tabPageSource.Controls.Add(this.label1);
            this.tabPageSource.Controls.Add(this.treeView1);
            this.tabPageSource.Controls.Add(this.button7);
            this.tabPageSource.Controls.Add(this.button2);
            this.tabPageSource.Location = new System.Drawing.Point(160, 4);
            this.tabPageSource.Name = "tabPageSource";
            this.tabPageSource.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSource.Size = new System.Drawing.Size(588, 479);
            this.tabPageSource.TabIndex = 1;
            this.tabPageSource.Text = "STEP-2 :";
            this.tabPageSource.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Green;
            this.label1.Location = new System.Drawing.Point(11, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(191, 13);
            this.label1.TabIndex = 15;
            this.label1.Text = "Outlook OST or PST File Folder View : ";
            // 
            // treeView1
            // 
            this.treeView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeView1.CheckBoxes = true;
            this.treeView1.FullRowSelect = true;
            this.treeView1.ImageIndex = 0;
            this.treeView1.ImageList = this.imageList1;
            this.treeView1.Location = new System.Drawing.Point(12, 41);
            this.treeView1.Name = "treeView1";
            this.treeView1.SelectedImageIndex = 0;
            this.treeView1.Size = new System.Drawing.Size(566, 381);
            this.treeView1.TabIndex = 4;
            this.treeView1.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterCheck);
            // 
            // button7
            // 
            this.button7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button7.BackColor = System.Drawing.SystemColors.Control;
            this.button7.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.button7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button7.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button7.ForeColor = System.Drawing.Color.Black;
            this.button7.Location = new System.Drawing.Point(12, 428);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(125, 39);
            this.button7.TabIndex = 3;
            this.button7.Text = " Back";
            this.button7.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.button7.UseVisualStyleBackColor = false;
            this.button7.Click += new System.EventHandler(this.button7_Click);
            // 
            // button2
            // 
            this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button2.BackColor = System.Drawing.SystemColors.Control;
            this.button2.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button2.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.button2.ForeColor = System.Drawing.Color.Black;
            this.button2.Location = new System.Drawing.Point(453, 429);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(125, 39);
            this.button2.TabIndex = 1;
            this.button2.Text = "Next";
            this.button2.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.button2.UseVisualStyleBackColor = false;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // tabPageOption
            // 
            this.tabPageOption.BackColor = System.Drawing.Color.White;
            this.tabPageOption.Controls.Add(this.buttonStop);
            this.tabPageOption.Controls.Add(this.listView1);
            this.tabPageOption.Controls.Add(this.groupBox4);
            this.tabPageOption.Controls.Add(this.buttonNewProccess);
            this.tabPageOption.Controls.Add(this.buttonFinish);
            this.tabPageOption.Controls.Add(this.progressBar1);
            this.tabPageOption.ForeColor = System.Drawing.Color.Black;
            this.tabPageOption.Location = new System.Drawing.Point(160, 4);
            this.tabPageOption.Name = "tabPageOption";
            this.tabPageOption.Size = new System.Drawing.Size(588, 479);
            this.tabPageOption.TabIndex = 3;
            this.tabPageOption.Text = "STEP-3 : ";
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonClose.BackColor = System.Drawing.SystemColors.Control;
            this.buttonClose.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.buttonClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonClose.ForeColor = System.Drawing.Color.Black;
            this.buttonClose.Location = new System.Drawing.Point(524, 10);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(41, 35);
            this.buttonClose.TabIndex = 49;
            this.buttonClose.Text = "X";
            this.buttonClose.UseVisualStyleBackColor = false;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonStop
            // 
            this.buttonStop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonStop.BackColor = System.Drawing.SystemColors.Control;
            this.buttonStop.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.buttonStop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonStop.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonStop.ForeColor = System.Drawing.Color.Black;
            this.buttonStop.Location = new System.Drawing.Point(220, 438);
            this.buttonStop.Name = "buttonStop";
            this.buttonStop.Size = new System.Drawing.Size(131, 35);
            this.buttonStop.TabIndex = 17;
            this.buttonStop.Text = "Stop Uploading";
            this.buttonStop.UseVisualStyleBackColor = false;
            this.buttonStop.Click += new System.EventHandler(this.button3_Click);
            // 
            // listView1
            // 
            this.listView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.HideSelection = false;
            this.listView1.Location = new System.Drawing.Point(10, 109);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(565, 321);
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Item#";
            this.columnHeader1.Width = 66;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Message";
            this.columnHeader2.Width = 358;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Status";
            this.columnHeader3.Width = 84;
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox4.Controls.Add(this.buttonClose);
            this.groupBox4.Controls.Add(this.labelFail);
            this.groupBox4.Controls.Add(this.labelSuccess);
            this.groupBox4.Controls.Add(this.label17);
            this.groupBox4.Controls.Add(this.label16);
            this.groupBox4.Controls.Add(this.toolStripStatusL1);
            this.groupBox4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox4.ForeColor = System.Drawing.Color.Black;
            this.groupBox4.Location = new System.Drawing.Point(10, 8);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(565, 95);
            this.groupBox4.TabIndex = 48;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Start Import Items Processing";
            // 
            // labelFail
            // 
            this.labelFail.AutoSize = true;
            this.labelFail.Enabled = false;
            this.labelFail.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFail.ForeColor = System.Drawing.Color.Black;
            this.labelFail.Location = new System.Drawing.Point(335, 53);
            this.labelFail.Name = "labelFail";
            this.labelFail.Size = new System.Drawing.Size(16, 17);
            this.labelFail.TabIndex = 16;
            this.labelFail.Text = "0";
            // 
            // labelSuccess
            // 
            this.labelSuccess.AutoSize = true;
            this.labelSuccess.Enabled = false;
            this.labelSuccess.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSuccess.ForeColor = System.Drawing.Color.Black;
            this.labelSuccess.Location = new System.Drawing.Point(149, 53);
            this.labelSuccess.Name = "labelSuccess";
            this.labelSuccess.Size = new System.Drawing.Size(16, 17);
            this.labelSuccess.TabIndex = 15;
            this.labelSuccess.Text = "0";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Enabled = false;
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.ForeColor = System.Drawing.Color.Black;
            this.label17.Location = new System.Drawing.Point(199, 53);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(118, 17);
            this.label17.TabIndex = 14;
            this.label17.Text = "Total Fails Items :";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Enabled = false;
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.ForeColor = System.Drawing.Color.Black;
            this.label16.Location = new System.Drawing.Point(9, 53);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(134, 17);
            this.label16.TabIndex = 13;
            this.label16.Text = "Total Upload Items :";
            // 
            // toolStripStatusL1
            // 
            this.toolStripStatusL1.AutoSize = true;
            this.toolStripStatusL1.Location = new System.Drawing.Point(6, 28);
            this.toolStripStatusL1.Name = "toolStripStatusL1";
            this.toolStripStatusL1.Size = new System.Drawing.Size(83, 17);
            this.toolStripStatusL1.TabIndex = 1;
            this.toolStripStatusL1.Text = "---------------";
            // 
            // buttonNewProccess
            // 
            this.buttonNewProccess.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonNewProccess.BackColor = System.Drawing.SystemColors.Control;
            this.buttonNewProccess.Enabled = false;
            this.buttonNewProccess.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.buttonNewProccess.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonNewProccess.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonNewProccess.ForeColor = System.Drawing.Color.Black;
            this.buttonNewProccess.Image = ((System.Drawing.Image)(resources.GetObject("buttonNewProccess.Image")));
            this.buttonNewProccess.Location = new System.Drawing.Point(10, 438);
            this.buttonNewProccess.Name = "buttonNewProccess";
            this.buttonNewProccess.Size = new System.Drawing.Size(204, 34);
            this.buttonNewProccess.TabIndex = 2;
            this.buttonNewProccess.Text = "Upload Other Files";
            this.buttonNewProccess.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonNewProccess.UseVisualStyleBackColor = false;
            this.buttonNewProccess.Click += new System.EventHandler(this.buttonNewProccess_Click);
            // 
            // buttonFinish
            // 
            this.buttonFinish.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonFinish.BackColor = System.Drawing.SystemColors.Control;
            this.buttonFinish.Enabled = false;
            this.buttonFinish.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.buttonFinish.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonFinish.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonFinish.ForeColor = System.Drawing.Color.Black;
            this.buttonFinish.Image = ((System.Drawing.Image)(resources.GetObject("buttonFinish.Image")));
            this.buttonFinish.Location = new System.Drawing.Point(472, 436);
            this.buttonFinish.Name = "buttonFinish";
            this.buttonFinish.Size = new System.Drawing.Size(103, 34);
            this.buttonFinish.TabIndex = 1;
            this.buttonFinish.Text = "Finish";
            this.buttonFinish.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.buttonFinish.UseVisualStyleBackColor = false;
            this.buttonFinish.Click += new System.EventHandler(this.buttonFinish_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar1.Location = new System.Drawing.Point(10, 121);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(565, 10);
            this.progressBar1.TabIndex = 0;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripProgressBar1,
            this.progressStatus});
            this.statusStrip1.Location = new System.Drawing.Point(0, 499);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(758, 22);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new System.Drawing.Size(100, 16);
            // 
            // progressStatus
            // 
            this.progressStatus.BackColor = System.Drawing.Color.Transparent;
            this.progressStatus.Name = "progressStatus";
            this.progressStatus.Size = new System.Drawing.Size(92, 17);
            this.progressStatus.Text = "-----------------";
            // 
            // UploadOSTFile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(758, 521);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.dotNetBarTabControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UploadOSTFile";
            this.Text = "Upload Outlook OST or PST Files";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UploadOSTFile_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.UploadOSTFile_FormClosed);
            this.Load += new System.EventHandler(this.UploadOSTFile_Load);
            this.dotNetBarTabControl1.ResumeLayout(false);
            this.tabPageIntroduction.ResumeLayout(false);
            this.tabPageIntroduction.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tabPageSource.ResumeLayout(false);
            this.tabPageSource.PerformLayout();
            this.tabPageOption.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private DotNetBarTabControl dotNetBarTabControl1;
        private TabPage tabPageIntroduction;
        private TabPage tabPageSource;
        private Label label1;
        private TreeView treeView1;
        private Button button7;
        private Button button2;
        private TabPage tabPageOption;
        private ListView listView1;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private GroupBox groupBox4;
        private Label labelFail;
        private Label labelSuccess;
        private Label label17;
        private Label label16;
        private Label toolStripStatusL1;
        private Button buttonNewProccess;
        private Button buttonFinish;
        private ProgressBar progressBar1;
        private Button buttonStop;
        private ImageList imageList2;
        private ImageList imageList1;
        private GroupBox groupBox2;
        private Button button10;
        private TextBox textBoxSource;
        private Label label5;
        private CheckBox checkBoxLoadSnap;
        private ListView listView2;
        private ColumnHeader columnHeaderSID;
        private ColumnHeader columnHeaderPath;
        private ColumnHeader columnHeaderFileName;
        private Button buttonMigrate;
        private CheckBox checkBoxCleanServer;
        private CheckBox checkBoxCleanLocal;
        private StatusStrip statusStrip1;
        private ToolStripProgressBar toolStripProgressBar1;
        private ToolStripStatusLabel progressStatus;
        private CheckBox checkBoxCorrupted;
        private Button buttonClose;
    }
}
