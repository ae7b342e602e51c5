namespace DC200
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.gbProfile1 = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cmdSave = new System.Windows.Forms.Button();
            this.Inputs = new System.Windows.Forms.GroupBox();
            this.cmdLoad = new System.Windows.Forms.Button();
            this.cmdNew = new System.Windows.Forms.Button();
            this.cmdSaveAs = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtFileName = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.txtIP = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cboLoop = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.numAddress = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.cmdConnect = new System.Windows.Forms.Button();
            this.cmdDrop = new System.Windows.Forms.Button();
            this.tmrWritePoll = new System.Windows.Forms.Timer(this.components);
            this.tmrRead = new System.Windows.Forms.Timer(this.components);
            this.cmdRead = new System.Windows.Forms.Button();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.cmdClear = new System.Windows.Forms.Button();
            this.cmdSelectAll = new System.Windows.Forms.Button();
            this.cmdClean = new System.Windows.Forms.Button();
            this.cmdClose = new System.Windows.Forms.Button();
            this.cmdSendVerify = new System.Windows.Forms.Button();
            this.tmrSendVerify = new System.Windows.Forms.Timer(this.components);
            this.chkPoll = new System.Windows.Forms.CheckBox();
            this.tmrPoll = new System.Windows.Forms.Timer(this.components);
            this.lbInputs = new System.Windows.Forms.ListBox();
            this.cmdPollInputs = new System.Windows.Forms.Button();
            this.cmdSend = new System.Windows.Forms.Button();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.mnuOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.ucGroups4 = new DC200.UCGroups();
            this.ucGroups3 = new DC200.UCGroups();
            this.ucGroups2 = new DC200.UCGroups();
            this.ucGroups1 = new DC200.UCGroups();
            this.inputCntl8 = new DC200.InputCntl();
            this.inputCntl7 = new DC200.InputCntl();
            this.inputCntl6 = new DC200.InputCntl();
            this.inputCntl5 = new DC200.InputCntl();
            this.inputCntl4 = new DC200.InputCntl();
            this.inputCntl3 = new DC200.InputCntl();
            this.inputCntl2 = new DC200.InputCntl();
            this.inputCntl1 = new DC200.InputCntl();
            this.gbProfile1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.Inputs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAddress)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbProfile1
            // 
            this.gbProfile1.Controls.Add(this.inputCntl4);
            this.gbProfile1.Controls.Add(this.inputCntl3);
            this.gbProfile1.Controls.Add(this.inputCntl2);
            this.gbProfile1.Controls.Add(this.inputCntl1);
            this.gbProfile1.Location = new System.Drawing.Point(12, 243);
            this.gbProfile1.Name = "gbProfile1";
            this.gbProfile1.Size = new System.Drawing.Size(980, 191);
            this.gbProfile1.TabIndex = 0;
            this.gbProfile1.TabStop = false;
            this.gbProfile1.Text = "Profile 1";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.inputCntl8);
            this.groupBox1.Controls.Add(this.inputCntl7);
            this.groupBox1.Controls.Add(this.inputCntl6);
            this.groupBox1.Controls.Add(this.inputCntl5);
            this.groupBox1.Location = new System.Drawing.Point(12, 431);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(974, 191);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Profile 2";
            // 
            // cmdSave
            // 
            this.cmdSave.Location = new System.Drawing.Point(229, 635);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(75, 23);
            this.cmdSave.TabIndex = 2;
            this.cmdSave.Text = "Save";
            this.cmdSave.UseVisualStyleBackColor = true;
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // Inputs
            // 
            this.Inputs.Controls.Add(this.ucGroups4);
            this.Inputs.Controls.Add(this.ucGroups3);
            this.Inputs.Controls.Add(this.ucGroups2);
            this.Inputs.Controls.Add(this.ucGroups1);
            this.Inputs.Location = new System.Drawing.Point(12, 107);
            this.Inputs.Name = "Inputs";
            this.Inputs.Size = new System.Drawing.Size(980, 135);
            this.Inputs.TabIndex = 3;
            this.Inputs.TabStop = false;
            this.Inputs.Text = "Inputs";
            // 
            // cmdLoad
            // 
            this.cmdLoad.Location = new System.Drawing.Point(395, 635);
            this.cmdLoad.Name = "cmdLoad";
            this.cmdLoad.Size = new System.Drawing.Size(75, 23);
            this.cmdLoad.TabIndex = 4;
            this.cmdLoad.Text = "Load";
            this.cmdLoad.UseVisualStyleBackColor = true;
            this.cmdLoad.Click += new System.EventHandler(this.cmdLoad_Click);
            // 
            // cmdNew
            // 
            this.cmdNew.Location = new System.Drawing.Point(63, 635);
            this.cmdNew.Name = "cmdNew";
            this.cmdNew.Size = new System.Drawing.Size(75, 23);
            this.cmdNew.TabIndex = 5;
            this.cmdNew.Text = "New";
            this.cmdNew.UseVisualStyleBackColor = true;
            this.cmdNew.Click += new System.EventHandler(this.cmdNew_Click);
            // 
            // cmdSaveAs
            // 
            this.cmdSaveAs.Location = new System.Drawing.Point(312, 635);
            this.cmdSaveAs.Name = "cmdSaveAs";
            this.cmdSaveAs.Size = new System.Drawing.Size(75, 23);
            this.cmdSaveAs.TabIndex = 6;
            this.cmdSaveAs.Text = "SaveAs";
            this.cmdSaveAs.UseVisualStyleBackColor = true;
            this.cmdSaveAs.Click += new System.EventHandler(this.cmdSaveAs_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(30, 44);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(52, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Filename:";
            // 
            // txtFileName
            // 
            this.txtFileName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtFileName.Location = new System.Drawing.Point(88, 43);
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.Size = new System.Drawing.Size(817, 18);
            this.txtFileName.TabIndex = 8;
            this.txtFileName.TextChanged += new System.EventHandler(this.txtFileName_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 73);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(54, 13);
            this.label2.TabIndex = 9;
            this.label2.Text = "Controller:";
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(75, 71);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(124, 20);
            this.txtDescription.TabIndex = 10;
            // 
            // txtIP
            // 
            this.txtIP.Location = new System.Drawing.Point(235, 71);
            this.txtIP.Name = "txtIP";
            this.txtIP.Size = new System.Drawing.Size(124, 20);
            this.txtIP.TabIndex = 12;
            this.txtIP.Text = "192.168.0.52";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(209, 73);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(20, 13);
            this.label3.TabIndex = 11;
            this.label3.Text = "IP:";
            // 
            // cboLoop
            // 
            this.cboLoop.FormattingEnabled = true;
            this.cboLoop.Items.AddRange(new object[] {
            "DALI A",
            "DALI B"});
            this.cboLoop.Location = new System.Drawing.Point(420, 70);
            this.cboLoop.Name = "cboLoop";
            this.cboLoop.Size = new System.Drawing.Size(121, 21);
            this.cboLoop.TabIndex = 13;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(380, 73);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(30, 13);
            this.label4.TabIndex = 14;
            this.label4.Text = "Line:";
            // 
            // numAddress
            // 
            this.numAddress.Location = new System.Drawing.Point(609, 71);
            this.numAddress.Maximum = new decimal(new int[] {
            63,
            0,
            0,
            0});
            this.numAddress.Name = "numAddress";
            this.numAddress.Size = new System.Drawing.Size(59, 20);
            this.numAddress.TabIndex = 15;
            this.numAddress.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(555, 73);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(48, 13);
            this.label5.TabIndex = 16;
            this.label5.Text = "Address:";
            // 
            // cmdConnect
            // 
            this.cmdConnect.Location = new System.Drawing.Point(478, 635);
            this.cmdConnect.Name = "cmdConnect";
            this.cmdConnect.Size = new System.Drawing.Size(75, 23);
            this.cmdConnect.TabIndex = 17;
            this.cmdConnect.Text = "Connect";
            this.cmdConnect.UseVisualStyleBackColor = true;
            this.cmdConnect.Click += new System.EventHandler(this.cmdConnect_Click);
            // 
            // cmdDrop
            // 
            this.cmdDrop.Location = new System.Drawing.Point(727, 635);
            this.cmdDrop.Name = "cmdDrop";
            this.cmdDrop.Size = new System.Drawing.Size(75, 23);
            this.cmdDrop.TabIndex = 19;
            this.cmdDrop.Text = "Disconnect";
            this.cmdDrop.UseVisualStyleBackColor = true;
            this.cmdDrop.Click += new System.EventHandler(this.cmdDrop_Click);
            // 
            // tmrWritePoll
            // 
            this.tmrWritePoll.Interval = 500;
            this.tmrWritePoll.Tick += new System.EventHandler(this.tmrWritePoll_Tick);
            // 
            // tmrRead
            // 
            this.tmrRead.Interval = 500;
            this.tmrRead.Tick += new System.EventHandler(this.tmrRead_Tick);
            // 
            // cmdRead
            // 
            this.cmdRead.Enabled = false;
            this.cmdRead.Location = new System.Drawing.Point(561, 635);
            this.cmdRead.Name = "cmdRead";
            this.cmdRead.Size = new System.Drawing.Size(75, 23);
            this.cmdRead.TabIndex = 20;
            this.cmdRead.Text = "Read";
            this.cmdRead.UseVisualStyleBackColor = true;
            this.cmdRead.Click += new System.EventHandler(this.cmdRead_Click);
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(1, 674);
            this.progressBar.Maximum = 49;
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(1021, 23);
            this.progressBar.TabIndex = 21;
            this.progressBar.Click += new System.EventHandler(this.progressBar_Click);
            // 
            // cmdClear
            // 
            this.cmdClear.Location = new System.Drawing.Point(843, 64);
            this.cmdClear.Name = "cmdClear";
            this.cmdClear.Size = new System.Drawing.Size(75, 23);
            this.cmdClear.TabIndex = 22;
            this.cmdClear.Text = "Clear all";
            this.cmdClear.UseVisualStyleBackColor = true;
            this.cmdClear.Click += new System.EventHandler(this.cmdClear_Click);
            // 
            // cmdSelectAll
            // 
            this.cmdSelectAll.Location = new System.Drawing.Point(843, 88);
            this.cmdSelectAll.Name = "cmdSelectAll";
            this.cmdSelectAll.Size = new System.Drawing.Size(75, 23);
            this.cmdSelectAll.TabIndex = 23;
            this.cmdSelectAll.Text = "Select all";
            this.cmdSelectAll.UseVisualStyleBackColor = true;
            this.cmdSelectAll.Click += new System.EventHandler(this.cmdSelectAll_Click);
            // 
            // cmdClean
            // 
            this.cmdClean.Location = new System.Drawing.Point(146, 635);
            this.cmdClean.Name = "cmdClean";
            this.cmdClean.Size = new System.Drawing.Size(75, 23);
            this.cmdClean.TabIndex = 24;
            this.cmdClean.Text = "Clear";
            this.cmdClean.UseVisualStyleBackColor = true;
            this.cmdClean.Click += new System.EventHandler(this.cmdClean_Click);
            // 
            // cmdClose
            // 
            this.cmdClose.Location = new System.Drawing.Point(917, 635);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(75, 23);
            this.cmdClose.TabIndex = 25;
            this.cmdClose.Text = "Close";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // cmdSendVerify
            // 
            this.cmdSendVerify.Enabled = false;
            this.cmdSendVerify.Location = new System.Drawing.Point(644, 635);
            this.cmdSendVerify.Name = "cmdSendVerify";
            this.cmdSendVerify.Size = new System.Drawing.Size(75, 23);
            this.cmdSendVerify.TabIndex = 27;
            this.cmdSendVerify.Text = "Write";
            this.cmdSendVerify.UseVisualStyleBackColor = true;
            this.cmdSendVerify.Click += new System.EventHandler(this.cmdSendVerify_Click);
            // 
            // tmrSendVerify
            // 
            this.tmrSendVerify.Interval = 500;
            this.tmrSendVerify.Tick += new System.EventHandler(this.tmrSendVerify_Tick);
            // 
            // chkPoll
            // 
            this.chkPoll.AutoSize = true;
            this.chkPoll.Enabled = false;
            this.chkPoll.Location = new System.Drawing.Point(924, 64);
            this.chkPoll.Name = "chkPoll";
            this.chkPoll.Size = new System.Drawing.Size(43, 17);
            this.chkPoll.TabIndex = 28;
            this.chkPoll.Text = "Poll";
            this.chkPoll.UseVisualStyleBackColor = true;
            this.chkPoll.Visible = false;
            this.chkPoll.CheckedChanged += new System.EventHandler(this.chkPoll_CheckedChanged);
            // 
            // tmrPoll
            // 
            this.tmrPoll.Interval = 1000;
            this.tmrPoll.Tick += new System.EventHandler(this.tmrPoll_Tick);
            // 
            // lbInputs
            // 
            this.lbInputs.FormattingEnabled = true;
            this.lbInputs.Location = new System.Drawing.Point(960, 126);
            this.lbInputs.Name = "lbInputs";
            this.lbInputs.Size = new System.Drawing.Size(62, 485);
            this.lbInputs.TabIndex = 29;
            this.lbInputs.Visible = false;
            this.lbInputs.DoubleClick += new System.EventHandler(this.lbInputs_DoubleClick);
            // 
            // cmdPollInputs
            // 
            this.cmdPollInputs.Location = new System.Drawing.Point(700, 71);
            this.cmdPollInputs.Name = "cmdPollInputs";
            this.cmdPollInputs.Size = new System.Drawing.Size(75, 23);
            this.cmdPollInputs.TabIndex = 30;
            this.cmdPollInputs.Text = "Poll inputs";
            this.cmdPollInputs.UseVisualStyleBackColor = true;
            this.cmdPollInputs.Click += new System.EventHandler(this.cmdPollInputs_Click);
            // 
            // cmdSend
            // 
            this.cmdSend.Enabled = false;
            this.cmdSend.Location = new System.Drawing.Point(810, 635);
            this.cmdSend.Name = "cmdSend";
            this.cmdSend.Size = new System.Drawing.Size(75, 23);
            this.cmdSend.TabIndex = 31;
            this.cmdSend.Text = "Send";
            this.cmdSend.UseVisualStyleBackColor = true;
            this.cmdSend.Click += new System.EventHandler(this.cmdSend_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuOptions});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1041, 24);
            this.menuStrip1.TabIndex = 32;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // mnuOptions
            // 
            this.mnuOptions.Name = "mnuOptions";
            this.mnuOptions.Size = new System.Drawing.Size(61, 20);
            this.mnuOptions.Text = "Options";
            this.mnuOptions.Click += new System.EventHandler(this.mnuOptions_Click);
            // 
            // ucGroups4
            // 
            this.ucGroups4.Description = "label1";
            this.ucGroups4.Download = false;
            this.ucGroups4.flags = 0;
            this.ucGroups4.GroupLower = 0;
            this.ucGroups4.GroupUpper = 0;
            this.ucGroups4.Inverted = false;
            this.ucGroups4.Location = new System.Drawing.Point(6, 103);
            this.ucGroups4.Name = "ucGroups4";
            this.ucGroups4.Size = new System.Drawing.Size(918, 28);
            this.ucGroups4.TabIndex = 3;
            // 
            // ucGroups3
            // 
            this.ucGroups3.Description = "label1";
            this.ucGroups3.Download = false;
            this.ucGroups3.flags = 0;
            this.ucGroups3.GroupLower = 0;
            this.ucGroups3.GroupUpper = 0;
            this.ucGroups3.Inverted = false;
            this.ucGroups3.Location = new System.Drawing.Point(6, 75);
            this.ucGroups3.Name = "ucGroups3";
            this.ucGroups3.Size = new System.Drawing.Size(918, 28);
            this.ucGroups3.TabIndex = 2;
            // 
            // ucGroups2
            // 
            this.ucGroups2.Description = "label1";
            this.ucGroups2.Download = false;
            this.ucGroups2.flags = 0;
            this.ucGroups2.GroupLower = 0;
            this.ucGroups2.GroupUpper = 0;
            this.ucGroups2.Inverted = false;
            this.ucGroups2.Location = new System.Drawing.Point(6, 47);
            this.ucGroups2.Name = "ucGroups2";
            this.ucGroups2.Size = new System.Drawing.Size(918, 28);
            this.ucGroups2.TabIndex = 1;
            // 
            // ucGroups1
            // 
            this.ucGroups1.Description = "label1";
            this.ucGroups1.Download = false;
            this.ucGroups1.flags = 0;
            this.ucGroups1.GroupLower = 0;
            this.ucGroups1.GroupUpper = 0;
            this.ucGroups1.Inverted = false;
            this.ucGroups1.Location = new System.Drawing.Point(6, 19);
            this.ucGroups1.Name = "ucGroups1";
            this.ucGroups1.Size = new System.Drawing.Size(918, 28);
            this.ucGroups1.TabIndex = 0;
            // 
            // inputCntl8
            // 
            this.inputCntl8.Command = 0;
            this.inputCntl8.Config = 0;
            this.inputCntl8.Description = "label1";
            this.inputCntl8.Download = false;
            this.inputCntl8.Location = new System.Drawing.Point(21, 147);
            this.inputCntl8.Name = "inputCntl8";
            this.inputCntl8.Override = 20;
            this.inputCntl8.Size = new System.Drawing.Size(935, 37);
            this.inputCntl8.TabIndex = 4;
            this.inputCntl8.Warning = 5;
            // 
            // inputCntl7
            // 
            this.inputCntl7.Command = 0;
            this.inputCntl7.Config = 0;
            this.inputCntl7.Description = "label1";
            this.inputCntl7.Download = false;
            this.inputCntl7.Location = new System.Drawing.Point(21, 104);
            this.inputCntl7.Name = "inputCntl7";
            this.inputCntl7.Override = 20;
            this.inputCntl7.Size = new System.Drawing.Size(935, 37);
            this.inputCntl7.TabIndex = 3;
            this.inputCntl7.Warning = 5;
            // 
            // inputCntl6
            // 
            this.inputCntl6.Command = 0;
            this.inputCntl6.Config = 0;
            this.inputCntl6.Description = "label1";
            this.inputCntl6.Download = false;
            this.inputCntl6.Location = new System.Drawing.Point(21, 61);
            this.inputCntl6.Name = "inputCntl6";
            this.inputCntl6.Override = 20;
            this.inputCntl6.Size = new System.Drawing.Size(935, 37);
            this.inputCntl6.TabIndex = 1;
            this.inputCntl6.Warning = 5;
            // 
            // inputCntl5
            // 
            this.inputCntl5.Command = 0;
            this.inputCntl5.Config = 0;
            this.inputCntl5.Description = "label1";
            this.inputCntl5.Download = false;
            this.inputCntl5.Location = new System.Drawing.Point(21, 20);
            this.inputCntl5.Name = "inputCntl5";
            this.inputCntl5.Override = 20;
            this.inputCntl5.Size = new System.Drawing.Size(947, 37);
            this.inputCntl5.TabIndex = 0;
            this.inputCntl5.Warning = 5;
            // 
            // inputCntl4
            // 
            this.inputCntl4.Command = 0;
            this.inputCntl4.Config = 0;
            this.inputCntl4.Description = "label1";
            this.inputCntl4.Download = false;
            this.inputCntl4.Location = new System.Drawing.Point(21, 147);
            this.inputCntl4.Name = "inputCntl4";
            this.inputCntl4.Override = 20;
            this.inputCntl4.Size = new System.Drawing.Size(903, 37);
            this.inputCntl4.TabIndex = 4;
            this.inputCntl4.Warning = 5;
            // 
            // inputCntl3
            // 
            this.inputCntl3.Command = 0;
            this.inputCntl3.Config = 0;
            this.inputCntl3.Description = "label1";
            this.inputCntl3.Download = false;
            this.inputCntl3.Location = new System.Drawing.Point(21, 104);
            this.inputCntl3.Name = "inputCntl3";
            this.inputCntl3.Override = 20;
            this.inputCntl3.Size = new System.Drawing.Size(903, 37);
            this.inputCntl3.TabIndex = 3;
            this.inputCntl3.Warning = 5;
            // 
            // inputCntl2
            // 
            this.inputCntl2.Command = 0;
            this.inputCntl2.Config = 0;
            this.inputCntl2.Description = "label1";
            this.inputCntl2.Download = false;
            this.inputCntl2.Location = new System.Drawing.Point(21, 61);
            this.inputCntl2.Name = "inputCntl2";
            this.inputCntl2.Override = 20;
            this.inputCntl2.Size = new System.Drawing.Size(903, 37);
            this.inputCntl2.TabIndex = 1;
            this.inputCntl2.Warning = 5;
            // 
            // inputCntl1
            // 
            this.inputCntl1.Command = 0;
            this.inputCntl1.Config = 0;
            this.inputCntl1.Description = "label1";
            this.inputCntl1.Download = false;
            this.inputCntl1.Location = new System.Drawing.Point(21, 18);
            this.inputCntl1.Name = "inputCntl1";
            this.inputCntl1.Override = 20;
            this.inputCntl1.Size = new System.Drawing.Size(903, 37);
            this.inputCntl1.TabIndex = 0;
            this.inputCntl1.Warning = 5;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(1041, 698);
            this.Controls.Add(this.cmdSend);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.cmdPollInputs);
            this.Controls.Add(this.lbInputs);
            this.Controls.Add(this.chkPoll);
            this.Controls.Add(this.cmdSendVerify);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.cmdClean);
            this.Controls.Add(this.cmdSelectAll);
            this.Controls.Add(this.cmdClear);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.cmdRead);
            this.Controls.Add(this.cmdDrop);
            this.Controls.Add(this.cmdConnect);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.numAddress);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cboLoop);
            this.Controls.Add(this.txtIP);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtFileName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmdSaveAs);
            this.Controls.Add(this.cmdNew);
            this.Controls.Add(this.cmdLoad);
            this.Controls.Add(this.Inputs);
            this.Controls.Add(this.cmdSave);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gbProfile1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.Text = "DCDALIO Editor";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.gbProfile1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.Inputs.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numAddress)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.GroupBox gbProfile1;
        private InputCntl inputCntl4;
        private InputCntl inputCntl3;
        private InputCntl inputCntl2;
        private InputCntl inputCntl1;
        private System.Windows.Forms.GroupBox groupBox1;
        private InputCntl inputCntl8;
        private InputCntl inputCntl7;
        private InputCntl inputCntl6;
        private InputCntl inputCntl5;
        private System.Windows.Forms.Button cmdSave;
        private System.Windows.Forms.GroupBox Inputs;
        private UCGroups ucGroups2;
        private UCGroups ucGroups1;
        private UCGroups ucGroups4;
        private UCGroups ucGroups3;
        private System.Windows.Forms.Button cmdLoad;
        private System.Windows.Forms.Button cmdNew;
        private System.Windows.Forms.Button cmdSaveAs;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label txtFileName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.TextBox txtIP;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cboLoop;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown numAddress;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button cmdConnect;
        private System.Windows.Forms.Button cmdDrop;
        private System.Windows.Forms.Timer tmrWritePoll;
        private System.Windows.Forms.Timer tmrRead;
        private System.Windows.Forms.Button cmdRead;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Button cmdClear;
        private System.Windows.Forms.Button cmdSelectAll;
        private System.Windows.Forms.Button cmdClean;
        private System.Windows.Forms.Button cmdClose;
        private System.Windows.Forms.Button cmdSendVerify;
        private System.Windows.Forms.Timer tmrSendVerify;
        private System.Windows.Forms.CheckBox chkPoll;
        private System.Windows.Forms.Timer tmrPoll;
        private System.Windows.Forms.ListBox lbInputs;
        private System.Windows.Forms.Button cmdPollInputs;
        private System.Windows.Forms.Button cmdSend;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mnuOptions;
    }
}
