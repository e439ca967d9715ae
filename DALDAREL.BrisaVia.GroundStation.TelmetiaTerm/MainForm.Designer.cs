namespace DALDAREL.BrisaVia.GroundStation.TelmetiaTerm
{
    partial class MainForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows フォーム デザイナーで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.tabControlTerminal = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.label13 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.Btn_code_analyze = new System.Windows.Forms.Button();
			this.textBoxCodeAnalyze = new System.Windows.Forms.TextBox();
			this.debugbox = new System.Windows.Forms.TextBox();
			this.TextBoxCodeFileName = new System.Windows.Forms.TextBox();
			this.ButtonReadCodeFile = new System.Windows.Forms.Button();
			this.tabPageConnect = new System.Windows.Forms.TabPage();
			this.label9 = new System.Windows.Forms.Label();
			this.checkBoxConnectTncMultiplexer = new System.Windows.Forms.CheckBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.propertyPanelDeviceSettings = new PropertyPanel();
			this.checkBoxConnectAshidaTnc = new System.Windows.Forms.CheckBox();
			this.groupBoxTncMultiplexer = new System.Windows.Forms.GroupBox();
			this.buttonTncMultiplexerAllAx25 = new System.Windows.Forms.Button();
			this.groupBoxTncIc910 = new System.Windows.Forms.GroupBox();
			this.radioButtonIc910Srll = new System.Windows.Forms.RadioButton();
			this.radioButtonIc910Ax25 = new System.Windows.Forms.RadioButton();
			this.groupBoxTncFt847 = new System.Windows.Forms.GroupBox();
			this.radioButtonFt847Srll = new System.Windows.Forms.RadioButton();
			this.radioButtonFt847Ax25 = new System.Windows.Forms.RadioButton();
			this.groupBoxTncFt736 = new System.Windows.Forms.GroupBox();
			this.radioButtonFt736Srll = new System.Windows.Forms.RadioButton();
			this.radioButtonFt736Ax25 = new System.Windows.Forms.RadioButton();
			this.checkBoxConnectUplinkTncFt736 = new System.Windows.Forms.CheckBox();
			this.checkBoxConnectUplinkTncIc910 = new System.Windows.Forms.CheckBox();
			this.checkBoxConnectDownlinkTnc = new System.Windows.Forms.CheckBox();
			this.tabPageConnectAmateur = new System.Windows.Forms.TabPage();
			this.label10 = new System.Windows.Forms.Label();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.propertyPanel1 = new PropertyPanel();
			this.tabPageControl = new System.Windows.Forms.TabPage();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel4 = new System.Windows.Forms.Panel();
			this.listViewTemplateCommandList = new System.Windows.Forms.ListView();
			this.columnHeaderDescription = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderCommand = new System.Windows.Forms.ColumnHeader();
			this.contextMenuStripTemplateCommand = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.toolStripMenuItemDeleteTemplateCommand = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemTakeUpTemplateCommandItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemTakeDownTemplateCommandItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemAddTemplateCommandItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripTextBoxCommandDescription = new System.Windows.Forms.ToolStripTextBox();
			this.panel5 = new System.Windows.Forms.Panel();
			this.textBoxFilenameOfTemplateCommandList = new System.Windows.Forms.TextBox();
			this.buttonOpenTemplateCommandList = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.groupBoxUplinkChannel = new System.Windows.Forms.GroupBox();
			this.radioButtonUplinkIn1200MHz = new System.Windows.Forms.RadioButton();
			this.radioButtonUplinkIn145MHz = new System.Windows.Forms.RadioButton();
			this.textBoxCommandHex = new System.Windows.Forms.TextBox();
			this.textBoxCommandText = new System.Windows.Forms.TextBox();
			this.checkBoxSuspendSendCommand = new System.Windows.Forms.CheckBox();
			this.labelCommandText = new System.Windows.Forms.Label();
			this.labelPooledCommandCount = new System.Windows.Forms.Label();
			this.labelCommandHex = new System.Windows.Forms.Label();
			this.buttonCancelCommand = new System.Windows.Forms.Button();
			this.buttonSendCommandHex = new System.Windows.Forms.Button();
			this.buttonInterruptCommandHex = new System.Windows.Forms.Button();
			this.groupBoxSrllTncMode = new System.Windows.Forms.GroupBox();
			this.radioButtonUplinkAfskAx25 = new System.Windows.Forms.RadioButton();
			this.radioButtonUplinkGmskAx25 = new System.Windows.Forms.RadioButton();
			this.radioButtonUplinkAfskSrll = new System.Windows.Forms.RadioButton();
			this.radioButtonUplinkGmskSrll = new System.Windows.Forms.RadioButton();
			this.buttonInsertTextToCommand = new System.Windows.Forms.Button();
			this.textBoxUplinkTncReceivedMessage = new System.Windows.Forms.TextBox();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusLabelCommandHints = new System.Windows.Forms.ToolStripStatusLabel();
			this.menuStripCommand = new System.Windows.Forms.MenuStrip();
			this.specialToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.setTimeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			System.Windows.Forms.ToolStripMenuItem sendSetTimeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.editSetTimeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.setTle1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.発行時間指定ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.tabPageASCII = new System.Windows.Forms.TabPage();
			this.textBoxASCII = new System.Windows.Forms.TextBox();
			this.tabPageHex = new System.Windows.Forms.TabPage();
			this.textBoxHex = new System.Windows.Forms.TextBox();
			this.tabPageAnalyse = new System.Windows.Forms.TabPage();
			this.propertyViewTemperature = new PropertyView();
			this.propertyViewEpsDataset = new PropertyView();
			this.propertyViewPdaStatus = new PropertyView();
			this.propertyViewSatelliteStatus = new PropertyView();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.labelCommTime = new System.Windows.Forms.Label();
			this.textBoxOsTime = new System.Windows.Forms.TextBox();
			this.labelOsTime = new System.Windows.Forms.Label();
			this.textBoxSatelliteTime = new System.Windows.Forms.TextBox();
			this.labelPdaTime = new System.Windows.Forms.Label();
			this.tabPageAnalyse2 = new System.Windows.Forms.TabPage();
			this.label11 = new System.Windows.Forms.Label();
			this.propertyViewCommHouseKeeping = new PropertyView();
			this.tabPageData = new System.Windows.Forms.TabPage();
			this.tabPagePicture = new System.Windows.Forms.TabPage();
			this.button1 = new System.Windows.Forms.Button();
			this.buttonResendPictureOrder = new System.Windows.Forms.Button();
			this.textBoxResendPictureOrder = new System.Windows.Forms.TextBox();
			this.buttonResendPictureDeleteOrder = new System.Windows.Forms.Button();
			this.textBoxResendPictureDeleteOrder = new System.Windows.Forms.TextBox();
			this.buttonSendPictureOrder = new System.Windows.Forms.Button();
			this.buttonSendPictureDeleteOrder = new System.Windows.Forms.Button();
			this.textBoxPictureSendOrder = new System.Windows.Forms.TextBox();
			this.textBoxPictureDeleteOrder = new System.Windows.Forms.TextBox();
			this.panelPictureProgress = new System.Windows.Forms.Panel();
			this.buttonPictureRefresh = new System.Windows.Forms.Button();
			this.labelDownloadImageType = new System.Windows.Forms.Label();
			this.buttonPicturePreview = new System.Windows.Forms.Button();
			this.buttonImageDownlink = new System.Windows.Forms.Button();
			this.comboBoxDownloadImageFormat = new System.Windows.Forms.ComboBox();
			this.labelDownloadImageID = new System.Windows.Forms.Label();
			this.comboBoxDownloadImageID = new System.Windows.Forms.ComboBox();
			this.checkBoxPictureUplink = new System.Windows.Forms.CheckBox();
			this.tabPageFileUpdate = new System.Windows.Forms.TabPage();
			this.buttonSendUpdateDataAll = new System.Windows.Forms.Button();
			this.buttonClearUpdateRequestDisplay = new System.Windows.Forms.Button();
			this.buttonDeleteUpdateSegment = new System.Windows.Forms.Button();
			this.labelMd5OnSat = new System.Windows.Forms.Label();
			this.textBoxMd5OnSatellite = new System.Windows.Forms.TextBox();
			this.labelMd5OnGround = new System.Windows.Forms.Label();
			this.textBoxMd5OnGround = new System.Windows.Forms.TextBox();
			this.textBoxUpdateOtherFilename = new System.Windows.Forms.TextBox();
			this.buttonUpdateReplace = new System.Windows.Forms.Button();
			this.buttonChangeUpdateMode = new System.Windows.Forms.Button();
			this.buttonRefreshUpdate = new System.Windows.Forms.Button();
			this.listViewUpdateRequestNumber = new System.Windows.Forms.ListView();
			this.groupBoxUpdateDivide = new System.Windows.Forms.GroupBox();
			this.radioButtonUpdateDivide_64 = new System.Windows.Forms.RadioButton();
			this.radioButtonUpdateDivide_32 = new System.Windows.Forms.RadioButton();
			this.radioButtonUpdateDivide_16 = new System.Windows.Forms.RadioButton();
			this.buttonSendUpdateData = new System.Windows.Forms.Button();
			this.buttonUpdateFileSelect = new System.Windows.Forms.Button();
			this.labelUpdateFilename = new System.Windows.Forms.Label();
			this.textBoxUpdateFilename = new System.Windows.Forms.TextBox();
			this.groupBoxUpdateFile = new System.Windows.Forms.GroupBox();
			this.radioButtonUpdateOther = new System.Windows.Forms.RadioButton();
			this.radioButtonUpdatePicture = new System.Windows.Forms.RadioButton();
			this.radioButtonUpdateAcs = new System.Windows.Forms.RadioButton();
			this.radioButtonUpdateAds = new System.Windows.Forms.RadioButton();
			this.radioButtonUpdateMain = new System.Windows.Forms.RadioButton();
			this.tabPageFileDownload = new System.Windows.Forms.TabPage();
			this.buttonFileDownloadSaveAs = new System.Windows.Forms.Button();
			this.buttonResendFileDownloadOrder = new System.Windows.Forms.Button();
			this.textBoxFileDownloadResendOrder = new System.Windows.Forms.TextBox();
			this.buttonResendFileDownloadDeleteOrder = new System.Windows.Forms.Button();
			this.textBoxFileDownloadResendDeleteOrder = new System.Windows.Forms.TextBox();
			this.buttonSendFileDownloadOrder = new System.Windows.Forms.Button();
			this.buttonSendFileDownloadDeleteOrder = new System.Windows.Forms.Button();
			this.textBoxFileDownloadSendOrder = new System.Windows.Forms.TextBox();
			this.textBoxFileDownloadSendDeleteOrder = new System.Windows.Forms.TextBox();
			this.panelFileDownloadProgress = new System.Windows.Forms.Panel();
			this.buttonDownloadSaveFileOpen = new System.Windows.Forms.Button();
			this.textBoxDownloadSaveFilePath = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.buttonFileDownloadRefresh = new System.Windows.Forms.Button();
			this.buttonDownloadSet = new System.Windows.Forms.Button();
			this.textBoxDownloadFilePath = new System.Windows.Forms.TextBox();
			this.labelDownloadFilePath = new System.Windows.Forms.Label();
			this.tabPageCommMemory = new System.Windows.Forms.TabPage();
			this.buttonCommMemorySave = new System.Windows.Forms.Button();
			this.buttonCommMemoryClear = new System.Windows.Forms.Button();
			this.buttonCommMemoryShow = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.numericUpDownCommMemoryDisplaySize = new System.Windows.Forms.NumericUpDown();
			this.label2 = new System.Windows.Forms.Label();
			this.numericUpDownCommMemoryDownDisplayAddress = new System.Windows.Forms.NumericUpDown();
			this.panelCommMemory = new System.Windows.Forms.Panel();
			this.richTextBoxCommMemoryASCII = new System.Windows.Forms.RichTextBox();
			this.richTextBoxCommMemoryHex = new System.Windows.Forms.RichTextBox();
			this.richTextBoxCommMemoryAddress = new System.Windows.Forms.RichTextBox();
			this.tabPageRawData = new System.Windows.Forms.TabPage();
			this.textBoxDownlinkRawData = new System.Windows.Forms.TextBox();
			this.menuStripMainForm = new System.Windows.Forms.MenuStrip();
			this.toolStripMenuItemTncControl = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemModeAfsk = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemModeGmsk = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemClearTncTextBox = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemCopyTnc = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemCopyTncAscii = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemCopyTncHex = new System.Windows.Forms.ToolStripMenuItem();
			this.timerSendCommand = new System.Windows.Forms.Timer(this.components);
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.textBox3 = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.toolTipMainForm = new System.Windows.Forms.ToolTip(this.components);
			this.tabControlTerminal.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPageConnect.SuspendLayout();
			this.groupBoxTncMultiplexer.SuspendLayout();
			this.groupBoxTncIc910.SuspendLayout();
			this.groupBoxTncFt847.SuspendLayout();
			this.groupBoxTncFt736.SuspendLayout();
			this.tabPageConnectAmateur.SuspendLayout();
			this.tabPageControl.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel4.SuspendLayout();
			this.contextMenuStripTemplateCommand.SuspendLayout();
			this.panel5.SuspendLayout();
			this.panel1.SuspendLayout();
			this.groupBoxUplinkChannel.SuspendLayout();
			this.groupBoxSrllTncMode.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.menuStripCommand.SuspendLayout();
			this.tabPageASCII.SuspendLayout();
			this.tabPageHex.SuspendLayout();
			this.tabPageAnalyse.SuspendLayout();
			this.tabPageAnalyse2.SuspendLayout();
			this.tabPagePicture.SuspendLayout();
			this.tabPageFileUpdate.SuspendLayout();
			this.groupBoxUpdateDivide.SuspendLayout();
			this.groupBoxUpdateFile.SuspendLayout();
			this.tabPageFileDownload.SuspendLayout();
			this.tabPageCommMemory.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownCommMemoryDisplaySize)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownCommMemoryDownDisplayAddress)).BeginInit();
			this.panelCommMemory.SuspendLayout();
			this.tabPageRawData.SuspendLayout();
			this.menuStripMainForm.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControlTerminal
			// 
			this.tabControlTerminal.Controls.Add(this.tabPage1);
			this.tabControlTerminal.Controls.Add(this.tabPageConnect);
			this.tabControlTerminal.Controls.Add(this.tabPageConnectAmateur);
			this.tabControlTerminal.Controls.Add(this.tabPageControl);
			this.tabControlTerminal.Controls.Add(this.tabPageASCII);
			this.tabControlTerminal.Controls.Add(this.tabPageHex);
			this.tabControlTerminal.Controls.Add(this.tabPageAnalyse);
			this.tabControlTerminal.Controls.Add(this.tabPageAnalyse2);
			this.tabControlTerminal.Controls.Add(this.tabPageData);
			this.tabControlTerminal.Controls.Add(this.tabPagePicture);
			this.tabControlTerminal.Controls.Add(this.tabPageFileUpdate);
			this.tabControlTerminal.Controls.Add(this.tabPageFileDownload);
			this.tabControlTerminal.Controls.Add(this.tabPageCommMemory);
			this.tabControlTerminal.Controls.Add(this.tabPageRawData);
			this.tabControlTerminal.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlTerminal.Location = new System.Drawing.Point(0, 24);
			this.tabControlTerminal.Name = "tabControlTerminal";
			this.tabControlTerminal.SelectedIndex = 0;
			this.tabControlTerminal.Size = new System.Drawing.Size(792, 542);
			this.tabControlTerminal.TabIndex = 0;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.label13);
			this.tabPage1.Controls.Add(this.label12);
			this.tabPage1.Controls.Add(this.Btn_code_analyze);
			this.tabPage1.Controls.Add(this.textBoxCodeAnalyze);
			this.tabPage1.Controls.Add(this.debugbox);
			this.tabPage1.Controls.Add(this.TextBoxCodeFileName);
			this.tabPage1.Controls.Add(this.ButtonReadCodeFile);
			this.tabPage1.Location = new System.Drawing.Point(4, 21);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(784, 517);
			this.tabPage1.TabIndex = 13;
			this.tabPage1.Text = "code input";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(26, 54);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(29, 12);
			this.label13.TabIndex = 6;
			this.label13.Text = "code";
			this.label13.Click += new System.EventHandler(this.label13_Click);
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(26, 12);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(21, 12);
			this.label12.TabIndex = 5;
			this.label12.Text = "file";
			// 
			// Btn_code_analyze
			// 
			this.Btn_code_analyze.Location = new System.Drawing.Point(311, 69);
			this.Btn_code_analyze.Name = "Btn_code_analyze";
			this.Btn_code_analyze.Size = new System.Drawing.Size(45, 19);
			this.Btn_code_analyze.TabIndex = 4;
			this.Btn_code_analyze.Text = "analyze";
			this.Btn_code_analyze.UseVisualStyleBackColor = true;
			this.Btn_code_analyze.Click += new System.EventHandler(this.Btn_code_analyze_Click);
			// 
			// textBoxCodeAnalyze
			// 
			this.textBoxCodeAnalyze.Location = new System.Drawing.Point(28, 69);
			this.textBoxCodeAnalyze.Name = "textBoxCodeAnalyze";
			this.textBoxCodeAnalyze.Size = new System.Drawing.Size(277, 19);
			this.textBoxCodeAnalyze.TabIndex = 3;
			// 
			// debugbox
			// 
			this.debugbox.Location = new System.Drawing.Point(28, 107);
			this.debugbox.Multiline = true;
			this.debugbox.Name = "debugbox";
			this.debugbox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.debugbox.Size = new System.Drawing.Size(733, 402);
			this.debugbox.TabIndex = 2;
			// 
			// TextBoxCodeFileName
			// 
			this.TextBoxCodeFileName.Location = new System.Drawing.Point(28, 27);
			this.TextBoxCodeFileName.Name = "TextBoxCodeFileName";
			this.TextBoxCodeFileName.Size = new System.Drawing.Size(277, 19);
			this.TextBoxCodeFileName.TabIndex = 1;
			this.TextBoxCodeFileName.TextChanged += new System.EventHandler(this.TextBoxCodeFileName_TextChanged);
			// 
			// ButtonReadCodeFile
			// 
			this.ButtonReadCodeFile.Location = new System.Drawing.Point(311, 27);
			this.ButtonReadCodeFile.Name = "ButtonReadCodeFile";
			this.ButtonReadCodeFile.Size = new System.Drawing.Size(35, 19);
			this.ButtonReadCodeFile.TabIndex = 0;
			this.ButtonReadCodeFile.Text = "…";
			this.ButtonReadCodeFile.UseVisualStyleBackColor = true;
			this.ButtonReadCodeFile.Click += new System.EventHandler(this.ButtonReadCodeFile_Click);
			// 
			// tabPageConnect
			// 
			this.tabPageConnect.BackColor = System.Drawing.Color.Transparent;
			this.tabPageConnect.Controls.Add(this.label9);
			this.tabPageConnect.Controls.Add(this.checkBoxConnectTncMultiplexer);
			this.tabPageConnect.Controls.Add(this.label8);
			this.tabPageConnect.Controls.Add(this.label7);
			this.tabPageConnect.Controls.Add(this.label6);
			this.tabPageConnect.Controls.Add(this.label5);
			this.tabPageConnect.Controls.Add(this.propertyPanelDeviceSettings);
			this.tabPageConnect.Controls.Add(this.checkBoxConnectAshidaTnc);
			this.tabPageConnect.Controls.Add(this.groupBoxTncMultiplexer);
			this.tabPageConnect.Controls.Add(this.checkBoxConnectUplinkTncFt736);
			this.tabPageConnect.Controls.Add(this.checkBoxConnectUplinkTncIc910);
			this.tabPageConnect.Controls.Add(this.checkBoxConnectDownlinkTnc);
			this.tabPageConnect.Location = new System.Drawing.Point(4, 21);
			this.tabPageConnect.Name = "tabPageConnect";
			this.tabPageConnect.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageConnect.Size = new System.Drawing.Size(784, 517);
			this.tabPageConnect.TabIndex = 2;
			this.tabPageConnect.Text = "接続";
			this.tabPageConnect.UseVisualStyleBackColor = true;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(32, 130);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(84, 12);
			this.label9.TabIndex = 13;
			this.label9.Text = "TNCMultiplexer";
			// 
			// checkBoxConnectTncMultiplexer
			// 
			this.checkBoxConnectTncMultiplexer.Appearance = System.Windows.Forms.Appearance.Button;
			this.checkBoxConnectTncMultiplexer.AutoSize = true;
			this.checkBoxConnectTncMultiplexer.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxConnectTncMultiplexer.Location = new System.Drawing.Point(124, 125);
			this.checkBoxConnectTncMultiplexer.Name = "checkBoxConnectTncMultiplexer";
			this.checkBoxConnectTncMultiplexer.Size = new System.Drawing.Size(57, 22);
			this.checkBoxConnectTncMultiplexer.TabIndex = 12;
			this.checkBoxConnectTncMultiplexer.Text = "Connect";
			this.checkBoxConnectTncMultiplexer.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.checkBoxConnectTncMultiplexer.UseVisualStyleBackColor = true;
			this.checkBoxConnectTncMultiplexer.Click += new System.EventHandler(this.checkBoxConnectTncMultiplexer_CheckedChanged);
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(53, 102);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(63, 12);
			this.label8.TabIndex = 11;
			this.label8.Text = "BelnovanTNC";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(21, 74);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(95, 12);
			this.label7.TabIndex = 10;
			this.label7.Text = "TNC555forIC-910";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(18, 46);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(98, 12);
			this.label6.TabIndex = 9;
			this.label6.Text = "TNC555forFT-736";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(12, 18);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(106, 12);
			this.label5.TabIndex = 8;
			this.label5.Text = "TNC555forDownlink";
			// 
			// propertyPanelDeviceSettings
			// 
			this.propertyPanelDeviceSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.propertyPanelDeviceSettings.Location = new System.Drawing.Point(552, 3);
			this.propertyPanelDeviceSettings.Name = "propertyPanelDeviceSettings";
			this.propertyPanelDeviceSettings.Size = new System.Drawing.Size(229, 508);
			this.propertyPanelDeviceSettings.TabIndex = 7;
			// 
			// checkBoxConnectAshidaTnc
			// 
			this.checkBoxConnectAshidaTnc.Appearance = System.Windows.Forms.Appearance.Button;
			this.checkBoxConnectAshidaTnc.AutoSize = true;
			this.checkBoxConnectAshidaTnc.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxConnectAshidaTnc.Location = new System.Drawing.Point(124, 97);
			this.checkBoxConnectAshidaTnc.Name = "checkBoxConnectAshidaTnc";
			this.checkBoxConnectAshidaTnc.Size = new System.Drawing.Size(57, 22);
			this.checkBoxConnectAshidaTnc.TabIndex = 4;
			this.checkBoxConnectAshidaTnc.Text = "Connect";
			this.checkBoxConnectAshidaTnc.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.checkBoxConnectAshidaTnc.UseVisualStyleBackColor = true;
			this.checkBoxConnectAshidaTnc.CheckedChanged += new System.EventHandler(this.checkBoxConnectAshidaTnc_CheckedChanged);
			// 
			// groupBoxTncMultiplexer
			// 
			this.groupBoxTncMultiplexer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxTncMultiplexer.Controls.Add(this.buttonTncMultiplexerAllAx25);
			this.groupBoxTncMultiplexer.Controls.Add(this.groupBoxTncIc910);
			this.groupBoxTncMultiplexer.Controls.Add(this.groupBoxTncFt847);
			this.groupBoxTncMultiplexer.Controls.Add(this.groupBoxTncFt736);
			this.groupBoxTncMultiplexer.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxTncMultiplexer.Location = new System.Drawing.Point(6, 430);
			this.groupBoxTncMultiplexer.Name = "groupBoxTncMultiplexer";
			this.groupBoxTncMultiplexer.Size = new System.Drawing.Size(532, 79);
			this.groupBoxTncMultiplexer.TabIndex = 5;
			this.groupBoxTncMultiplexer.TabStop = false;
			this.groupBoxTncMultiplexer.Text = "TNC Multiplexer";
			// 
			// buttonTncMultiplexerAllAx25
			// 
			this.buttonTncMultiplexerAllAx25.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonTncMultiplexerAllAx25.Location = new System.Drawing.Point(395, 43);
			this.buttonTncMultiplexerAllAx25.Name = "buttonTncMultiplexerAllAx25";
			this.buttonTncMultiplexerAllAx25.Size = new System.Drawing.Size(75, 23);
			this.buttonTncMultiplexerAllAx25.TabIndex = 13;
			this.buttonTncMultiplexerAllAx25.Text = "All Ax25";
			this.buttonTncMultiplexerAllAx25.UseVisualStyleBackColor = true;
			this.buttonTncMultiplexerAllAx25.Click += new System.EventHandler(this.buttonTncMultiplexerAllAx25_Click);
			// 
			// groupBoxTncIc910
			// 
			this.groupBoxTncIc910.Controls.Add(this.radioButtonIc910Srll);
			this.groupBoxTncIc910.Controls.Add(this.radioButtonIc910Ax25);
			this.groupBoxTncIc910.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxTncIc910.Location = new System.Drawing.Point(269, 19);
			this.groupBoxTncIc910.Name = "groupBoxTncIc910";
			this.groupBoxTncIc910.Size = new System.Drawing.Size(120, 47);
			this.groupBoxTncIc910.TabIndex = 9;
			this.groupBoxTncIc910.TabStop = false;
			this.groupBoxTncIc910.Text = "IC-910";
			// 
			// radioButtonIc910Srll
			// 
			this.radioButtonIc910Srll.AutoSize = true;
			this.radioButtonIc910Srll.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonIc910Srll.Location = new System.Drawing.Point(61, 18);
			this.radioButtonIc910Srll.Name = "radioButtonIc910Srll";
			this.radioButtonIc910Srll.Size = new System.Drawing.Size(56, 17);
			this.radioButtonIc910Srll.TabIndex = 8;
			this.radioButtonIc910Srll.TabStop = true;
			this.radioButtonIc910Srll.Text = "SRLL";
			this.radioButtonIc910Srll.UseVisualStyleBackColor = true;
			this.radioButtonIc910Srll.Click += new System.EventHandler(this.radioButtonIc910Srll_Click);
			this.radioButtonIc910Srll.CheckedChanged += new System.EventHandler(this.radioOrTncRadioButton_Changed);
			// 
			// radioButtonIc910Ax25
			// 
			this.radioButtonIc910Ax25.AutoSize = true;
			this.radioButtonIc910Ax25.Checked = true;
			this.radioButtonIc910Ax25.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonIc910Ax25.Location = new System.Drawing.Point(6, 18);
			this.radioButtonIc910Ax25.Name = "radioButtonIc910Ax25";
			this.radioButtonIc910Ax25.Size = new System.Drawing.Size(55, 17);
			this.radioButtonIc910Ax25.TabIndex = 7;
			this.radioButtonIc910Ax25.TabStop = true;
			this.radioButtonIc910Ax25.Text = "Ax25";
			this.radioButtonIc910Ax25.UseVisualStyleBackColor = true;
			this.radioButtonIc910Ax25.Click += new System.EventHandler(this.radioButtonIc910Ax25_Click);
			this.radioButtonIc910Ax25.CheckedChanged += new System.EventHandler(this.radioOrTncRadioButton_Changed);
			// 
			// groupBoxTncFt847
			// 
			this.groupBoxTncFt847.Controls.Add(this.radioButtonFt847Srll);
			this.groupBoxTncFt847.Controls.Add(this.radioButtonFt847Ax25);
			this.groupBoxTncFt847.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxTncFt847.Location = new System.Drawing.Point(143, 19);
			this.groupBoxTncFt847.Name = "groupBoxTncFt847";
			this.groupBoxTncFt847.Size = new System.Drawing.Size(120, 47);
			this.groupBoxTncFt847.TabIndex = 9;
			this.groupBoxTncFt847.TabStop = false;
			this.groupBoxTncFt847.Text = "FT-847";
			// 
			// radioButtonFt847Srll
			// 
			this.radioButtonFt847Srll.AutoSize = true;
			this.radioButtonFt847Srll.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonFt847Srll.Location = new System.Drawing.Point(61, 18);
			this.radioButtonFt847Srll.Name = "radioButtonFt847Srll";
			this.radioButtonFt847Srll.Size = new System.Drawing.Size(56, 17);
			this.radioButtonFt847Srll.TabIndex = 8;
			this.radioButtonFt847Srll.TabStop = true;
			this.radioButtonFt847Srll.Text = "SRLL";
			this.radioButtonFt847Srll.UseVisualStyleBackColor = true;
			this.radioButtonFt847Srll.Click += new System.EventHandler(this.radioButtonFt847Srll_Click);
			this.radioButtonFt847Srll.CheckedChanged += new System.EventHandler(this.radioOrTncRadioButton_Changed);
			// 
			// radioButtonFt847Ax25
			// 
			this.radioButtonFt847Ax25.AutoSize = true;
			this.radioButtonFt847Ax25.Checked = true;
			this.radioButtonFt847Ax25.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonFt847Ax25.Location = new System.Drawing.Point(6, 18);
			this.radioButtonFt847Ax25.Name = "radioButtonFt847Ax25";
			this.radioButtonFt847Ax25.Size = new System.Drawing.Size(55, 17);
			this.radioButtonFt847Ax25.TabIndex = 7;
			this.radioButtonFt847Ax25.TabStop = true;
			this.radioButtonFt847Ax25.Text = "Ax25";
			this.radioButtonFt847Ax25.UseVisualStyleBackColor = true;
			this.radioButtonFt847Ax25.Click += new System.EventHandler(this.radioButtonFt847Ax25_Click);
			this.radioButtonFt847Ax25.CheckedChanged += new System.EventHandler(this.radioOrTncRadioButton_Changed);
			// 
			// groupBoxTncFt736
			// 
			this.groupBoxTncFt736.Controls.Add(this.radioButtonFt736Srll);
			this.groupBoxTncFt736.Controls.Add(this.radioButtonFt736Ax25);
			this.groupBoxTncFt736.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxTncFt736.Location = new System.Drawing.Point(17, 19);
			this.groupBoxTncFt736.Name = "groupBoxTncFt736";
			this.groupBoxTncFt736.Size = new System.Drawing.Size(120, 47);
			this.groupBoxTncFt736.TabIndex = 8;
			this.groupBoxTncFt736.TabStop = false;
			this.groupBoxTncFt736.Text = "FT-736";
			// 
			// radioButtonFt736Srll
			// 
			this.radioButtonFt736Srll.AutoSize = true;
			this.radioButtonFt736Srll.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonFt736Srll.Location = new System.Drawing.Point(61, 18);
			this.radioButtonFt736Srll.Name = "radioButtonFt736Srll";
			this.radioButtonFt736Srll.Size = new System.Drawing.Size(56, 17);
			this.radioButtonFt736Srll.TabIndex = 8;
			this.radioButtonFt736Srll.Text = "SRLL";
			this.radioButtonFt736Srll.UseVisualStyleBackColor = true;
			this.radioButtonFt736Srll.Click += new System.EventHandler(this.radioButtonFt736Srll_Click);
			this.radioButtonFt736Srll.CheckedChanged += new System.EventHandler(this.radioOrTncRadioButton_Changed);
			// 
			// radioButtonFt736Ax25
			// 
			this.radioButtonFt736Ax25.AutoSize = true;
			this.radioButtonFt736Ax25.Checked = true;
			this.radioButtonFt736Ax25.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonFt736Ax25.Location = new System.Drawing.Point(6, 18);
			this.radioButtonFt736Ax25.Name = "radioButtonFt736Ax25";
			this.radioButtonFt736Ax25.Size = new System.Drawing.Size(55, 17);
			this.radioButtonFt736Ax25.TabIndex = 7;
			this.radioButtonFt736Ax25.TabStop = true;
			this.radioButtonFt736Ax25.Text = "Ax25";
			this.radioButtonFt736Ax25.UseVisualStyleBackColor = true;
			this.radioButtonFt736Ax25.Click += new System.EventHandler(this.radioButtonFt736Ax25_Click);
			this.radioButtonFt736Ax25.CheckedChanged += new System.EventHandler(this.radioOrTncRadioButton_Changed);
			// 
			// checkBoxConnectUplinkTncFt736
			// 
			this.checkBoxConnectUplinkTncFt736.Appearance = System.Windows.Forms.Appearance.Button;
			this.checkBoxConnectUplinkTncFt736.AutoSize = true;
			this.checkBoxConnectUplinkTncFt736.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxConnectUplinkTncFt736.Location = new System.Drawing.Point(124, 41);
			this.checkBoxConnectUplinkTncFt736.Name = "checkBoxConnectUplinkTncFt736";
			this.checkBoxConnectUplinkTncFt736.Size = new System.Drawing.Size(57, 22);
			this.checkBoxConnectUplinkTncFt736.TabIndex = 4;
			this.checkBoxConnectUplinkTncFt736.Text = "Connect";
			this.checkBoxConnectUplinkTncFt736.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.checkBoxConnectUplinkTncFt736.UseVisualStyleBackColor = true;
			this.checkBoxConnectUplinkTncFt736.CheckedChanged += new System.EventHandler(this.checkBoxConnectUplinkTncFt736_CheckedChanged);
			// 
			// checkBoxConnectUplinkTncIc910
			// 
			this.checkBoxConnectUplinkTncIc910.Appearance = System.Windows.Forms.Appearance.Button;
			this.checkBoxConnectUplinkTncIc910.AutoSize = true;
			this.checkBoxConnectUplinkTncIc910.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxConnectUplinkTncIc910.Location = new System.Drawing.Point(124, 69);
			this.checkBoxConnectUplinkTncIc910.Name = "checkBoxConnectUplinkTncIc910";
			this.checkBoxConnectUplinkTncIc910.Size = new System.Drawing.Size(57, 22);
			this.checkBoxConnectUplinkTncIc910.TabIndex = 4;
			this.checkBoxConnectUplinkTncIc910.Text = "Connect";
			this.checkBoxConnectUplinkTncIc910.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.checkBoxConnectUplinkTncIc910.UseVisualStyleBackColor = true;
			this.checkBoxConnectUplinkTncIc910.CheckedChanged += new System.EventHandler(this.checkBoxConnectUplinkTncIc910_CheckedChanged);
			// 
			// checkBoxConnectDownlinkTnc
			// 
			this.checkBoxConnectDownlinkTnc.Appearance = System.Windows.Forms.Appearance.Button;
			this.checkBoxConnectDownlinkTnc.AutoSize = true;
			this.checkBoxConnectDownlinkTnc.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxConnectDownlinkTnc.Location = new System.Drawing.Point(124, 13);
			this.checkBoxConnectDownlinkTnc.Name = "checkBoxConnectDownlinkTnc";
			this.checkBoxConnectDownlinkTnc.Size = new System.Drawing.Size(57, 22);
			this.checkBoxConnectDownlinkTnc.TabIndex = 4;
			this.checkBoxConnectDownlinkTnc.Text = "Connect";
			this.checkBoxConnectDownlinkTnc.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.checkBoxConnectDownlinkTnc.UseVisualStyleBackColor = true;
			this.checkBoxConnectDownlinkTnc.CheckedChanged += new System.EventHandler(this.checkBoxConnectDownlinkTnc_CheckedChanged);
			// 
			// tabPageConnectAmateur
			// 
			this.tabPageConnectAmateur.Controls.Add(this.label10);
			this.tabPageConnectAmateur.Controls.Add(this.checkBox1);
			this.tabPageConnectAmateur.Controls.Add(this.propertyPanel1);
			this.tabPageConnectAmateur.Location = new System.Drawing.Point(4, 21);
			this.tabPageConnectAmateur.Name = "tabPageConnectAmateur";
			this.tabPageConnectAmateur.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageConnectAmateur.Size = new System.Drawing.Size(784, 517);
			this.tabPageConnectAmateur.TabIndex = 10;
			this.tabPageConnectAmateur.Text = "接続";
			this.tabPageConnectAmateur.UseVisualStyleBackColor = true;
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(8, 19);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(106, 12);
			this.label10.TabIndex = 11;
			this.label10.Text = "TNC555forDownlink";
			// 
			// checkBox1
			// 
			this.checkBox1.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.checkBox1.Appearance = System.Windows.Forms.Appearance.Button;
			this.checkBox1.AutoSize = true;
			this.checkBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBox1.Location = new System.Drawing.Point(120, 14);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(57, 22);
			this.checkBox1.TabIndex = 9;
			this.checkBox1.Text = "Connect";
			this.checkBox1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.checkBox1.UseVisualStyleBackColor = true;
			// 
			// propertyPanel1
			// 
			this.propertyPanel1.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.propertyPanel1.Location = new System.Drawing.Point(548, 4);
			this.propertyPanel1.Name = "propertyPanel1";
			this.propertyPanel1.Size = new System.Drawing.Size(229, 508);
			this.propertyPanel1.TabIndex = 10;
			// 
			// tabPageControl
			// 
			this.tabPageControl.BackColor = System.Drawing.Color.Transparent;
			this.tabPageControl.Controls.Add(this.panel2);
			this.tabPageControl.Controls.Add(this.panel1);
			this.tabPageControl.Controls.Add(this.textBoxUplinkTncReceivedMessage);
			this.tabPageControl.Controls.Add(this.statusStrip1);
			this.tabPageControl.Controls.Add(this.menuStripCommand);
			this.tabPageControl.Location = new System.Drawing.Point(4, 21);
			this.tabPageControl.Name = "tabPageControl";
			this.tabPageControl.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageControl.Size = new System.Drawing.Size(784, 517);
			this.tabPageControl.TabIndex = 5;
			this.tabPageControl.Text = "管制";
			this.tabPageControl.UseVisualStyleBackColor = true;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.panel4);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(3, 138);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(778, 216);
			this.panel2.TabIndex = 23;
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.listViewTemplateCommandList);
			this.panel4.Controls.Add(this.panel5);
			this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel4.Location = new System.Drawing.Point(0, 0);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(778, 216);
			this.panel4.TabIndex = 24;
			// 
			// listViewTemplateCommandList
			// 
			this.listViewTemplateCommandList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderDescription,
            this.columnHeaderCommand});
			this.listViewTemplateCommandList.ContextMenuStrip = this.contextMenuStripTemplateCommand;
			this.listViewTemplateCommandList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewTemplateCommandList.Location = new System.Drawing.Point(0, 19);
			this.listViewTemplateCommandList.Name = "listViewTemplateCommandList";
			this.listViewTemplateCommandList.Size = new System.Drawing.Size(778, 197);
			this.listViewTemplateCommandList.TabIndex = 24;
			this.listViewTemplateCommandList.UseCompatibleStateImageBehavior = false;
			this.listViewTemplateCommandList.View = System.Windows.Forms.View.Details;
			this.listViewTemplateCommandList.Leave += new System.EventHandler(this.listViewTemplateCommandList_Leave);
			this.listViewTemplateCommandList.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listViewTemplateCommandList_ItemSelectionChanged);
			// 
			// columnHeaderDescription
			// 
			this.columnHeaderDescription.Text = "Description";
			this.columnHeaderDescription.Width = 181;
			// 
			// columnHeaderCommand
			// 
			this.columnHeaderCommand.Text = "Command";
			this.columnHeaderCommand.Width = 559;
			// 
			// contextMenuStripTemplateCommand
			// 
			this.contextMenuStripTemplateCommand.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemDeleteTemplateCommand,
            this.toolStripMenuItemTakeUpTemplateCommandItem,
            this.toolStripMenuItemTakeDownTemplateCommandItem,
            this.toolStripMenuItemAddTemplateCommandItem});
			this.contextMenuStripTemplateCommand.Name = "contextMenuStripTemplateCommand";
			this.contextMenuStripTemplateCommand.Size = new System.Drawing.Size(133, 92);
			// 
			// toolStripMenuItemDeleteTemplateCommand
			// 
			this.toolStripMenuItemDeleteTemplateCommand.Name = "toolStripMenuItemDeleteTemplateCommand";
			this.toolStripMenuItemDeleteTemplateCommand.Size = new System.Drawing.Size(132, 22);
			this.toolStripMenuItemDeleteTemplateCommand.Text = "削除";
			this.toolStripMenuItemDeleteTemplateCommand.Click += new System.EventHandler(this.toolStripMenuItemDeleteTemplateCommand_Click);
			// 
			// toolStripMenuItemTakeUpTemplateCommandItem
			// 
			this.toolStripMenuItemTakeUpTemplateCommandItem.Name = "toolStripMenuItemTakeUpTemplateCommandItem";
			this.toolStripMenuItemTakeUpTemplateCommandItem.Size = new System.Drawing.Size(132, 22);
			this.toolStripMenuItemTakeUpTemplateCommandItem.Text = "上へ移動(&U)";
			this.toolStripMenuItemTakeUpTemplateCommandItem.Click += new System.EventHandler(this.toolStripMenuItemTakeUpTemplateCommandItem_Click);
			// 
			// toolStripMenuItemTakeDownTemplateCommandItem
			// 
			this.toolStripMenuItemTakeDownTemplateCommandItem.Name = "toolStripMenuItemTakeDownTemplateCommandItem";
			this.toolStripMenuItemTakeDownTemplateCommandItem.Size = new System.Drawing.Size(132, 22);
			this.toolStripMenuItemTakeDownTemplateCommandItem.Text = "下へ移動(&D)";
			this.toolStripMenuItemTakeDownTemplateCommandItem.Click += new System.EventHandler(this.toolStripMenuItemTakeDownTemplateCommandItem_Click);
			// 
			// toolStripMenuItemAddTemplateCommandItem
			// 
			this.toolStripMenuItemAddTemplateCommandItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripTextBoxCommandDescription});
			this.toolStripMenuItemAddTemplateCommandItem.Name = "toolStripMenuItemAddTemplateCommandItem";
			this.toolStripMenuItemAddTemplateCommandItem.Size = new System.Drawing.Size(132, 22);
			this.toolStripMenuItemAddTemplateCommandItem.Text = "ここへ追加";
			// 
			// toolStripTextBoxCommandDescription
			// 
			this.toolStripTextBoxCommandDescription.Name = "toolStripTextBoxCommandDescription";
			this.toolStripTextBoxCommandDescription.Size = new System.Drawing.Size(100, 19);
			this.toolStripTextBoxCommandDescription.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.toolStripTextBoxCommandDescription_KeyPress);
			// 
			// panel5
			// 
			this.panel5.Controls.Add(this.textBoxFilenameOfTemplateCommandList);
			this.panel5.Controls.Add(this.buttonOpenTemplateCommandList);
			this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel5.Location = new System.Drawing.Point(0, 0);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(778, 19);
			this.panel5.TabIndex = 23;
			// 
			// textBoxFilenameOfTemplateCommandList
			// 
			this.textBoxFilenameOfTemplateCommandList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBoxFilenameOfTemplateCommandList.Location = new System.Drawing.Point(0, 0);
			this.textBoxFilenameOfTemplateCommandList.Name = "textBoxFilenameOfTemplateCommandList";
			this.textBoxFilenameOfTemplateCommandList.ReadOnly = true;
			this.textBoxFilenameOfTemplateCommandList.Size = new System.Drawing.Size(759, 19);
			this.textBoxFilenameOfTemplateCommandList.TabIndex = 22;
			this.textBoxFilenameOfTemplateCommandList.TextChanged += new System.EventHandler(this.textBoxFilenameOfTemplateCommandList_TextChanged);
			// 
			// buttonOpenTemplateCommandList
			// 
			this.buttonOpenTemplateCommandList.Dock = System.Windows.Forms.DockStyle.Right;
			this.buttonOpenTemplateCommandList.Location = new System.Drawing.Point(759, 0);
			this.buttonOpenTemplateCommandList.Name = "buttonOpenTemplateCommandList";
			this.buttonOpenTemplateCommandList.Size = new System.Drawing.Size(19, 19);
			this.buttonOpenTemplateCommandList.TabIndex = 23;
			this.buttonOpenTemplateCommandList.Text = "...";
			this.buttonOpenTemplateCommandList.UseVisualStyleBackColor = true;
			this.buttonOpenTemplateCommandList.Click += new System.EventHandler(this.buttonOpenTemplateCommandList_Click);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.groupBoxUplinkChannel);
			this.panel1.Controls.Add(this.textBoxCommandHex);
			this.panel1.Controls.Add(this.textBoxCommandText);
			this.panel1.Controls.Add(this.checkBoxSuspendSendCommand);
			this.panel1.Controls.Add(this.labelCommandText);
			this.panel1.Controls.Add(this.labelPooledCommandCount);
			this.panel1.Controls.Add(this.labelCommandHex);
			this.panel1.Controls.Add(this.buttonCancelCommand);
			this.panel1.Controls.Add(this.buttonSendCommandHex);
			this.panel1.Controls.Add(this.buttonInterruptCommandHex);
			this.panel1.Controls.Add(this.groupBoxSrllTncMode);
			this.panel1.Controls.Add(this.buttonInsertTextToCommand);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(3, 27);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(778, 111);
			this.panel1.TabIndex = 21;
			// 
			// groupBoxUplinkChannel
			// 
			this.groupBoxUplinkChannel.Controls.Add(this.radioButtonUplinkIn1200MHz);
			this.groupBoxUplinkChannel.Controls.Add(this.radioButtonUplinkIn145MHz);
			this.groupBoxUplinkChannel.Location = new System.Drawing.Point(17, 60);
			this.groupBoxUplinkChannel.Name = "groupBoxUplinkChannel";
			this.groupBoxUplinkChannel.Size = new System.Drawing.Size(164, 40);
			this.groupBoxUplinkChannel.TabIndex = 19;
			this.groupBoxUplinkChannel.TabStop = false;
			this.groupBoxUplinkChannel.Text = "Channel";
			// 
			// radioButtonUplinkIn1200MHz
			// 
			this.radioButtonUplinkIn1200MHz.AutoSize = true;
			this.radioButtonUplinkIn1200MHz.Location = new System.Drawing.Point(75, 18);
			this.radioButtonUplinkIn1200MHz.Name = "radioButtonUplinkIn1200MHz";
			this.radioButtonUplinkIn1200MHz.Size = new System.Drawing.Size(69, 16);
			this.radioButtonUplinkIn1200MHz.TabIndex = 21;
			this.radioButtonUplinkIn1200MHz.Text = "1200MHz";
			this.radioButtonUplinkIn1200MHz.UseVisualStyleBackColor = true;
			// 
			// radioButtonUplinkIn145MHz
			// 
			this.radioButtonUplinkIn145MHz.AutoSize = true;
			this.radioButtonUplinkIn145MHz.Checked = true;
			this.radioButtonUplinkIn145MHz.Location = new System.Drawing.Point(6, 18);
			this.radioButtonUplinkIn145MHz.Name = "radioButtonUplinkIn145MHz";
			this.radioButtonUplinkIn145MHz.Size = new System.Drawing.Size(63, 16);
			this.radioButtonUplinkIn145MHz.TabIndex = 20;
			this.radioButtonUplinkIn145MHz.TabStop = true;
			this.radioButtonUplinkIn145MHz.Text = "145MHz";
			this.radioButtonUplinkIn145MHz.UseVisualStyleBackColor = true;
			// 
			// textBoxCommandHex
			// 
			this.textBoxCommandHex.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.textBoxCommandHex.Location = new System.Drawing.Point(48, 35);
			this.textBoxCommandHex.Name = "textBoxCommandHex";
			this.textBoxCommandHex.Size = new System.Drawing.Size(511, 19);
			this.textBoxCommandHex.TabIndex = 2;
			// 
			// textBoxCommandText
			// 
			this.textBoxCommandText.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.textBoxCommandText.Location = new System.Drawing.Point(48, 10);
			this.textBoxCommandText.Name = "textBoxCommandText";
			this.textBoxCommandText.Size = new System.Drawing.Size(511, 19);
			this.textBoxCommandText.TabIndex = 3;
			// 
			// checkBoxSuspendSendCommand
			// 
			this.checkBoxSuspendSendCommand.Appearance = System.Windows.Forms.Appearance.Button;
			this.checkBoxSuspendSendCommand.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxSuspendSendCommand.Location = new System.Drawing.Point(697, 60);
			this.checkBoxSuspendSendCommand.Name = "checkBoxSuspendSendCommand";
			this.checkBoxSuspendSendCommand.Size = new System.Drawing.Size(60, 19);
			this.checkBoxSuspendSendCommand.TabIndex = 14;
			this.checkBoxSuspendSendCommand.Text = "Suspend";
			this.checkBoxSuspendSendCommand.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.checkBoxSuspendSendCommand.UseVisualStyleBackColor = true;
			this.checkBoxSuspendSendCommand.CheckedChanged += new System.EventHandler(this.checkBoxSuspendSendCommand_CheckedChanged);
			// 
			// labelCommandText
			// 
			this.labelCommandText.AutoSize = true;
			this.labelCommandText.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelCommandText.Location = new System.Drawing.Point(9, 13);
			this.labelCommandText.Name = "labelCommandText";
			this.labelCommandText.Size = new System.Drawing.Size(33, 12);
			this.labelCommandText.TabIndex = 4;
			this.labelCommandText.Text = "TEXT";
			// 
			// labelPooledCommandCount
			// 
			this.labelPooledCommandCount.AutoSize = true;
			this.labelPooledCommandCount.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelPooledCommandCount.Location = new System.Drawing.Point(582, 77);
			this.labelPooledCommandCount.Name = "labelPooledCommandCount";
			this.labelPooledCommandCount.Size = new System.Drawing.Size(91, 12);
			this.labelPooledCommandCount.TabIndex = 18;
			this.labelPooledCommandCount.Text = "PooledCommand:";
			// 
			// labelCommandHex
			// 
			this.labelCommandHex.AutoSize = true;
			this.labelCommandHex.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelCommandHex.Location = new System.Drawing.Point(15, 38);
			this.labelCommandHex.Name = "labelCommandHex";
			this.labelCommandHex.Size = new System.Drawing.Size(27, 12);
			this.labelCommandHex.TabIndex = 5;
			this.labelCommandHex.Text = "HEX";
			// 
			// buttonCancelCommand
			// 
			this.buttonCancelCommand.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonCancelCommand.Location = new System.Drawing.Point(697, 35);
			this.buttonCancelCommand.Name = "buttonCancelCommand";
			this.buttonCancelCommand.Size = new System.Drawing.Size(60, 19);
			this.buttonCancelCommand.TabIndex = 17;
			this.buttonCancelCommand.Text = "Cancel";
			this.buttonCancelCommand.UseVisualStyleBackColor = true;
			this.buttonCancelCommand.Click += new System.EventHandler(this.buttonCancelCommand_Click);
			// 
			// buttonSendCommandHex
			// 
			this.buttonSendCommandHex.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonSendCommandHex.Location = new System.Drawing.Point(565, 35);
			this.buttonSendCommandHex.Name = "buttonSendCommandHex";
			this.buttonSendCommandHex.Size = new System.Drawing.Size(60, 19);
			this.buttonSendCommandHex.TabIndex = 7;
			this.buttonSendCommandHex.Text = "Send";
			this.buttonSendCommandHex.UseVisualStyleBackColor = true;
			this.buttonSendCommandHex.Click += new System.EventHandler(this.buttonSendCommandHex_Click);
			// 
			// buttonInterruptCommandHex
			// 
			this.buttonInterruptCommandHex.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonInterruptCommandHex.Location = new System.Drawing.Point(631, 35);
			this.buttonInterruptCommandHex.Name = "buttonInterruptCommandHex";
			this.buttonInterruptCommandHex.Size = new System.Drawing.Size(60, 19);
			this.buttonInterruptCommandHex.TabIndex = 16;
			this.buttonInterruptCommandHex.Text = "Interrupt";
			this.buttonInterruptCommandHex.UseVisualStyleBackColor = true;
			this.buttonInterruptCommandHex.Click += new System.EventHandler(this.buttonInterruptCommandHex_Click);
			// 
			// groupBoxSrllTncMode
			// 
			this.groupBoxSrllTncMode.Controls.Add(this.radioButtonUplinkAfskAx25);
			this.groupBoxSrllTncMode.Controls.Add(this.radioButtonUplinkGmskAx25);
			this.groupBoxSrllTncMode.Controls.Add(this.radioButtonUplinkAfskSrll);
			this.groupBoxSrllTncMode.Controls.Add(this.radioButtonUplinkGmskSrll);
			this.groupBoxSrllTncMode.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxSrllTncMode.Location = new System.Drawing.Point(187, 60);
			this.groupBoxSrllTncMode.Name = "groupBoxSrllTncMode";
			this.groupBoxSrllTncMode.Size = new System.Drawing.Size(389, 40);
			this.groupBoxSrllTncMode.TabIndex = 14;
			this.groupBoxSrllTncMode.TabStop = false;
			this.groupBoxSrllTncMode.Text = "TncMode";
			this.groupBoxSrllTncMode.Visible = false;
			// 
			// radioButtonUplinkAfskAx25
			// 
			this.radioButtonUplinkAfskAx25.AutoSize = true;
			this.radioButtonUplinkAfskAx25.Checked = true;
			this.radioButtonUplinkAfskAx25.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonUplinkAfskAx25.Location = new System.Drawing.Point(16, 17);
			this.radioButtonUplinkAfskAx25.Name = "radioButtonUplinkAfskAx25";
			this.radioButtonUplinkAfskAx25.Size = new System.Drawing.Size(88, 17);
			this.radioButtonUplinkAfskAx25.TabIndex = 13;
			this.radioButtonUplinkAfskAx25.TabStop = true;
			this.radioButtonUplinkAfskAx25.Text = "AFSK Ax25";
			this.radioButtonUplinkAfskAx25.UseVisualStyleBackColor = true;
			// 
			// radioButtonUplinkGmskAx25
			// 
			this.radioButtonUplinkGmskAx25.AutoSize = true;
			this.radioButtonUplinkGmskAx25.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonUplinkGmskAx25.Location = new System.Drawing.Point(196, 17);
			this.radioButtonUplinkGmskAx25.Name = "radioButtonUplinkGmskAx25";
			this.radioButtonUplinkGmskAx25.Size = new System.Drawing.Size(90, 17);
			this.radioButtonUplinkGmskAx25.TabIndex = 12;
			this.radioButtonUplinkGmskAx25.Text = "GMSK Ax25";
			this.radioButtonUplinkGmskAx25.UseVisualStyleBackColor = true;
			// 
			// radioButtonUplinkAfskSrll
			// 
			this.radioButtonUplinkAfskSrll.AutoSize = true;
			this.radioButtonUplinkAfskSrll.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonUplinkAfskSrll.Location = new System.Drawing.Point(106, 17);
			this.radioButtonUplinkAfskSrll.Name = "radioButtonUplinkAfskSrll";
			this.radioButtonUplinkAfskSrll.Size = new System.Drawing.Size(89, 17);
			this.radioButtonUplinkAfskSrll.TabIndex = 10;
			this.radioButtonUplinkAfskSrll.Text = "AFSK SRLL";
			this.radioButtonUplinkAfskSrll.UseVisualStyleBackColor = true;
			// 
			// radioButtonUplinkGmskSrll
			// 
			this.radioButtonUplinkGmskSrll.AutoSize = true;
			this.radioButtonUplinkGmskSrll.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.radioButtonUplinkGmskSrll.Location = new System.Drawing.Point(286, 17);
			this.radioButtonUplinkGmskSrll.Name = "radioButtonUplinkGmskSrll";
			this.radioButtonUplinkGmskSrll.Size = new System.Drawing.Size(91, 17);
			this.radioButtonUplinkGmskSrll.TabIndex = 11;
			this.radioButtonUplinkGmskSrll.Text = "GMSK SRLL";
			this.radioButtonUplinkGmskSrll.UseVisualStyleBackColor = true;
			// 
			// buttonInsertTextToCommand
			// 
			this.buttonInsertTextToCommand.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonInsertTextToCommand.Location = new System.Drawing.Point(565, 10);
			this.buttonInsertTextToCommand.Name = "buttonInsertTextToCommand";
			this.buttonInsertTextToCommand.Size = new System.Drawing.Size(60, 19);
			this.buttonInsertTextToCommand.TabIndex = 15;
			this.buttonInsertTextToCommand.Text = "Insert";
			this.buttonInsertTextToCommand.UseVisualStyleBackColor = true;
			this.buttonInsertTextToCommand.Click += new System.EventHandler(this.buttonInsertTextToCommand_Click);
			// 
			// textBoxUplinkTncReceivedMessage
			// 
			this.textBoxUplinkTncReceivedMessage.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.textBoxUplinkTncReceivedMessage.Location = new System.Drawing.Point(3, 354);
			this.textBoxUplinkTncReceivedMessage.Multiline = true;
			this.textBoxUplinkTncReceivedMessage.Name = "textBoxUplinkTncReceivedMessage";
			this.textBoxUplinkTncReceivedMessage.Size = new System.Drawing.Size(778, 138);
			this.textBoxUplinkTncReceivedMessage.TabIndex = 8;
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelCommandHints});
			this.statusStrip1.Location = new System.Drawing.Point(3, 492);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(778, 22);
			this.statusStrip1.TabIndex = 0;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// toolStripStatusLabelCommandHints
			// 
			this.toolStripStatusLabelCommandHints.Name = "toolStripStatusLabelCommandHints";
			this.toolStripStatusLabelCommandHints.Size = new System.Drawing.Size(763, 17);
			this.toolStripStatusLabelCommandHints.Spring = true;
			this.toolStripStatusLabelCommandHints.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// menuStripCommand
			// 
			this.menuStripCommand.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.specialToolStripMenuItem});
			this.menuStripCommand.Location = new System.Drawing.Point(3, 3);
			this.menuStripCommand.Name = "menuStripCommand";
			this.menuStripCommand.Size = new System.Drawing.Size(778, 24);
			this.menuStripCommand.TabIndex = 1;
			// 
			// specialToolStripMenuItem
			// 
			this.specialToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.setTimeToolStripMenuItem,
            this.setTle1ToolStripMenuItem,
            this.発行時間指定ToolStripMenuItem});
			this.specialToolStripMenuItem.Name = "specialToolStripMenuItem";
			this.specialToolStripMenuItem.Size = new System.Drawing.Size(54, 20);
			this.specialToolStripMenuItem.Text = "Special";
			// 
			// setTimeToolStripMenuItem
			// 
			this.setTimeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            sendSetTimeToolStripMenuItem,
            this.editSetTimeToolStripMenuItem});
			this.setTimeToolStripMenuItem.Name = "setTimeToolStripMenuItem";
			this.setTimeToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
			this.setTimeToolStripMenuItem.Text = "SetTime";
			// 
			// sendSetTimeToolStripMenuItem
			// 
			sendSetTimeToolStripMenuItem.Name = "sendSetTimeToolStripMenuItem";
			sendSetTimeToolStripMenuItem.Size = new System.Drawing.Size(94, 22);
			sendSetTimeToolStripMenuItem.Text = "送信";
			sendSetTimeToolStripMenuItem.Click += new System.EventHandler(this.sendSetTimeToolStripMenuItem_Click);
			// 
			// editSetTimeToolStripMenuItem
			// 
			this.editSetTimeToolStripMenuItem.Name = "editSetTimeToolStripMenuItem";
			this.editSetTimeToolStripMenuItem.Size = new System.Drawing.Size(94, 22);
			this.editSetTimeToolStripMenuItem.Text = "編集";
			this.editSetTimeToolStripMenuItem.Click += new System.EventHandler(this.editSetTimeToolStripMenuItem_Click);
			// 
			// setTle1ToolStripMenuItem
			// 
			this.setTle1ToolStripMenuItem.Name = "setTle1ToolStripMenuItem";
			this.setTle1ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
			this.setTle1ToolStripMenuItem.Text = "SetTLE";
			this.setTle1ToolStripMenuItem.Click += new System.EventHandler(this.setTle1ToolStripMenuItem_Click);
			// 
			// 発行時間指定ToolStripMenuItem
			// 
			this.発行時間指定ToolStripMenuItem.Name = "発行時間指定ToolStripMenuItem";
			this.発行時間指定ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
			this.発行時間指定ToolStripMenuItem.Text = "発行時間指定";
			this.発行時間指定ToolStripMenuItem.Click += new System.EventHandler(this.発行時間指定ToolStripMenuItem_Click);
			// 
			// tabPageASCII
			// 
			this.tabPageASCII.BackColor = System.Drawing.Color.Transparent;
			this.tabPageASCII.Controls.Add(this.textBoxASCII);
			this.tabPageASCII.Location = new System.Drawing.Point(4, 21);
			this.tabPageASCII.Name = "tabPageASCII";
			this.tabPageASCII.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageASCII.Size = new System.Drawing.Size(784, 517);
			this.tabPageASCII.TabIndex = 0;
			this.tabPageASCII.Text = "ASCII";
			this.tabPageASCII.UseVisualStyleBackColor = true;
			// 
			// textBoxASCII
			// 
			this.textBoxASCII.BackColor = System.Drawing.SystemColors.Window;
			this.textBoxASCII.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBoxASCII.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.textBoxASCII.Location = new System.Drawing.Point(3, 3);
			this.textBoxASCII.Multiline = true;
			this.textBoxASCII.Name = "textBoxASCII";
			this.textBoxASCII.ReadOnly = true;
			this.textBoxASCII.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.textBoxASCII.Size = new System.Drawing.Size(778, 511);
			this.textBoxASCII.TabIndex = 0;
			// 
			// tabPageHex
			// 
			this.tabPageHex.BackColor = System.Drawing.Color.Transparent;
			this.tabPageHex.Controls.Add(this.textBoxHex);
			this.tabPageHex.Location = new System.Drawing.Point(4, 21);
			this.tabPageHex.Name = "tabPageHex";
			this.tabPageHex.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageHex.Size = new System.Drawing.Size(784, 517);
			this.tabPageHex.TabIndex = 1;
			this.tabPageHex.Text = "16進";
			this.tabPageHex.UseVisualStyleBackColor = true;
			// 
			// textBoxHex
			// 
			this.textBoxHex.BackColor = System.Drawing.SystemColors.Window;
			this.textBoxHex.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBoxHex.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.textBoxHex.Location = new System.Drawing.Point(3, 3);
			this.textBoxHex.Multiline = true;
			this.textBoxHex.Name = "textBoxHex";
			this.textBoxHex.ReadOnly = true;
			this.textBoxHex.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.textBoxHex.Size = new System.Drawing.Size(778, 511);
			this.textBoxHex.TabIndex = 0;
			// 
			// tabPageAnalyse
			// 
			this.tabPageAnalyse.BackColor = System.Drawing.Color.Transparent;
			this.tabPageAnalyse.Controls.Add(this.propertyViewTemperature);
			this.tabPageAnalyse.Controls.Add(this.propertyViewEpsDataset);
			this.tabPageAnalyse.Controls.Add(this.propertyViewPdaStatus);
			this.tabPageAnalyse.Controls.Add(this.propertyViewSatelliteStatus);
			this.tabPageAnalyse.Controls.Add(this.textBox1);
			this.tabPageAnalyse.Controls.Add(this.labelCommTime);
			this.tabPageAnalyse.Controls.Add(this.textBoxOsTime);
			this.tabPageAnalyse.Controls.Add(this.labelOsTime);
			this.tabPageAnalyse.Controls.Add(this.textBoxSatelliteTime);
			this.tabPageAnalyse.Controls.Add(this.labelPdaTime);
			this.tabPageAnalyse.Location = new System.Drawing.Point(4, 21);
			this.tabPageAnalyse.Name = "tabPageAnalyse";
			this.tabPageAnalyse.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageAnalyse.Size = new System.Drawing.Size(784, 517);
			this.tabPageAnalyse.TabIndex = 3;
			this.tabPageAnalyse.Text = "解析(HK)";
			this.tabPageAnalyse.UseVisualStyleBackColor = true;
			// 
			// propertyViewTemperature
			// 
			this.propertyViewTemperature.AutoScroll = true;
			this.propertyViewTemperature.BackColor = System.Drawing.SystemColors.Window;
			this.propertyViewTemperature.Location = new System.Drawing.Point(549, 6);
			this.propertyViewTemperature.Name = "propertyViewTemperature";
			this.propertyViewTemperature.SelectedObject = null;
			this.propertyViewTemperature.Size = new System.Drawing.Size(176, 386);
			this.propertyViewTemperature.TabIndex = 13;
			// 
			// propertyViewEpsDataset
			// 
			this.propertyViewEpsDataset.AutoScroll = true;
			this.propertyViewEpsDataset.BackColor = System.Drawing.SystemColors.Window;
			this.propertyViewEpsDataset.Location = new System.Drawing.Point(367, 6);
			this.propertyViewEpsDataset.Name = "propertyViewEpsDataset";
			this.propertyViewEpsDataset.SelectedObject = null;
			this.propertyViewEpsDataset.Size = new System.Drawing.Size(176, 386);
			this.propertyViewEpsDataset.TabIndex = 12;
			// 
			// propertyViewPdaStatus
			// 
			this.propertyViewPdaStatus.AutoScroll = true;
			this.propertyViewPdaStatus.BackColor = System.Drawing.SystemColors.Window;
			this.propertyViewPdaStatus.Location = new System.Drawing.Point(185, 6);
			this.propertyViewPdaStatus.Name = "propertyViewPdaStatus";
			this.propertyViewPdaStatus.SelectedObject = null;
			this.propertyViewPdaStatus.Size = new System.Drawing.Size(176, 386);
			this.propertyViewPdaStatus.TabIndex = 11;
			// 
			// propertyViewSatelliteStatus
			// 
			this.propertyViewSatelliteStatus.AutoScroll = true;
			this.propertyViewSatelliteStatus.BackColor = System.Drawing.SystemColors.Window;
			this.propertyViewSatelliteStatus.Location = new System.Drawing.Point(3, 6);
			this.propertyViewSatelliteStatus.Name = "propertyViewSatelliteStatus";
			this.propertyViewSatelliteStatus.SelectedObject = null;
			this.propertyViewSatelliteStatus.Size = new System.Drawing.Size(176, 386);
			this.propertyViewSatelliteStatus.TabIndex = 10;
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(75, 461);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(195, 19);
			this.textBox1.TabIndex = 9;
			// 
			// labelCommTime
			// 
			this.labelCommTime.AutoSize = true;
			this.labelCommTime.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelCommTime.Location = new System.Drawing.Point(8, 464);
			this.labelCommTime.Name = "labelCommTime";
			this.labelCommTime.Size = new System.Drawing.Size(61, 12);
			this.labelCommTime.TabIndex = 8;
			this.labelCommTime.Text = "Comm時間";
			// 
			// textBoxOsTime
			// 
			this.textBoxOsTime.Location = new System.Drawing.Point(75, 436);
			this.textBoxOsTime.Name = "textBoxOsTime";
			this.textBoxOsTime.Size = new System.Drawing.Size(195, 19);
			this.textBoxOsTime.TabIndex = 6;
			// 
			// labelOsTime
			// 
			this.labelOsTime.AutoSize = true;
			this.labelOsTime.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelOsTime.Location = new System.Drawing.Point(26, 438);
			this.labelOsTime.Name = "labelOsTime";
			this.labelOsTime.Size = new System.Drawing.Size(44, 12);
			this.labelOsTime.TabIndex = 5;
			this.labelOsTime.Text = "OS時間";
			// 
			// textBoxSatelliteTime
			// 
			this.textBoxSatelliteTime.Location = new System.Drawing.Point(75, 411);
			this.textBoxSatelliteTime.Name = "textBoxSatelliteTime";
			this.textBoxSatelliteTime.Size = new System.Drawing.Size(195, 19);
			this.textBoxSatelliteTime.TabIndex = 4;
			// 
			// labelPdaTime
			// 
			this.labelPdaTime.AutoSize = true;
			this.labelPdaTime.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelPdaTime.Location = new System.Drawing.Point(17, 415);
			this.labelPdaTime.Name = "labelPdaTime";
			this.labelPdaTime.Size = new System.Drawing.Size(53, 12);
			this.labelPdaTime.TabIndex = 3;
			this.labelPdaTime.Text = "衛星時間";
			// 
			// tabPageAnalyse2
			// 
			this.tabPageAnalyse2.Controls.Add(this.label11);
			this.tabPageAnalyse2.Controls.Add(this.propertyViewCommHouseKeeping);
			this.tabPageAnalyse2.Location = new System.Drawing.Point(4, 21);
			this.tabPageAnalyse2.Name = "tabPageAnalyse2";
			this.tabPageAnalyse2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageAnalyse2.Size = new System.Drawing.Size(784, 517);
			this.tabPageAnalyse2.TabIndex = 11;
			this.tabPageAnalyse2.Text = "解析2";
			this.tabPageAnalyse2.UseVisualStyleBackColor = true;
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(8, 3);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(109, 12);
			this.label11.TabIndex = 12;
			this.label11.Text = "CommHouseKeeping";
			// 
			// propertyViewCommHouseKeeping
			// 
			this.propertyViewCommHouseKeeping.AutoScroll = true;
			this.propertyViewCommHouseKeeping.BackColor = System.Drawing.SystemColors.Window;
			this.propertyViewCommHouseKeeping.Location = new System.Drawing.Point(6, 18);
			this.propertyViewCommHouseKeeping.Name = "propertyViewCommHouseKeeping";
			this.propertyViewCommHouseKeeping.SelectedObject = null;
			this.propertyViewCommHouseKeeping.Size = new System.Drawing.Size(176, 491);
			this.propertyViewCommHouseKeeping.TabIndex = 11;
			this.propertyViewCommHouseKeeping.Load += new System.EventHandler(this.propertyViewCommHouseKeeping_Load);
			// 
			// tabPageData
			// 
			this.tabPageData.BackColor = System.Drawing.Color.Transparent;
			this.tabPageData.Location = new System.Drawing.Point(4, 21);
			this.tabPageData.Name = "tabPageData";
			this.tabPageData.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageData.Size = new System.Drawing.Size(784, 517);
			this.tabPageData.TabIndex = 6;
			this.tabPageData.Text = "Data";
			this.tabPageData.UseVisualStyleBackColor = true;
			// 
			// tabPagePicture
			// 
			this.tabPagePicture.BackColor = System.Drawing.Color.Transparent;
			this.tabPagePicture.Controls.Add(this.button1);
			this.tabPagePicture.Controls.Add(this.buttonResendPictureOrder);
			this.tabPagePicture.Controls.Add(this.textBoxResendPictureOrder);
			this.tabPagePicture.Controls.Add(this.buttonResendPictureDeleteOrder);
			this.tabPagePicture.Controls.Add(this.textBoxResendPictureDeleteOrder);
			this.tabPagePicture.Controls.Add(this.buttonSendPictureOrder);
			this.tabPagePicture.Controls.Add(this.buttonSendPictureDeleteOrder);
			this.tabPagePicture.Controls.Add(this.textBoxPictureSendOrder);
			this.tabPagePicture.Controls.Add(this.textBoxPictureDeleteOrder);
			this.tabPagePicture.Controls.Add(this.panelPictureProgress);
			this.tabPagePicture.Controls.Add(this.buttonPictureRefresh);
			this.tabPagePicture.Controls.Add(this.labelDownloadImageType);
			this.tabPagePicture.Controls.Add(this.buttonPicturePreview);
			this.tabPagePicture.Controls.Add(this.buttonImageDownlink);
			this.tabPagePicture.Controls.Add(this.comboBoxDownloadImageFormat);
			this.tabPagePicture.Controls.Add(this.labelDownloadImageID);
			this.tabPagePicture.Controls.Add(this.comboBoxDownloadImageID);
			this.tabPagePicture.Controls.Add(this.checkBoxPictureUplink);
			this.tabPagePicture.Location = new System.Drawing.Point(4, 21);
			this.tabPagePicture.Name = "tabPagePicture";
			this.tabPagePicture.Padding = new System.Windows.Forms.Padding(3);
			this.tabPagePicture.Size = new System.Drawing.Size(784, 517);
			this.tabPagePicture.TabIndex = 4;
			this.tabPagePicture.Text = "画像転送";
			this.tabPagePicture.UseVisualStyleBackColor = true;
			// 
			// button1
			// 
			this.button1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button1.Location = new System.Drawing.Point(509, 123);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 22;
			this.button1.Text = "Preview";
			this.button1.UseVisualStyleBackColor = true;
			// 
			// buttonResendPictureOrder
			// 
			this.buttonResendPictureOrder.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonResendPictureOrder.Location = new System.Drawing.Point(432, 446);
			this.buttonResendPictureOrder.Name = "buttonResendPictureOrder";
			this.buttonResendPictureOrder.Size = new System.Drawing.Size(75, 19);
			this.buttonResendPictureOrder.TabIndex = 21;
			this.buttonResendPictureOrder.Text = "Resend";
			this.buttonResendPictureOrder.UseVisualStyleBackColor = true;
			this.buttonResendPictureOrder.Click += new System.EventHandler(this.buttonResendPictureOrder_Click);
			// 
			// textBoxResendPictureOrder
			// 
			this.textBoxResendPictureOrder.BackColor = System.Drawing.SystemColors.Window;
			this.textBoxResendPictureOrder.Location = new System.Drawing.Point(8, 446);
			this.textBoxResendPictureOrder.Name = "textBoxResendPictureOrder";
			this.textBoxResendPictureOrder.ReadOnly = true;
			this.textBoxResendPictureOrder.Size = new System.Drawing.Size(418, 19);
			this.textBoxResendPictureOrder.TabIndex = 20;
			// 
			// buttonResendPictureDeleteOrder
			// 
			this.buttonResendPictureDeleteOrder.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonResendPictureDeleteOrder.Location = new System.Drawing.Point(432, 375);
			this.buttonResendPictureDeleteOrder.Name = "buttonResendPictureDeleteOrder";
			this.buttonResendPictureDeleteOrder.Size = new System.Drawing.Size(75, 19);
			this.buttonResendPictureDeleteOrder.TabIndex = 19;
			this.buttonResendPictureDeleteOrder.Text = "Resend";
			this.buttonResendPictureDeleteOrder.UseVisualStyleBackColor = true;
			this.buttonResendPictureDeleteOrder.Click += new System.EventHandler(this.buttonResendPictureDeleteOrder_Click);
			// 
			// textBoxResendPictureDeleteOrder
			// 
			this.textBoxResendPictureDeleteOrder.BackColor = System.Drawing.SystemColors.Window;
			this.textBoxResendPictureDeleteOrder.Location = new System.Drawing.Point(8, 375);
			this.textBoxResendPictureDeleteOrder.Name = "textBoxResendPictureDeleteOrder";
			this.textBoxResendPictureDeleteOrder.ReadOnly = true;
			this.textBoxResendPictureDeleteOrder.Size = new System.Drawing.Size(418, 19);
			this.textBoxResendPictureDeleteOrder.TabIndex = 18;
			// 
			// buttonSendPictureOrder
			// 
			this.buttonSendPictureOrder.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonSendPictureOrder.Location = new System.Drawing.Point(432, 421);
			this.buttonSendPictureOrder.Name = "buttonSendPictureOrder";
			this.buttonSendPictureOrder.Size = new System.Drawing.Size(75, 19);
			this.buttonSendPictureOrder.TabIndex = 17;
			this.buttonSendPictureOrder.Text = "Order";
			this.buttonSendPictureOrder.UseVisualStyleBackColor = true;
			this.buttonSendPictureOrder.Click += new System.EventHandler(this.buttonSendPictureOrder_Click);
			// 
			// buttonSendPictureDeleteOrder
			// 
			this.buttonSendPictureDeleteOrder.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonSendPictureDeleteOrder.Location = new System.Drawing.Point(432, 350);
			this.buttonSendPictureDeleteOrder.Name = "buttonSendPictureDeleteOrder";
			this.buttonSendPictureDeleteOrder.Size = new System.Drawing.Size(75, 19);
			this.buttonSendPictureDeleteOrder.TabIndex = 16;
			this.buttonSendPictureDeleteOrder.Text = "DeleteOrder";
			this.buttonSendPictureDeleteOrder.UseVisualStyleBackColor = true;
			this.buttonSendPictureDeleteOrder.Click += new System.EventHandler(this.buttonSendPictureDeleteOrder_Click);
			// 
			// textBoxPictureSendOrder
			// 
			this.textBoxPictureSendOrder.BackColor = System.Drawing.SystemColors.Window;
			this.textBoxPictureSendOrder.Location = new System.Drawing.Point(8, 421);
			this.textBoxPictureSendOrder.Name = "textBoxPictureSendOrder";
			this.textBoxPictureSendOrder.ReadOnly = true;
			this.textBoxPictureSendOrder.Size = new System.Drawing.Size(418, 19);
			this.textBoxPictureSendOrder.TabIndex = 15;
			// 
			// textBoxPictureDeleteOrder
			// 
			this.textBoxPictureDeleteOrder.BackColor = System.Drawing.SystemColors.Window;
			this.textBoxPictureDeleteOrder.Location = new System.Drawing.Point(8, 350);
			this.textBoxPictureDeleteOrder.Name = "textBoxPictureDeleteOrder";
			this.textBoxPictureDeleteOrder.ReadOnly = true;
			this.textBoxPictureDeleteOrder.Size = new System.Drawing.Size(418, 19);
			this.textBoxPictureDeleteOrder.TabIndex = 14;
			// 
			// panelPictureProgress
			// 
			this.panelPictureProgress.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelPictureProgress.Location = new System.Drawing.Point(8, 6);
			this.panelPictureProgress.Name = "panelPictureProgress";
			this.panelPictureProgress.Size = new System.Drawing.Size(418, 338);
			this.panelPictureProgress.TabIndex = 13;
			// 
			// buttonPictureRefresh
			// 
			this.buttonPictureRefresh.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonPictureRefresh.Location = new System.Drawing.Point(509, 192);
			this.buttonPictureRefresh.Name = "buttonPictureRefresh";
			this.buttonPictureRefresh.Size = new System.Drawing.Size(75, 23);
			this.buttonPictureRefresh.TabIndex = 12;
			this.buttonPictureRefresh.Text = "Refresh";
			this.buttonPictureRefresh.UseVisualStyleBackColor = true;
			this.buttonPictureRefresh.Click += new System.EventHandler(this.buttonPictureRefresh_Click);
			// 
			// labelDownloadImageType
			// 
			this.labelDownloadImageType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.labelDownloadImageType.AutoSize = true;
			this.labelDownloadImageType.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelDownloadImageType.Location = new System.Drawing.Point(432, 42);
			this.labelDownloadImageType.Name = "labelDownloadImageType";
			this.labelDownloadImageType.Size = new System.Drawing.Size(71, 12);
			this.labelDownloadImageType.TabIndex = 11;
			this.labelDownloadImageType.Text = "ImageFormat";
			// 
			// buttonPicturePreview
			// 
			this.buttonPicturePreview.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonPicturePreview.Location = new System.Drawing.Point(509, 94);
			this.buttonPicturePreview.Name = "buttonPicturePreview";
			this.buttonPicturePreview.Size = new System.Drawing.Size(75, 23);
			this.buttonPicturePreview.TabIndex = 10;
			this.buttonPicturePreview.Text = "Preview";
			this.buttonPicturePreview.UseVisualStyleBackColor = true;
			this.buttonPicturePreview.Click += new System.EventHandler(this.buttonPicturePreview_Click);
			// 
			// buttonImageDownlink
			// 
			this.buttonImageDownlink.Enabled = false;
			this.buttonImageDownlink.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonImageDownlink.Location = new System.Drawing.Point(509, 65);
			this.buttonImageDownlink.Name = "buttonImageDownlink";
			this.buttonImageDownlink.Size = new System.Drawing.Size(75, 23);
			this.buttonImageDownlink.TabIndex = 9;
			this.buttonImageDownlink.Text = "Download";
			this.buttonImageDownlink.UseVisualStyleBackColor = true;
			this.buttonImageDownlink.Click += new System.EventHandler(this.buttonImageDownlink_Click);
			// 
			// comboBoxDownloadImageFormat
			// 
			this.comboBoxDownloadImageFormat.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.comboBoxDownloadImageFormat.FormattingEnabled = true;
			this.comboBoxDownloadImageFormat.Items.AddRange(new object[] {
            Cute17_2_FM_Parser.EnumImageFormat.Jpeg,
            Cute17_2_FM_Parser.EnumImageFormat.Binary,
            Cute17_2_FM_Parser.EnumImageFormat.Yuv,
            Cute17_2_FM_Parser.EnumImageFormat.Thumbnail});
			this.comboBoxDownloadImageFormat.Location = new System.Drawing.Point(509, 39);
			this.comboBoxDownloadImageFormat.Name = "comboBoxDownloadImageFormat";
			this.comboBoxDownloadImageFormat.Size = new System.Drawing.Size(71, 20);
			this.comboBoxDownloadImageFormat.TabIndex = 5;
			// 
			// labelDownloadImageID
			// 
			this.labelDownloadImageID.AutoSize = true;
			this.labelDownloadImageID.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelDownloadImageID.Location = new System.Drawing.Point(457, 16);
			this.labelDownloadImageID.Name = "labelDownloadImageID";
			this.labelDownloadImageID.Size = new System.Drawing.Size(46, 12);
			this.labelDownloadImageID.TabIndex = 4;
			this.labelDownloadImageID.Text = "ImageID";
			// 
			// comboBoxDownloadImageID
			// 
			this.comboBoxDownloadImageID.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.comboBoxDownloadImageID.FormattingEnabled = true;
			this.comboBoxDownloadImageID.Location = new System.Drawing.Point(509, 13);
			this.comboBoxDownloadImageID.Name = "comboBoxDownloadImageID";
			this.comboBoxDownloadImageID.Size = new System.Drawing.Size(71, 20);
			this.comboBoxDownloadImageID.TabIndex = 3;
			this.comboBoxDownloadImageID.SelectedIndexChanged += new System.EventHandler(this.comboBoxDownloadImageID_SelectedIndexChanged);
			// 
			// checkBoxPictureUplink
			// 
			this.checkBoxPictureUplink.Appearance = System.Windows.Forms.Appearance.Button;
			this.checkBoxPictureUplink.AutoSize = true;
			this.checkBoxPictureUplink.Enabled = false;
			this.checkBoxPictureUplink.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkBoxPictureUplink.Location = new System.Drawing.Point(509, 221);
			this.checkBoxPictureUplink.Name = "checkBoxPictureUplink";
			this.checkBoxPictureUplink.Size = new System.Drawing.Size(71, 22);
			this.checkBoxPictureUplink.TabIndex = 2;
			this.checkBoxPictureUplink.Text = "自動Uplink";
			this.checkBoxPictureUplink.UseVisualStyleBackColor = true;
			this.checkBoxPictureUplink.CheckedChanged += new System.EventHandler(this.checkBoxPictureUplink_CheckedChanged);
			// 
			// tabPageFileUpdate
			// 
			this.tabPageFileUpdate.BackColor = System.Drawing.Color.Transparent;
			this.tabPageFileUpdate.Controls.Add(this.buttonSendUpdateDataAll);
			this.tabPageFileUpdate.Controls.Add(this.buttonClearUpdateRequestDisplay);
			this.tabPageFileUpdate.Controls.Add(this.buttonDeleteUpdateSegment);
			this.tabPageFileUpdate.Controls.Add(this.labelMd5OnSat);
			this.tabPageFileUpdate.Controls.Add(this.textBoxMd5OnSatellite);
			this.tabPageFileUpdate.Controls.Add(this.labelMd5OnGround);
			this.tabPageFileUpdate.Controls.Add(this.textBoxMd5OnGround);
			this.tabPageFileUpdate.Controls.Add(this.textBoxUpdateOtherFilename);
			this.tabPageFileUpdate.Controls.Add(this.buttonUpdateReplace);
			this.tabPageFileUpdate.Controls.Add(this.buttonChangeUpdateMode);
			this.tabPageFileUpdate.Controls.Add(this.buttonRefreshUpdate);
			this.tabPageFileUpdate.Controls.Add(this.listViewUpdateRequestNumber);
			this.tabPageFileUpdate.Controls.Add(this.groupBoxUpdateDivide);
			this.tabPageFileUpdate.Controls.Add(this.buttonSendUpdateData);
			this.tabPageFileUpdate.Controls.Add(this.buttonUpdateFileSelect);
			this.tabPageFileUpdate.Controls.Add(this.labelUpdateFilename);
			this.tabPageFileUpdate.Controls.Add(this.textBoxUpdateFilename);
			this.tabPageFileUpdate.Controls.Add(this.groupBoxUpdateFile);
			this.tabPageFileUpdate.Location = new System.Drawing.Point(4, 21);
			this.tabPageFileUpdate.Name = "tabPageFileUpdate";
			this.tabPageFileUpdate.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageFileUpdate.Size = new System.Drawing.Size(784, 517);
			this.tabPageFileUpdate.TabIndex = 8;
			this.tabPageFileUpdate.Text = "FileUpload";
			this.tabPageFileUpdate.UseVisualStyleBackColor = true;
			// 
			// buttonSendUpdateDataAll
			// 
			this.buttonSendUpdateDataAll.Enabled = false;
			this.buttonSendUpdateDataAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonSendUpdateDataAll.Location = new System.Drawing.Point(541, 96);
			this.buttonSendUpdateDataAll.Name = "buttonSendUpdateDataAll";
			this.buttonSendUpdateDataAll.Size = new System.Drawing.Size(88, 23);
			this.buttonSendUpdateDataAll.TabIndex = 22;
			this.buttonSendUpdateDataAll.Text = "SendAll";
			this.buttonSendUpdateDataAll.UseVisualStyleBackColor = true;
			this.buttonSendUpdateDataAll.Click += new System.EventHandler(this.buttonSendUpdateDataAll_Click);
			// 
			// buttonClearUpdateRequestDisplay
			// 
			this.buttonClearUpdateRequestDisplay.Location = new System.Drawing.Point(541, 166);
			this.buttonClearUpdateRequestDisplay.Name = "buttonClearUpdateRequestDisplay";
			this.buttonClearUpdateRequestDisplay.Size = new System.Drawing.Size(88, 23);
			this.buttonClearUpdateRequestDisplay.TabIndex = 21;
			this.buttonClearUpdateRequestDisplay.Text = "Clear Display";
			this.buttonClearUpdateRequestDisplay.UseVisualStyleBackColor = true;
			this.buttonClearUpdateRequestDisplay.Click += new System.EventHandler(this.buttonClearUpdateRequestDisplay_Click);
			// 
			// buttonDeleteUpdateSegment
			// 
			this.buttonDeleteUpdateSegment.Location = new System.Drawing.Point(541, 137);
			this.buttonDeleteUpdateSegment.Name = "buttonDeleteUpdateSegment";
			this.buttonDeleteUpdateSegment.Size = new System.Drawing.Size(88, 23);
			this.buttonDeleteUpdateSegment.TabIndex = 20;
			this.buttonDeleteUpdateSegment.Text = "Delete";
			this.buttonDeleteUpdateSegment.UseVisualStyleBackColor = true;
			this.buttonDeleteUpdateSegment.Click += new System.EventHandler(this.buttonDeleteUpdateSegment_Click);
			// 
			// labelMd5OnSat
			// 
			this.labelMd5OnSat.AutoSize = true;
			this.labelMd5OnSat.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelMd5OnSat.Location = new System.Drawing.Point(90, 374);
			this.labelMd5OnSat.Name = "labelMd5OnSat";
			this.labelMd5OnSat.Size = new System.Drawing.Size(52, 12);
			this.labelMd5OnSat.TabIndex = 19;
			this.labelMd5OnSat.Text = "MD5:SAT";
			// 
			// textBoxMd5OnSatellite
			// 
			this.textBoxMd5OnSatellite.BackColor = System.Drawing.SystemColors.Window;
			this.textBoxMd5OnSatellite.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.textBoxMd5OnSatellite.Location = new System.Drawing.Point(148, 371);
			this.textBoxMd5OnSatellite.Name = "textBoxMd5OnSatellite";
			this.textBoxMd5OnSatellite.ReadOnly = true;
			this.textBoxMd5OnSatellite.Size = new System.Drawing.Size(387, 19);
			this.textBoxMd5OnSatellite.TabIndex = 18;
			// 
			// labelMd5OnGround
			// 
			this.labelMd5OnGround.AutoSize = true;
			this.labelMd5OnGround.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelMd5OnGround.Location = new System.Drawing.Point(88, 349);
			this.labelMd5OnGround.Name = "labelMd5OnGround";
			this.labelMd5OnGround.Size = new System.Drawing.Size(54, 12);
			this.labelMd5OnGround.TabIndex = 17;
			this.labelMd5OnGround.Text = "MD5:GND";
			// 
			// textBoxMd5OnGround
			// 
			this.textBoxMd5OnGround.BackColor = System.Drawing.SystemColors.Window;
			this.textBoxMd5OnGround.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.textBoxMd5OnGround.Location = new System.Drawing.Point(148, 346);
			this.textBoxMd5OnGround.Name = "textBoxMd5OnGround";
			this.textBoxMd5OnGround.ReadOnly = true;
			this.textBoxMd5OnGround.Size = new System.Drawing.Size(387, 19);
			this.textBoxMd5OnGround.TabIndex = 16;
			// 
			// textBoxUpdateOtherFilename
			// 
			this.textBoxUpdateOtherFilename.Location = new System.Drawing.Point(94, 400);
			this.textBoxUpdateOtherFilename.Name = "textBoxUpdateOtherFilename";
			this.textBoxUpdateOtherFilename.Size = new System.Drawing.Size(441, 19);
			this.textBoxUpdateOtherFilename.TabIndex = 15;
			this.textBoxUpdateOtherFilename.TextChanged += new System.EventHandler(this.textBoxUpdateOtherFilename_TextChanged);
			// 
			// buttonUpdateReplace
			// 
			this.buttonUpdateReplace.Enabled = false;
			this.buttonUpdateReplace.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonUpdateReplace.Location = new System.Drawing.Point(541, 398);
			this.buttonUpdateReplace.Name = "buttonUpdateReplace";
			this.buttonUpdateReplace.Size = new System.Drawing.Size(88, 23);
			this.buttonUpdateReplace.TabIndex = 14;
			this.buttonUpdateReplace.Text = "Replace";
			this.buttonUpdateReplace.UseVisualStyleBackColor = true;
			this.buttonUpdateReplace.Click += new System.EventHandler(this.buttonUpdateReplace_Click);
			// 
			// buttonChangeUpdateMode
			// 
			this.buttonChangeUpdateMode.Enabled = false;
			this.buttonChangeUpdateMode.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonChangeUpdateMode.Location = new System.Drawing.Point(8, 244);
			this.buttonChangeUpdateMode.Name = "buttonChangeUpdateMode";
			this.buttonChangeUpdateMode.Size = new System.Drawing.Size(75, 23);
			this.buttonChangeUpdateMode.TabIndex = 12;
			this.buttonChangeUpdateMode.Text = "変更";
			this.buttonChangeUpdateMode.UseVisualStyleBackColor = true;
			this.buttonChangeUpdateMode.Click += new System.EventHandler(this.buttonChangeUpdateMode_Click);
			// 
			// buttonRefreshUpdate
			// 
			this.buttonRefreshUpdate.Enabled = false;
			this.buttonRefreshUpdate.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonRefreshUpdate.Location = new System.Drawing.Point(541, 267);
			this.buttonRefreshUpdate.Name = "buttonRefreshUpdate";
			this.buttonRefreshUpdate.Size = new System.Drawing.Size(88, 23);
			this.buttonRefreshUpdate.TabIndex = 11;
			this.buttonRefreshUpdate.Text = "Refresh";
			this.buttonRefreshUpdate.UseVisualStyleBackColor = true;
			this.buttonRefreshUpdate.Click += new System.EventHandler(this.buttonRefreshUpdate_Click);
			// 
			// listViewUpdateRequestNumber
			// 
			this.listViewUpdateRequestNumber.Location = new System.Drawing.Point(94, 37);
			this.listViewUpdateRequestNumber.Name = "listViewUpdateRequestNumber";
			this.listViewUpdateRequestNumber.Size = new System.Drawing.Size(441, 303);
			this.listViewUpdateRequestNumber.TabIndex = 10;
			this.listViewUpdateRequestNumber.UseCompatibleStateImageBehavior = false;
			// 
			// groupBoxUpdateDivide
			// 
			this.groupBoxUpdateDivide.Controls.Add(this.radioButtonUpdateDivide_64);
			this.groupBoxUpdateDivide.Controls.Add(this.radioButtonUpdateDivide_32);
			this.groupBoxUpdateDivide.Controls.Add(this.radioButtonUpdateDivide_16);
			this.groupBoxUpdateDivide.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxUpdateDivide.Location = new System.Drawing.Point(8, 148);
			this.groupBoxUpdateDivide.Name = "groupBoxUpdateDivide";
			this.groupBoxUpdateDivide.Size = new System.Drawing.Size(78, 90);
			this.groupBoxUpdateDivide.TabIndex = 9;
			this.groupBoxUpdateDivide.TabStop = false;
			this.groupBoxUpdateDivide.Text = "分割";
			// 
			// radioButtonUpdateDivide_64
			// 
			this.radioButtonUpdateDivide_64.AutoSize = true;
			this.radioButtonUpdateDivide_64.Checked = true;
			this.radioButtonUpdateDivide_64.Location = new System.Drawing.Point(6, 18);
			this.radioButtonUpdateDivide_64.Name = "radioButtonUpdateDivide_64";
			this.radioButtonUpdateDivide_64.Size = new System.Drawing.Size(65, 16);
			this.radioButtonUpdateDivide_64.TabIndex = 6;
			this.radioButtonUpdateDivide_64.TabStop = true;
			this.radioButtonUpdateDivide_64.Text = "64Bytes";
			this.radioButtonUpdateDivide_64.UseVisualStyleBackColor = true;
			// 
			// radioButtonUpdateDivide_32
			// 
			this.radioButtonUpdateDivide_32.AutoSize = true;
			this.radioButtonUpdateDivide_32.Location = new System.Drawing.Point(6, 40);
			this.radioButtonUpdateDivide_32.Name = "radioButtonUpdateDivide_32";
			this.radioButtonUpdateDivide_32.Size = new System.Drawing.Size(65, 16);
			this.radioButtonUpdateDivide_32.TabIndex = 8;
			this.radioButtonUpdateDivide_32.Text = "32Bytes";
			this.radioButtonUpdateDivide_32.UseVisualStyleBackColor = true;
			// 
			// radioButtonUpdateDivide_16
			// 
			this.radioButtonUpdateDivide_16.AutoSize = true;
			this.radioButtonUpdateDivide_16.Location = new System.Drawing.Point(6, 62);
			this.radioButtonUpdateDivide_16.Name = "radioButtonUpdateDivide_16";
			this.radioButtonUpdateDivide_16.Size = new System.Drawing.Size(65, 16);
			this.radioButtonUpdateDivide_16.TabIndex = 7;
			this.radioButtonUpdateDivide_16.Text = "16Bytes";
			this.radioButtonUpdateDivide_16.UseVisualStyleBackColor = true;
			// 
			// buttonSendUpdateData
			// 
			this.buttonSendUpdateData.Enabled = false;
			this.buttonSendUpdateData.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonSendUpdateData.Location = new System.Drawing.Point(541, 67);
			this.buttonSendUpdateData.Name = "buttonSendUpdateData";
			this.buttonSendUpdateData.Size = new System.Drawing.Size(88, 23);
			this.buttonSendUpdateData.TabIndex = 5;
			this.buttonSendUpdateData.Text = "Send";
			this.buttonSendUpdateData.UseVisualStyleBackColor = true;
			this.buttonSendUpdateData.Click += new System.EventHandler(this.buttonSendUpdateData_Click);
			// 
			// buttonUpdateFileSelect
			// 
			this.buttonUpdateFileSelect.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonUpdateFileSelect.Location = new System.Drawing.Point(541, 10);
			this.buttonUpdateFileSelect.Name = "buttonUpdateFileSelect";
			this.buttonUpdateFileSelect.Size = new System.Drawing.Size(88, 23);
			this.buttonUpdateFileSelect.TabIndex = 3;
			this.buttonUpdateFileSelect.Text = "参照";
			this.buttonUpdateFileSelect.UseVisualStyleBackColor = true;
			this.buttonUpdateFileSelect.Click += new System.EventHandler(this.buttonUpdateFileSelect_Click);
			// 
			// labelUpdateFilename
			// 
			this.labelUpdateFilename.AutoSize = true;
			this.labelUpdateFilename.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelUpdateFilename.Location = new System.Drawing.Point(92, 15);
			this.labelUpdateFilename.Name = "labelUpdateFilename";
			this.labelUpdateFilename.Size = new System.Drawing.Size(50, 12);
			this.labelUpdateFilename.TabIndex = 2;
			this.labelUpdateFilename.Text = "filename:";
			// 
			// textBoxUpdateFilename
			// 
			this.textBoxUpdateFilename.Location = new System.Drawing.Point(148, 12);
			this.textBoxUpdateFilename.Name = "textBoxUpdateFilename";
			this.textBoxUpdateFilename.ReadOnly = true;
			this.textBoxUpdateFilename.Size = new System.Drawing.Size(387, 19);
			this.textBoxUpdateFilename.TabIndex = 1;
			// 
			// groupBoxUpdateFile
			// 
			this.groupBoxUpdateFile.Controls.Add(this.radioButtonUpdateOther);
			this.groupBoxUpdateFile.Controls.Add(this.radioButtonUpdatePicture);
			this.groupBoxUpdateFile.Controls.Add(this.radioButtonUpdateAcs);
			this.groupBoxUpdateFile.Controls.Add(this.radioButtonUpdateAds);
			this.groupBoxUpdateFile.Controls.Add(this.radioButtonUpdateMain);
			this.groupBoxUpdateFile.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBoxUpdateFile.Location = new System.Drawing.Point(8, 6);
			this.groupBoxUpdateFile.Name = "groupBoxUpdateFile";
			this.groupBoxUpdateFile.Size = new System.Drawing.Size(78, 136);
			this.groupBoxUpdateFile.TabIndex = 0;
			this.groupBoxUpdateFile.TabStop = false;
			this.groupBoxUpdateFile.Text = "UpdateFile";
			// 
			// radioButtonUpdateOther
			// 
			this.radioButtonUpdateOther.AutoSize = true;
			this.radioButtonUpdateOther.Location = new System.Drawing.Point(6, 106);
			this.radioButtonUpdateOther.Name = "radioButtonUpdateOther";
			this.radioButtonUpdateOther.Size = new System.Drawing.Size(51, 16);
			this.radioButtonUpdateOther.TabIndex = 13;
			this.radioButtonUpdateOther.TabStop = true;
			this.radioButtonUpdateOther.Text = "Other";
			this.radioButtonUpdateOther.UseVisualStyleBackColor = true;
			// 
			// radioButtonUpdatePicture
			// 
			this.radioButtonUpdatePicture.AutoSize = true;
			this.radioButtonUpdatePicture.Location = new System.Drawing.Point(6, 84);
			this.radioButtonUpdatePicture.Name = "radioButtonUpdatePicture";
			this.radioButtonUpdatePicture.Size = new System.Drawing.Size(59, 16);
			this.radioButtonUpdatePicture.TabIndex = 13;
			this.radioButtonUpdatePicture.TabStop = true;
			this.radioButtonUpdatePicture.Text = "Picture";
			this.radioButtonUpdatePicture.UseVisualStyleBackColor = true;
			// 
			// radioButtonUpdateAcs
			// 
			this.radioButtonUpdateAcs.AutoSize = true;
			this.radioButtonUpdateAcs.Location = new System.Drawing.Point(6, 62);
			this.radioButtonUpdateAcs.Name = "radioButtonUpdateAcs";
			this.radioButtonUpdateAcs.Size = new System.Drawing.Size(46, 16);
			this.radioButtonUpdateAcs.TabIndex = 3;
			this.radioButtonUpdateAcs.TabStop = true;
			this.radioButtonUpdateAcs.Text = "ACS";
			this.radioButtonUpdateAcs.UseVisualStyleBackColor = true;
			// 
			// radioButtonUpdateAds
			// 
			this.radioButtonUpdateAds.AutoSize = true;
			this.radioButtonUpdateAds.Location = new System.Drawing.Point(6, 40);
			this.radioButtonUpdateAds.Name = "radioButtonUpdateAds";
			this.radioButtonUpdateAds.Size = new System.Drawing.Size(46, 16);
			this.radioButtonUpdateAds.TabIndex = 2;
			this.radioButtonUpdateAds.TabStop = true;
			this.radioButtonUpdateAds.Text = "ADS";
			this.radioButtonUpdateAds.UseVisualStyleBackColor = true;
			// 
			// radioButtonUpdateMain
			// 
			this.radioButtonUpdateMain.AutoSize = true;
			this.radioButtonUpdateMain.Checked = true;
			this.radioButtonUpdateMain.Location = new System.Drawing.Point(6, 18);
			this.radioButtonUpdateMain.Name = "radioButtonUpdateMain";
			this.radioButtonUpdateMain.Size = new System.Drawing.Size(47, 16);
			this.radioButtonUpdateMain.TabIndex = 1;
			this.radioButtonUpdateMain.TabStop = true;
			this.radioButtonUpdateMain.Text = "Main";
			this.radioButtonUpdateMain.UseVisualStyleBackColor = true;
			// 
			// tabPageFileDownload
			// 
			this.tabPageFileDownload.BackColor = System.Drawing.Color.Transparent;
			this.tabPageFileDownload.Controls.Add(this.buttonFileDownloadSaveAs);
			this.tabPageFileDownload.Controls.Add(this.buttonResendFileDownloadOrder);
			this.tabPageFileDownload.Controls.Add(this.textBoxFileDownloadResendOrder);
			this.tabPageFileDownload.Controls.Add(this.buttonResendFileDownloadDeleteOrder);
			this.tabPageFileDownload.Controls.Add(this.textBoxFileDownloadResendDeleteOrder);
			this.tabPageFileDownload.Controls.Add(this.buttonSendFileDownloadOrder);
			this.tabPageFileDownload.Controls.Add(this.buttonSendFileDownloadDeleteOrder);
			this.tabPageFileDownload.Controls.Add(this.textBoxFileDownloadSendOrder);
			this.tabPageFileDownload.Controls.Add(this.textBoxFileDownloadSendDeleteOrder);
			this.tabPageFileDownload.Controls.Add(this.panelFileDownloadProgress);
			this.tabPageFileDownload.Controls.Add(this.buttonDownloadSaveFileOpen);
			this.tabPageFileDownload.Controls.Add(this.textBoxDownloadSaveFilePath);
			this.tabPageFileDownload.Controls.Add(this.label1);
			this.tabPageFileDownload.Controls.Add(this.buttonFileDownloadRefresh);
			this.tabPageFileDownload.Controls.Add(this.buttonDownloadSet);
			this.tabPageFileDownload.Controls.Add(this.textBoxDownloadFilePath);
			this.tabPageFileDownload.Controls.Add(this.labelDownloadFilePath);
			this.tabPageFileDownload.Location = new System.Drawing.Point(4, 21);
			this.tabPageFileDownload.Name = "tabPageFileDownload";
			this.tabPageFileDownload.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageFileDownload.Size = new System.Drawing.Size(784, 517);
			this.tabPageFileDownload.TabIndex = 9;
			this.tabPageFileDownload.Text = "FileDownload";
			this.tabPageFileDownload.UseVisualStyleBackColor = true;
			// 
			// buttonFileDownloadSaveAs
			// 
			this.buttonFileDownloadSaveAs.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonFileDownloadSaveAs.Location = new System.Drawing.Point(541, 116);
			this.buttonFileDownloadSaveAs.Name = "buttonFileDownloadSaveAs";
			this.buttonFileDownloadSaveAs.Size = new System.Drawing.Size(75, 23);
			this.buttonFileDownloadSaveAs.TabIndex = 30;
			this.buttonFileDownloadSaveAs.Text = "SaveAs";
			this.buttonFileDownloadSaveAs.UseVisualStyleBackColor = true;
			// 
			// buttonResendFileDownloadOrder
			// 
			this.buttonResendFileDownloadOrder.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonResendFileDownloadOrder.Location = new System.Drawing.Point(541, 472);
			this.buttonResendFileDownloadOrder.Name = "buttonResendFileDownloadOrder";
			this.buttonResendFileDownloadOrder.Size = new System.Drawing.Size(75, 19);
			this.buttonResendFileDownloadOrder.TabIndex = 29;
			this.buttonResendFileDownloadOrder.Text = "Resend";
			this.buttonResendFileDownloadOrder.UseVisualStyleBackColor = true;
			this.buttonResendFileDownloadOrder.Click += new System.EventHandler(this.buttonResendFileDownloadOrder_Click);
			// 
			// textBoxFileDownloadResendOrder
			// 
			this.textBoxFileDownloadResendOrder.BackColor = System.Drawing.SystemColors.Window;
			this.textBoxFileDownloadResendOrder.Location = new System.Drawing.Point(8, 472);
			this.textBoxFileDownloadResendOrder.Name = "textBoxFileDownloadResendOrder";
			this.textBoxFileDownloadResendOrder.ReadOnly = true;
			this.textBoxFileDownloadResendOrder.Size = new System.Drawing.Size(527, 19);
			this.textBoxFileDownloadResendOrder.TabIndex = 28;
			// 
			// buttonResendFileDownloadDeleteOrder
			// 
			this.buttonResendFileDownloadDeleteOrder.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonResendFileDownloadDeleteOrder.Location = new System.Drawing.Point(541, 401);
			this.buttonResendFileDownloadDeleteOrder.Name = "buttonResendFileDownloadDeleteOrder";
			this.buttonResendFileDownloadDeleteOrder.Size = new System.Drawing.Size(75, 19);
			this.buttonResendFileDownloadDeleteOrder.TabIndex = 27;
			this.buttonResendFileDownloadDeleteOrder.Text = "Resend";
			this.buttonResendFileDownloadDeleteOrder.UseVisualStyleBackColor = true;
			this.buttonResendFileDownloadDeleteOrder.Click += new System.EventHandler(this.buttonResendFileDownloadDeleteOrder_Click);
			// 
			// textBoxFileDownloadResendDeleteOrder
			// 
			this.textBoxFileDownloadResendDeleteOrder.BackColor = System.Drawing.SystemColors.Window;
			this.textBoxFileDownloadResendDeleteOrder.Location = new System.Drawing.Point(8, 401);
			this.textBoxFileDownloadResendDeleteOrder.Name = "textBoxFileDownloadResendDeleteOrder";
			this.textBoxFileDownloadResendDeleteOrder.ReadOnly = true;
			this.textBoxFileDownloadResendDeleteOrder.Size = new System.Drawing.Size(527, 19);
			this.textBoxFileDownloadResendDeleteOrder.TabIndex = 26;
			// 
			// buttonSendFileDownloadOrder
			// 
			this.buttonSendFileDownloadOrder.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonSendFileDownloadOrder.Location = new System.Drawing.Point(541, 447);
			this.buttonSendFileDownloadOrder.Name = "buttonSendFileDownloadOrder";
			this.buttonSendFileDownloadOrder.Size = new System.Drawing.Size(75, 19);
			this.buttonSendFileDownloadOrder.TabIndex = 25;
			this.buttonSendFileDownloadOrder.Text = "Order";
			this.buttonSendFileDownloadOrder.UseVisualStyleBackColor = true;
			this.buttonSendFileDownloadOrder.Click += new System.EventHandler(this.buttonSendFileDownloadOrder_Click);
			// 
			// buttonSendFileDownloadDeleteOrder
			// 
			this.buttonSendFileDownloadDeleteOrder.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonSendFileDownloadDeleteOrder.Location = new System.Drawing.Point(541, 376);
			this.buttonSendFileDownloadDeleteOrder.Name = "buttonSendFileDownloadDeleteOrder";
			this.buttonSendFileDownloadDeleteOrder.Size = new System.Drawing.Size(75, 19);
			this.buttonSendFileDownloadDeleteOrder.TabIndex = 24;
			this.buttonSendFileDownloadDeleteOrder.Text = "DeleteOrder";
			this.buttonSendFileDownloadDeleteOrder.UseVisualStyleBackColor = true;
			this.buttonSendFileDownloadDeleteOrder.Click += new System.EventHandler(this.buttonSendFileDownloadDeleteOrder_Click);
			// 
			// textBoxFileDownloadSendOrder
			// 
			this.textBoxFileDownloadSendOrder.BackColor = System.Drawing.SystemColors.Window;
			this.textBoxFileDownloadSendOrder.Location = new System.Drawing.Point(8, 447);
			this.textBoxFileDownloadSendOrder.Name = "textBoxFileDownloadSendOrder";
			this.textBoxFileDownloadSendOrder.ReadOnly = true;
			this.textBoxFileDownloadSendOrder.Size = new System.Drawing.Size(527, 19);
			this.textBoxFileDownloadSendOrder.TabIndex = 23;
			// 
			// textBoxFileDownloadSendDeleteOrder
			// 
			this.textBoxFileDownloadSendDeleteOrder.BackColor = System.Drawing.SystemColors.Window;
			this.textBoxFileDownloadSendDeleteOrder.Location = new System.Drawing.Point(8, 376);
			this.textBoxFileDownloadSendDeleteOrder.Name = "textBoxFileDownloadSendDeleteOrder";
			this.textBoxFileDownloadSendDeleteOrder.ReadOnly = true;
			this.textBoxFileDownloadSendDeleteOrder.Size = new System.Drawing.Size(527, 19);
			this.textBoxFileDownloadSendDeleteOrder.TabIndex = 22;
			// 
			// panelFileDownloadProgress
			// 
			this.panelFileDownloadProgress.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelFileDownloadProgress.Location = new System.Drawing.Point(8, 58);
			this.panelFileDownloadProgress.Name = "panelFileDownloadProgress";
			this.panelFileDownloadProgress.Size = new System.Drawing.Size(527, 312);
			this.panelFileDownloadProgress.TabIndex = 14;
			// 
			// buttonDownloadSaveFileOpen
			// 
			this.buttonDownloadSaveFileOpen.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonDownloadSaveFileOpen.Location = new System.Drawing.Point(541, 31);
			this.buttonDownloadSaveFileOpen.Name = "buttonDownloadSaveFileOpen";
			this.buttonDownloadSaveFileOpen.Size = new System.Drawing.Size(75, 23);
			this.buttonDownloadSaveFileOpen.TabIndex = 7;
			this.buttonDownloadSaveFileOpen.Text = "開く";
			this.buttonDownloadSaveFileOpen.UseVisualStyleBackColor = true;
			this.buttonDownloadSaveFileOpen.Click += new System.EventHandler(this.buttonDownloadSaveFileOpen_Click);
			// 
			// textBoxDownloadSaveFilePath
			// 
			this.textBoxDownloadSaveFilePath.Location = new System.Drawing.Point(59, 33);
			this.textBoxDownloadSaveFilePath.Name = "textBoxDownloadSaveFilePath";
			this.textBoxDownloadSaveFilePath.ReadOnly = true;
			this.textBoxDownloadSaveFilePath.Size = new System.Drawing.Size(476, 19);
			this.textBoxDownloadSaveFilePath.TabIndex = 6;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Location = new System.Drawing.Point(2, 36);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(51, 12);
			this.label1.TabIndex = 5;
			this.label1.Text = "LocalFile";
			// 
			// buttonFileDownloadRefresh
			// 
			this.buttonFileDownloadRefresh.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonFileDownloadRefresh.Location = new System.Drawing.Point(541, 87);
			this.buttonFileDownloadRefresh.Name = "buttonFileDownloadRefresh";
			this.buttonFileDownloadRefresh.Size = new System.Drawing.Size(75, 23);
			this.buttonFileDownloadRefresh.TabIndex = 3;
			this.buttonFileDownloadRefresh.Text = "Refresh";
			this.buttonFileDownloadRefresh.UseVisualStyleBackColor = true;
			// 
			// buttonDownloadSet
			// 
			this.buttonDownloadSet.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonDownloadSet.Location = new System.Drawing.Point(541, 6);
			this.buttonDownloadSet.Name = "buttonDownloadSet";
			this.buttonDownloadSet.Size = new System.Drawing.Size(75, 23);
			this.buttonDownloadSet.TabIndex = 2;
			this.buttonDownloadSet.Text = "Set";
			this.buttonDownloadSet.UseVisualStyleBackColor = true;
			this.buttonDownloadSet.Click += new System.EventHandler(this.buttonDownloadSet_Click);
			// 
			// textBoxDownloadFilePath
			// 
			this.textBoxDownloadFilePath.Location = new System.Drawing.Point(59, 8);
			this.textBoxDownloadFilePath.Name = "textBoxDownloadFilePath";
			this.textBoxDownloadFilePath.Size = new System.Drawing.Size(476, 19);
			this.textBoxDownloadFilePath.TabIndex = 1;
			// 
			// labelDownloadFilePath
			// 
			this.labelDownloadFilePath.AutoSize = true;
			this.labelDownloadFilePath.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.labelDownloadFilePath.Location = new System.Drawing.Point(6, 11);
			this.labelDownloadFilePath.Name = "labelDownloadFilePath";
			this.labelDownloadFilePath.Size = new System.Drawing.Size(47, 12);
			this.labelDownloadFilePath.TabIndex = 0;
			this.labelDownloadFilePath.Text = "FilePath";
			// 
			// tabPageCommMemory
			// 
			this.tabPageCommMemory.BackColor = System.Drawing.Color.Transparent;
			this.tabPageCommMemory.Controls.Add(this.buttonCommMemorySave);
			this.tabPageCommMemory.Controls.Add(this.buttonCommMemoryClear);
			this.tabPageCommMemory.Controls.Add(this.buttonCommMemoryShow);
			this.tabPageCommMemory.Controls.Add(this.label3);
			this.tabPageCommMemory.Controls.Add(this.numericUpDownCommMemoryDisplaySize);
			this.tabPageCommMemory.Controls.Add(this.label2);
			this.tabPageCommMemory.Controls.Add(this.numericUpDownCommMemoryDownDisplayAddress);
			this.tabPageCommMemory.Controls.Add(this.panelCommMemory);
			this.tabPageCommMemory.Location = new System.Drawing.Point(4, 21);
			this.tabPageCommMemory.Name = "tabPageCommMemory";
			this.tabPageCommMemory.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageCommMemory.Size = new System.Drawing.Size(784, 517);
			this.tabPageCommMemory.TabIndex = 7;
			this.tabPageCommMemory.Text = "CommMemory";
			this.tabPageCommMemory.UseVisualStyleBackColor = true;
			// 
			// buttonCommMemorySave
			// 
			this.buttonCommMemorySave.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonCommMemorySave.Location = new System.Drawing.Point(351, 6);
			this.buttonCommMemorySave.Name = "buttonCommMemorySave";
			this.buttonCommMemorySave.Size = new System.Drawing.Size(75, 23);
			this.buttonCommMemorySave.TabIndex = 7;
			this.buttonCommMemorySave.Text = "Save";
			this.buttonCommMemorySave.UseVisualStyleBackColor = true;
			this.buttonCommMemorySave.Click += new System.EventHandler(this.buttonCommMemorySave_Click);
			// 
			// buttonCommMemoryClear
			// 
			this.buttonCommMemoryClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCommMemoryClear.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonCommMemoryClear.Location = new System.Drawing.Point(701, 8);
			this.buttonCommMemoryClear.Name = "buttonCommMemoryClear";
			this.buttonCommMemoryClear.Size = new System.Drawing.Size(75, 23);
			this.buttonCommMemoryClear.TabIndex = 6;
			this.buttonCommMemoryClear.Text = "Clear";
			this.buttonCommMemoryClear.UseVisualStyleBackColor = true;
			this.buttonCommMemoryClear.Click += new System.EventHandler(this.buttonCommMemoryClear_Click);
			// 
			// buttonCommMemoryShow
			// 
			this.buttonCommMemoryShow.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonCommMemoryShow.Location = new System.Drawing.Point(270, 6);
			this.buttonCommMemoryShow.Name = "buttonCommMemoryShow";
			this.buttonCommMemoryShow.Size = new System.Drawing.Size(75, 23);
			this.buttonCommMemoryShow.TabIndex = 5;
			this.buttonCommMemoryShow.Text = "Apply";
			this.buttonCommMemoryShow.UseVisualStyleBackColor = true;
			this.buttonCommMemoryShow.Click += new System.EventHandler(this.buttonCommMemoryShow_Click);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label3.Location = new System.Drawing.Point(145, 8);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(26, 12);
			this.label3.TabIndex = 4;
			this.label3.Text = "Size";
			// 
			// numericUpDownCommMemoryDisplaySize
			// 
			this.numericUpDownCommMemoryDisplaySize.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.numericUpDownCommMemoryDisplaySize.Hexadecimal = true;
			this.numericUpDownCommMemoryDisplaySize.Location = new System.Drawing.Point(177, 6);
			this.numericUpDownCommMemoryDisplaySize.Maximum = new decimal(new int[] {
            2048,
            0,
            0,
            0});
			this.numericUpDownCommMemoryDisplaySize.Name = "numericUpDownCommMemoryDisplaySize";
			this.numericUpDownCommMemoryDisplaySize.Size = new System.Drawing.Size(68, 19);
			this.numericUpDownCommMemoryDisplaySize.TabIndex = 3;
			this.numericUpDownCommMemoryDisplaySize.Value = new decimal(new int[] {
            16,
            0,
            0,
            0});
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label2.Location = new System.Drawing.Point(6, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(47, 12);
			this.label2.TabIndex = 2;
			this.label2.Text = "Address";
			// 
			// numericUpDownCommMemoryDownDisplayAddress
			// 
			this.numericUpDownCommMemoryDownDisplayAddress.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.numericUpDownCommMemoryDownDisplayAddress.Hexadecimal = true;
			this.numericUpDownCommMemoryDownDisplayAddress.Location = new System.Drawing.Point(59, 6);
			this.numericUpDownCommMemoryDownDisplayAddress.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
			this.numericUpDownCommMemoryDownDisplayAddress.Name = "numericUpDownCommMemoryDownDisplayAddress";
			this.numericUpDownCommMemoryDownDisplayAddress.Size = new System.Drawing.Size(68, 19);
			this.numericUpDownCommMemoryDownDisplayAddress.TabIndex = 1;
			// 
			// panelCommMemory
			// 
			this.panelCommMemory.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.panelCommMemory.AutoScroll = true;
			this.panelCommMemory.BackColor = System.Drawing.SystemColors.Window;
			this.panelCommMemory.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelCommMemory.Controls.Add(this.richTextBoxCommMemoryASCII);
			this.panelCommMemory.Controls.Add(this.richTextBoxCommMemoryHex);
			this.panelCommMemory.Controls.Add(this.richTextBoxCommMemoryAddress);
			this.panelCommMemory.Location = new System.Drawing.Point(3, 41);
			this.panelCommMemory.Margin = new System.Windows.Forms.Padding(0);
			this.panelCommMemory.Name = "panelCommMemory";
			this.panelCommMemory.Size = new System.Drawing.Size(778, 470);
			this.panelCommMemory.TabIndex = 0;
			// 
			// richTextBoxCommMemoryASCII
			// 
			this.richTextBoxCommMemoryASCII.BackColor = System.Drawing.SystemColors.Window;
			this.richTextBoxCommMemoryASCII.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.richTextBoxCommMemoryASCII.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.richTextBoxCommMemoryASCII.Location = new System.Drawing.Point(390, 0);
			this.richTextBoxCommMemoryASCII.Margin = new System.Windows.Forms.Padding(0);
			this.richTextBoxCommMemoryASCII.Name = "richTextBoxCommMemoryASCII";
			this.richTextBoxCommMemoryASCII.ReadOnly = true;
			this.richTextBoxCommMemoryASCII.Size = new System.Drawing.Size(150, 466);
			this.richTextBoxCommMemoryASCII.TabIndex = 2;
			this.richTextBoxCommMemoryASCII.Text = "";
			this.richTextBoxCommMemoryASCII.WordWrap = false;
			// 
			// richTextBoxCommMemoryHex
			// 
			this.richTextBoxCommMemoryHex.BackColor = System.Drawing.SystemColors.Window;
			this.richTextBoxCommMemoryHex.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.richTextBoxCommMemoryHex.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.richTextBoxCommMemoryHex.Location = new System.Drawing.Point(50, 0);
			this.richTextBoxCommMemoryHex.Margin = new System.Windows.Forms.Padding(0);
			this.richTextBoxCommMemoryHex.Name = "richTextBoxCommMemoryHex";
			this.richTextBoxCommMemoryHex.ReadOnly = true;
			this.richTextBoxCommMemoryHex.Size = new System.Drawing.Size(340, 466);
			this.richTextBoxCommMemoryHex.TabIndex = 1;
			this.richTextBoxCommMemoryHex.Text = "";
			this.richTextBoxCommMemoryHex.WordWrap = false;
			// 
			// richTextBoxCommMemoryAddress
			// 
			this.richTextBoxCommMemoryAddress.BackColor = System.Drawing.SystemColors.Window;
			this.richTextBoxCommMemoryAddress.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.richTextBoxCommMemoryAddress.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.richTextBoxCommMemoryAddress.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.richTextBoxCommMemoryAddress.ForeColor = System.Drawing.SystemColors.WindowText;
			this.richTextBoxCommMemoryAddress.Location = new System.Drawing.Point(0, 0);
			this.richTextBoxCommMemoryAddress.Margin = new System.Windows.Forms.Padding(0);
			this.richTextBoxCommMemoryAddress.Name = "richTextBoxCommMemoryAddress";
			this.richTextBoxCommMemoryAddress.ReadOnly = true;
			this.richTextBoxCommMemoryAddress.Size = new System.Drawing.Size(50, 466);
			this.richTextBoxCommMemoryAddress.TabIndex = 0;
			this.richTextBoxCommMemoryAddress.Text = "";
			this.richTextBoxCommMemoryAddress.WordWrap = false;
			// 
			// tabPageRawData
			// 
			this.tabPageRawData.Controls.Add(this.textBoxDownlinkRawData);
			this.tabPageRawData.Location = new System.Drawing.Point(4, 21);
			this.tabPageRawData.Name = "tabPageRawData";
			this.tabPageRawData.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageRawData.Size = new System.Drawing.Size(784, 517);
			this.tabPageRawData.TabIndex = 12;
			this.tabPageRawData.Text = "RawData";
			this.tabPageRawData.UseVisualStyleBackColor = true;
			// 
			// textBoxDownlinkRawData
			// 
			this.textBoxDownlinkRawData.BackColor = System.Drawing.SystemColors.Window;
			this.textBoxDownlinkRawData.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBoxDownlinkRawData.Location = new System.Drawing.Point(3, 3);
			this.textBoxDownlinkRawData.Multiline = true;
			this.textBoxDownlinkRawData.Name = "textBoxDownlinkRawData";
			this.textBoxDownlinkRawData.ReadOnly = true;
			this.textBoxDownlinkRawData.Size = new System.Drawing.Size(778, 511);
			this.textBoxDownlinkRawData.TabIndex = 0;
			// 
			// menuStripMainForm
			// 
			this.menuStripMainForm.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemTncControl});
			this.menuStripMainForm.Location = new System.Drawing.Point(0, 0);
			this.menuStripMainForm.Name = "menuStripMainForm";
			this.menuStripMainForm.Size = new System.Drawing.Size(792, 24);
			this.menuStripMainForm.TabIndex = 1;
			this.menuStripMainForm.Text = "menuStrip1";
			// 
			// toolStripMenuItemTncControl
			// 
			this.toolStripMenuItemTncControl.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemModeAfsk,
            this.toolStripMenuItemModeGmsk,
            this.toolStripMenuItemClearTncTextBox,
            this.toolStripMenuItemCopyTnc});
			this.toolStripMenuItemTncControl.Name = "toolStripMenuItemTncControl";
			this.toolStripMenuItemTncControl.Size = new System.Drawing.Size(40, 20);
			this.toolStripMenuItemTncControl.Text = "TNC";
			this.toolStripMenuItemTncControl.Visible = false;
			// 
			// toolStripMenuItemModeAfsk
			// 
			this.toolStripMenuItemModeAfsk.Name = "toolStripMenuItemModeAfsk";
			this.toolStripMenuItemModeAfsk.Size = new System.Drawing.Size(101, 22);
			this.toolStripMenuItemModeAfsk.Text = "AFSK";
			this.toolStripMenuItemModeAfsk.Click += new System.EventHandler(this.toolStripMenuItemModeAfsk_Click);
			// 
			// toolStripMenuItemModeGmsk
			// 
			this.toolStripMenuItemModeGmsk.Name = "toolStripMenuItemModeGmsk";
			this.toolStripMenuItemModeGmsk.Size = new System.Drawing.Size(101, 22);
			this.toolStripMenuItemModeGmsk.Text = "GMSK";
			this.toolStripMenuItemModeGmsk.Click += new System.EventHandler(this.toolStripMenuItemModeGmsk_Click);
			// 
			// toolStripMenuItemClearTncTextBox
			// 
			this.toolStripMenuItemClearTncTextBox.Name = "toolStripMenuItemClearTncTextBox";
			this.toolStripMenuItemClearTncTextBox.Size = new System.Drawing.Size(101, 22);
			this.toolStripMenuItemClearTncTextBox.Text = "Clear";
			this.toolStripMenuItemClearTncTextBox.Click += new System.EventHandler(this.toolStripMenuItemClearTncTextBox_Click);
			// 
			// toolStripMenuItemCopyTnc
			// 
			this.toolStripMenuItemCopyTnc.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemCopyTncAscii,
            this.toolStripMenuItemCopyTncHex});
			this.toolStripMenuItemCopyTnc.Name = "toolStripMenuItemCopyTnc";
			this.toolStripMenuItemCopyTnc.Size = new System.Drawing.Size(101, 22);
			this.toolStripMenuItemCopyTnc.Text = "Copy";
			// 
			// toolStripMenuItemCopyTncAscii
			// 
			this.toolStripMenuItemCopyTncAscii.Name = "toolStripMenuItemCopyTncAscii";
			this.toolStripMenuItemCopyTncAscii.Size = new System.Drawing.Size(99, 22);
			this.toolStripMenuItemCopyTncAscii.Text = "ASCII";
			this.toolStripMenuItemCopyTncAscii.Click += new System.EventHandler(this.toolStripMenuItemCopyTncAscii_Click);
			// 
			// toolStripMenuItemCopyTncHex
			// 
			this.toolStripMenuItemCopyTncHex.Name = "toolStripMenuItemCopyTncHex";
			this.toolStripMenuItemCopyTncHex.Size = new System.Drawing.Size(99, 22);
			this.toolStripMenuItemCopyTncHex.Text = "HEX";
			this.toolStripMenuItemCopyTncHex.Click += new System.EventHandler(this.toolStripMenuItemCopyTncHex_Click);
			// 
			// timerSendCommand
			// 
			this.timerSendCommand.Enabled = true;
			this.timerSendCommand.Tick += new System.EventHandler(this.timerSendCommand_Tick);
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 2;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 42F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Controls.Add(this.textBox2, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.textBox3, 1, 0);
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 2;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(200, 100);
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// textBox2
			// 
			this.textBox2.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.textBox2.Location = new System.Drawing.Point(45, 50);
			this.textBox2.Name = "textBox2";
			this.textBox2.Size = new System.Drawing.Size(66, 19);
			this.textBox2.TabIndex = 3;
			// 
			// textBox3
			// 
			this.textBox3.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.textBox3.Location = new System.Drawing.Point(45, 3);
			this.textBox3.Name = "textBox3";
			this.textBox3.Size = new System.Drawing.Size(152, 19);
			this.textBox3.TabIndex = 1;
			// 
			// label4
			// 
			this.label4.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.label4.AutoSize = true;
			this.label4.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label4.Location = new System.Drawing.Point(10, 0);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(29, 7);
			this.label4.TabIndex = 1;
			this.label4.Text = "Host";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(792, 566);
			this.Controls.Add(this.tabControlTerminal);
			this.Controls.Add(this.menuStripMainForm);
			this.MainMenuStrip = this.menuStripMainForm;
			this.Name = "MainForm";
			this.Text = "FM_analyzer";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
			this.tabControlTerminal.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			this.tabPageConnect.ResumeLayout(false);
			this.tabPageConnect.PerformLayout();
			this.groupBoxTncMultiplexer.ResumeLayout(false);
			this.groupBoxTncIc910.ResumeLayout(false);
			this.groupBoxTncIc910.PerformLayout();
			this.groupBoxTncFt847.ResumeLayout(false);
			this.groupBoxTncFt847.PerformLayout();
			this.groupBoxTncFt736.ResumeLayout(false);
			this.groupBoxTncFt736.PerformLayout();
			this.tabPageConnectAmateur.ResumeLayout(false);
			this.tabPageConnectAmateur.PerformLayout();
			this.tabPageControl.ResumeLayout(false);
			this.tabPageControl.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.contextMenuStripTemplateCommand.ResumeLayout(false);
			this.panel5.ResumeLayout(false);
			this.panel5.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.groupBoxUplinkChannel.ResumeLayout(false);
			this.groupBoxUplinkChannel.PerformLayout();
			this.groupBoxSrllTncMode.ResumeLayout(false);
			this.groupBoxSrllTncMode.PerformLayout();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.menuStripCommand.ResumeLayout(false);
			this.menuStripCommand.PerformLayout();
			this.tabPageASCII.ResumeLayout(false);
			this.tabPageASCII.PerformLayout();
			this.tabPageHex.ResumeLayout(false);
			this.tabPageHex.PerformLayout();
			this.tabPageAnalyse.ResumeLayout(false);
			this.tabPageAnalyse.PerformLayout();
			this.tabPageAnalyse2.ResumeLayout(false);
			this.tabPageAnalyse2.PerformLayout();
			this.tabPagePicture.ResumeLayout(false);
			this.tabPagePicture.PerformLayout();
			this.tabPageFileUpdate.ResumeLayout(false);
			this.tabPageFileUpdate.PerformLayout();
			this.groupBoxUpdateDivide.ResumeLayout(false);
			this.groupBoxUpdateDivide.PerformLayout();
			this.groupBoxUpdateFile.ResumeLayout(false);
			this.groupBoxUpdateFile.PerformLayout();
			this.tabPageFileDownload.ResumeLayout(false);
			this.tabPageFileDownload.PerformLayout();
			this.tabPageCommMemory.ResumeLayout(false);
			this.tabPageCommMemory.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownCommMemoryDisplaySize)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownCommMemoryDownDisplayAddress)).EndInit();
			this.panelCommMemory.ResumeLayout(false);
			this.tabPageRawData.ResumeLayout(false);
			this.tabPageRawData.PerformLayout();
			this.menuStripMainForm.ResumeLayout(false);
			this.menuStripMainForm.PerformLayout();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
