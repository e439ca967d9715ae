/*
 * Main window that loads connection settings for four TNC clients and a TNC multiplexer from an
 * XML file and shows those settings in a property panel. It also wires receive events so that
 * incoming data reaches log files, text views and telemetry parsing. Packets from the TNC555
 * downlink client and from the SRLL client go through the same two handlers. Both uplink clients
 * echo their replies into one text box. Handlers touch controls only inside Invoke, so they can be
 * raised from a non-UI thread. The constructor fixes the order: designer controls first, then
 * settings, event wiring, the command menu and the tab layout.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;
using DALDAREL.BrisaVia;
using DALDAREL.BrisaVia.GroundStation.Device.TNC;
using Cute17_2_FM_Parser;
using Cute17_2_FM_Parser.TelemetryDefinitions;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;



namespace DALDAREL.BrisaVia.GroundStation.TelmetiaTerm
{
	public partial class MainForm : Form
	{
		private UpdateFile updateFile = null;
		private Thread pictureAutoDownlinkThread = null;		// 画像ダウンリンク用スレッド

		private System.Windows.Forms.TabControl tabControlTerminal;
		private System.Windows.Forms.TabPage tabPageASCII;
        private System.Windows.Forms.TabPage tabPageHex;
        private System.Windows.Forms.MenuStrip menuStripMainForm;
		private System.Windows.Forms.TextBox textBoxASCII;
		private System.Windows.Forms.TabPage tabPageConnect;
		private System.Windows.Forms.CheckBox checkBoxConnectDownlinkTnc;
        private System.Windows.Forms.TextBox textBoxHex;
		private System.Windows.Forms.TabPage tabPageAnalyse;
		private System.Windows.Forms.TabPage tabPagePicture;
		private System.Windows.Forms.CheckBox checkBoxConnectUplinkTncFt736;
		private System.Windows.Forms.TabPage tabPageControl;
		private System.Windows.Forms.TabPage tabPageData;
		private System.Windows.Forms.CheckBox checkBoxPictureUplink;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabelCommandHints;
        private MenuStrip menuStripCommand;
        private Label labelCommandHex;
        private Label labelCommandText;
        private TextBox textBoxCommandText;
        private TextBox textBoxCommandHex;
        private Button buttonSendCommandHex;
        private ComboBox comboBoxDownloadImageFormat;
		private Label labelDownloadImageID;
		private ComboBox comboBoxDownloadImageID;
		private TabPage tabPageCommMemory;
        private ToolStripMenuItem specialToolStripMenuItem;
        private ToolStripMenuItem setTimeToolStripMenuItem;
        private ToolStripMenuItem setTle1ToolStripMenuItem;

		/// <summary>
		/// All four TNC clients are constructed with the same pair of strings; their host name,
		/// port, serial port and mode are then overwritten by loadSetting for each section it
		/// manages to read.
		/// </summary>
		TNC555Client tnc555ForDownlink = new TNC555Client("XX0AAA", "XX0BBB");
		TNC555Client tnc555ForFT736 = new TNC555Client("XX0AAA", "XX0BBB");
		TNC555Client tnc555ForIC910 = new TNC555Client("XX0AAA", "XX0BBB");
		SrllTncClient ashidaTnc = new SrllTncClient("XX0AAA", "XX0BBB");
		/// <summary>
		/// Only its ConnectionSettings are loaded and shown in this code; no receive handlers are
		/// attached to it here.
		/// </summary>
		private TNCMultiplexer tncMultiplexer = new TNCMultiplexer();
		/// <summary>
		/// The value 100 is only the initial capacity of the backing array; the list still grows
		/// past 100 entries.
		/// </summary>
		List<Cute17Packet> packets = new List<Cute17Packet>(100);
		/// <summary>
		/// Starts as a packet built from a one-byte array, so the field refers to an object before
		/// any downlink packet arrives.
		/// </summary>
		private Cute17Packet CurrentPacketInfomation = new Cute17Packet(new byte[1]);
		ReceivedImage receivedImage = new ReceivedImage();
        DownloadFile downloadFile = new DownloadFile();
        private System.Windows.Forms.Timer timerSendCommand;
		/// <summary>
		/// Environment.TickCount counts milliseconds since system start in a signed int that turns
		/// negative after about 24.9 days of uptime, so only differences between two readings are
		/// meaningful.
		/// </summary>
		private int previousSendTime = Environment.TickCount;
        private List<byte[]> sendCommandOrderList = new List<byte[]>();
        private ToolStripMenuItem editSetTimeToolStripMenuItem;
        private TextBox textBoxUplinkTncReceivedMessage;
        private TabPage tabPageFileUpdate;
        private GroupBox groupBoxUpdateFile;
        private RadioButton radioButtonUpdateAcs;
        private RadioButton radioButtonUpdateAds;
        private RadioButton radioButtonUpdateMain;
        private Button buttonUpdateFileSelect;
        private Label labelUpdateFilename;
        private TextBox textBoxUpdateFilename;
        private Button buttonSendUpdateData;
        private GroupBox groupBoxSrllTncMode;
        private RadioButton radioButtonUplinkAfskAx25;
        private RadioButton radioButtonUplinkGmskAx25;
        private RadioButton radioButtonUplinkGmskSrll;
        private RadioButton radioButtonUplinkAfskSrll;
		private GroupBox groupBoxUpdateDivide;
		private RadioButton radioButtonUpdateDivide_32;
        private RadioButton radioButtonUpdateDivide_16;
        private RadioButton radioButtonUpdateDivide_64;
		private Label labelPdaTime;
		private Label labelOsTime;
		private TextBox textBoxSatelliteTime;
        private TextBox textBoxOsTime;
		private ListView listViewUpdateRequestNumber;
		private Button buttonRefreshUpdate;
        private Button buttonChangeUpdateMode;
		private ListViewGroup listViewGroupUpdateRequested;
		private ListViewGroup listViewGroupUpdateSent;
        private RadioButton radioButtonUpdatePicture;
        private RadioButton radioButtonUpdateOther;
        private ToolStripMenuItem toolStripMenuItemTncControl;
        private ToolStripMenuItem toolStripMenuItemModeAfsk;
        private ToolStripMenuItem toolStripMenuItemModeGmsk;
        private Button buttonUpdateReplace;
        private TextBox textBoxUpdateOtherFilename;
        private Label labelMd5OnGround;
        private TextBox textBoxMd5OnGround;
        private Label labelMd5OnSat;
        private TextBox textBoxMd5OnSatellite;
        private ToolStripMenuItem toolStripMenuItemClearTncTextBox;
        private ToolStripMenuItem toolStripMenuItemCopyTnc;
        private ToolStripMenuItem toolStripMenuItemCopyTncAscii;
        private ToolStripMenuItem toolStripMenuItemCopyTncHex;
        private ToolStripMenuItem 発行時間指定ToolStripMenuItem;
        private TabPage tabPageFileDownload;
        private Label labelDownloadFilePath;
        private TextBox textBoxDownloadFilePath;
        private Button buttonFileDownloadRefresh;
        private Button buttonDownloadSet;
        private Button buttonDownloadSaveFileOpen;
		private TextBox textBoxDownloadSaveFilePath;
        private Label label1;
        private Button buttonImageDownlink;
        private Button buttonInsertTextToCommand;
		private Button buttonPicturePreview;
		private Label labelDownloadImageType;
        private Panel panelCommMemory;
        private RichTextBox richTextBoxCommMemoryAddress;
        private RichTextBox richTextBoxCommMemoryASCII;
        private RichTextBox richTextBoxCommMemoryHex;
        private Label label2;
        private NumericUpDown numericUpDownCommMemoryDownDisplayAddress;
        private Button buttonCommMemoryShow;
        private Label label3;
        private NumericUpDown numericUpDownCommMemoryDisplaySize;
        private Label labelPooledCommandCount;
		private Button buttonCancelCommand;
		private Button buttonInterruptCommandHex;
		private Button buttonCommMemorySave;
        private Button buttonCommMemoryClear;
        private TextBox textBox1;
		private Label labelCommTime;
        private GroupBox groupBoxTncMultiplexer;
        private GroupBox groupBoxTncFt736;
        private RadioButton radioButtonFt736Ax25;
        private GroupBox groupBoxTncIc910;
        private RadioButton radioButtonIc910Srll;
        private RadioButton radioButtonIc910Ax25;
        private GroupBox groupBoxTncFt847;
        private RadioButton radioButtonFt847Srll;
        private RadioButton radioButtonFt847Ax25;
        private RadioButton radioButtonFt736Srll;
        private Button buttonTncMultiplexerAllAx25;
        private Button buttonPictureRefresh;
		private CheckBox checkBoxSuspendSendCommand;
        private Panel panelPictureProgress;
        private Button buttonSendPictureOrder;
        private TextBox textBoxPictureSendOrder;
        private Button buttonDeleteUpdateSegment;
        private Button buttonClearUpdateRequestDisplay;
        private CheckBox checkBoxConnectAshidaTnc;
		private TableLayoutPanel tableLayoutPanel1;
		private TextBox textBox2;
		private TextBox textBox3;
		private Label label4;
		private CheckBox checkBoxConnectUplinkTncIc910;
		private PropertyPanel propertyPanelDeviceSettings;
		private Label label8;
		private Label label7;
		private Label label6;
		private Label label5;
		private GroupBox groupBoxUplinkChannel;
        private RadioButton radioButtonUplinkIn145MHz;
		private RadioButton radioButtonUplinkIn1200MHz;
        private Label label9;
        private CheckBox checkBoxConnectTncMultiplexer;
        private PropertyView propertyViewSatelliteStatus;
		private PropertyView propertyViewPdaStatus;
        private PropertyView propertyViewEpsDataset;
        private PropertyView propertyViewTemperature;
		private Button buttonResendPictureOrder;
		private TextBox textBoxResendPictureOrder;
		private Button buttonResendPictureDeleteOrder;
		private TextBox textBoxResendPictureDeleteOrder;
		private Button buttonSendPictureDeleteOrder;
		private TextBox textBoxPictureDeleteOrder;
		private Button buttonSendUpdateDataAll;
		private Panel panel1;
		private Panel panel2;
        private TextBox textBoxFilenameOfTemplateCommandList;
		private Panel panel4;
		private Panel panel5;
        private Button buttonOpenTemplateCommandList;
        private ContextMenuStrip contextMenuStripTemplateCommand;
        private ListView listViewTemplateCommandList;
        private ToolStripMenuItem toolStripMenuItemDeleteTemplateCommand;
        private ToolStripMenuItem toolStripMenuItemTakeUpTemplateCommandItem;
        private ToolStripMenuItem toolStripMenuItemTakeDownTemplateCommandItem;
        private ToolStripMenuItem toolStripMenuItemAddTemplateCommandItem;
        private ColumnHeader columnHeaderDescription;
        private ColumnHeader columnHeaderCommand;
        private ToolStripTextBox toolStripTextBoxCommandDescription;
        private ToolTip toolTipMainForm;
        private Panel panelFileDownloadProgress;
		private Button buttonResendFileDownloadOrder;
		private TextBox textBoxFileDownloadResendOrder;
		private Button buttonResendFileDownloadDeleteOrder;
		private TextBox textBoxFileDownloadResendDeleteOrder;
		private Button buttonSendFileDownloadOrder;
		private Button buttonSendFileDownloadDeleteOrder;
		private TextBox textBoxFileDownloadSendOrder;
		private TextBox textBoxFileDownloadSendDeleteOrder;
        private Button buttonFileDownloadSaveAs;
        private TabPage tabPageConnectAmateur;
        private Label label10;
        private PropertyPanel propertyPanel1;
        private CheckBox checkBox1;
        private TabPage tabPageAnalyse2;
        private Label label11;
        private PropertyView propertyViewCommHouseKeeping;
		private Button button1;
        private TabPage tabPageRawData;
        private TextBox textBoxDownlinkRawData;
        private TabPage tabPage1;
        private Button ButtonReadCodeFile;
        private TextBox TextBoxCodeFileName;
        private TextBox debugbox;
        private TextBox textBoxCodeAnalyze;
        private Button Btn_code_analyze;
        private Label label13;
        private Label label12;

		public MainForm()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			// InitializeComponent has to run first, because Initialize reads and changes
			// designer-created controls such as propertyPanelDeviceSettings, menuStripCommand and
			// tabControlTerminal.
			Initialize();
		}


		/// <summary>
		/// 初期化
		/// </summary>
		private void Initialize()
		{
			// Settings are read before the settings objects are registered with the property panel
			// and before any handler is attached. A missing or malformed file is absorbed inside
			// loadSetting, leaving constructor values for every section it did not reach.
			loadSetting("Cute17ControllerConfig.xml");
			propertyPanelDeviceSettings.AddItem("TNC555forDownlink", tnc555ForDownlink.ConnectionSettings);
            propertyPanelDeviceSettings.AddItem("TNC555forFT736", tnc555ForFT736.ConnectionSettings);
            propertyPanelDeviceSettings.AddItem("TNC555forIC910", tnc555ForIC910.ConnectionSettings);
            propertyPanelDeviceSettings.AddItem("SRLL_TNC"      , ashidaTnc.ConnectionSettings);
            propertyPanelDeviceSettings.AddItem("TNCMultiplexer", tncMultiplexer.ConnectionSettings);
            // The SRLL client below gets these same two handlers, so data from either receiver
            // lands in the same logs and views. ReceivedPacket supplies packet data plus the
            // original message, while Received supplies the raw received bytes.
            tnc555ForDownlink.ReceivedPacket += new ReceivedPacketDataEventHandler(DownlinkTNC_ReceivedPacket);
			tnc555ForDownlink.Received += new ReceivedEventHandler(DownlinkTNC_Received);

            ashidaTnc.ReceivedPacket += new ReceivedPacketDataEventHandler(DownlinkTNC_ReceivedPacket);
            ashidaTnc.Received += new ReceivedEventHandler(DownlinkTNC_Received);

			// Both uplink clients write into one text box, so their replies interleave with no
			// marker of which client sent them.
			tnc555ForFT736.Received += new ReceivedEventHandler(UplinkTNC_Received);
			tnc555ForIC910.Received += new ReceivedEventHandler(UplinkTNC_Received);

            // The groups are added to the list view's Groups collection so that items assigned to
            // them are displayed under these two headers.
            listViewGroupUpdateRequested = new ListViewGroup("Requested", HorizontalAlignment.Left);
            listViewGroupUpdateSent = new ListViewGroup("Sent", HorizontalAlignment.Left);
            listViewUpdateRequestNumber.Groups.AddRange(new ListViewGroup[] { listViewGroupUpdateRequested, listViewGroupUpdateSent });

            // Command menu items come from the same XML file as the connection settings.
            // CommandSelected is a static event, so this subscription keeps the form referenced by
            // that event for as long as the handler stays attached.
            menuStripCommand.Items.AddRange(Cute17CommandMenu.LoadMenuItems("Cute17ControllerConfig.xml"));
            Cute17CommandMenu.CommandSelected += new EventHandler(RefreshCommand);

            // The progress maps owned by receivedImage and downloadFile are hosted in these two
            // panels and docked to fill them, so they resize with the panel.
            this.panelPictureProgress.Controls.Add(this.receivedImage.StatusMapping);
            this.panelFileDownloadProgress.Controls.Add(this.downloadFile.StatusMapping);
            this.receivedImage.StatusMapping.Dock = DockStyle.Fill;
            this.downloadFile.StatusMapping.Dock = DockStyle.Fill;

            // Each RemoveAt shifts later pages down by one, so every index refers to the
            // collection as the previous removal left it. Numbering the pages p0, p1 and so on:
            // the five RemoveAt(1) calls remove p1 to p5, RemoveAt(3) then removes p8, and the
            // four RemoveAt(4) calls remove p10 to p13. That leaves p0, p6, p7, p9 and any pages
            // from p14 on. At least 14 pages must exist, or ArgumentOutOfRangeException is thrown.
            // Reordering these calls or the pages changes which ones disappear.
            tabControlTerminal.TabPages.RemoveAt(1);
            tabControlTerminal.TabPages.RemoveAt(1);
            tabControlTerminal.TabPages.RemoveAt(1);
            tabControlTerminal.TabPages.RemoveAt(1);
            tabControlTerminal.TabPages.RemoveAt(1);
            tabControlTerminal.TabPages.RemoveAt(3);
            tabControlTerminal.TabPages.RemoveAt(4);
            tabControlTerminal.TabPages.RemoveAt(4);
            tabControlTerminal.TabPages.RemoveAt(4);
            tabControlTerminal.TabPages.RemoveAt(4);

		}

		/// <summary>
		/// 受信時イベントハンドラ
		/// </summary>
		private void DownlinkTNC_ReceivedPacket(object sender, ReceivedPacketDataEventArgs e)
		{
            // The packet is parsed on the raising thread before Invoke, so only logging and UI
            // work run on the UI thread. Invoke blocks the raising thread until the delegate has
            // finished.
            Cute17Packet packet = new Cute17Packet(e.Data);
            this.Invoke((MethodInvoker)delegate {
                // Any exception while logging is caught and discarded, so a locked or unwritable
                // log file does not stop the views and telemetry from updating.
                try
                {
                    FileStream fHex = new FileStream("downlinkHex.log", System.IO.FileMode.Append);
                    // Code page 932 is Shift_JIS. Each line looks like [timestamp]01-A2-FF, with
                    // the timestamp formatted by the current culture, and any non-ASCII characters
                    // in that timestamp are written in this encoding.
                    StreamWriter swHex = new StreamWriter(fHex, Encoding.GetEncoding(932));
                    swHex.WriteLine(string.Format("[{0}]{1}", DateTime.Now, BitConverter.ToString(e.OriginalMessage)));
                    swHex.Close();
                    fHex.Close();
                }
                catch (System.Exception)
                {
                }

                // Each packet adds one line to each view: the string form of the original message
                // and its dash-separated hex.
                textBoxASCII.AppendText(e.OriginalMessageString + "\r\n");
                textBoxHex.AppendText(BitConverter.ToString(e.OriginalMessage) + "\r\n");
    
                // Runs after both views are updated, on the UI thread, using the packet parsed
                // before Invoke from the same event data.
                this.refreshTelemetry(packet);
     
            });
		}

		/// <summary>
		/// 受信時のイベントハンドラ
		/// </summary>
        private void DownlinkTNC_Received(object sender, ReceivedEventArgs e)
        {
            // This method has no exception handling, so an I/O failure here propagates to the code
            // that raised Received, and the raw-data text box is not updated. FileShare.Read lets
            // other processes read the log while it is open. Chunks are written back to back with
            // no separators or timestamps.
            FileStream downlinkLogStream = new FileStream("downlinkLog.bin", System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write, System.IO.FileShare.Read);
            BinaryWriter bwDownlinkLog = new BinaryWriter(downlinkLogStream);
            // OpenOrCreate positions the stream at the start of the file; without this seek, each
            // write would overwrite the beginning of an existing log instead of appending.
            downlinkLogStream.Seek(0, SeekOrigin.End);
            bwDownlinkLog.Write(e.ReceivedData);
            bwDownlinkLog.Flush();
            bwDownlinkLog.Close();
            downlinkLogStream.Dispose();
            this.Invoke((MethodInvoker)delegate
            {
                // Dashes become spaces and a trailing space is added, so consecutive chunks read
                // as one continuous hex stream: a chunk 01 A2 followed by a chunk FF shows as "01
                // A2 FF ".
                textBoxDownlinkRawData.AppendText(BitConverter.ToString(e.ReceivedData).Replace("-", " ") + " ");
            });
        }

        private void UplinkTNC_Received(object sender, ReceivedEventArgs e)
        {
            this.Invoke((MethodInvoker)delegate
            {
                // ASCII decoding turns each byte above 0x7F into '?'. No line break is added, so
                // line structure comes only from the received bytes themselves.
                textBoxUplinkTncReceivedMessage.AppendText(Encoding.ASCII.GetString(e.ReceivedData));
            });
        }

        /// <summary>
        /// コマンド選択時のイベントハンドラ
        /// </summary>
        private void RefreshCommand(object sender, EventArgs e)
        {
            // The sender is cast directly, so a sender of any other type throws
            // InvalidCastException.
            Cute17CommandMenu cmd = (Cute17CommandMenu)sender;
            byte[] rawCmd = cmd.Command;

            // For command bytes 0x41 0x42 the hex box shows "41-42" and the text box shows "AB"; a
            // byte above 0x7F would appear as '?' in the text box.
            textBoxCommandHex.Text = BitConverter.ToString(rawCmd);
            textBoxCommandText.Text = Encoding.ASCII.GetString(rawCmd);
            toolStripStatusLabelCommandHints.Text = cmd.Comment;
        }

        /// <summary>
		/// 設定ファイルの読み込み
		/// </summary>
		private void loadSetting(string configFilename)
		{
            // A single try covers every section. The first exception (missing file, malformed XML,
            // non-numeric port or unknown Mode name) stops reading and is discarded. Sections
            // already applied keep their new values, and all later ones keep their previous
            // values.
            try
            {
                XPathDocument document;
                // DTD processing is set to ignore and no resolver is given, so DTDs and external
                // entities referenced by the file are not fetched.
                using (XmlReader reader = XmlReader.Create(configFilename, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }))
                {
                    document = new XPathDocument(reader);
                }
                XPathNavigator navigator = document.CreateNavigator();
                // MoveToFollowing scans forward in document order from the navigator's current
                // position. The five device sections and DefaultTemplateCommandList are therefore
                // found only if the file lists them in the order read here.
                navigator.MoveToFollowing("TNC555ForDownlink", String.Empty);
                XPathNodeIterator messages = navigator.SelectChildren("hostName", String.Empty);
                // Only the first child with each name is used; MoveNext moves the iterator onto it
                // before Current is read, and later duplicates are ignored.
                messages.MoveNext();
                tnc555ForDownlink.ConnectionSettings.HostName = messages.Current.Value;
                messages = navigator.SelectChildren("portNumber", String.Empty);
                messages.MoveNext();
                // Convert.ToInt32 throws FormatException on text such as "80a" and
                // OverflowException on values beyond the int range, ending the load at this point.
                tnc555ForDownlink.ConnectionSettings.PortNumber = Convert.ToInt32(messages.Current.Value);
                messages = navigator.SelectChildren("serialPortName", String.Empty);
                messages.MoveNext();
                tnc555ForDownlink.ConnectionSettings.ComPort = messages.Current.Value;
                messages = navigator.SelectChildren("Mode", String.Empty);
                messages.MoveNext();
                // Enum.Parse is case-sensitive and accepts a defined EnumTNCConnectMode name or a
                // numeric string; an empty or unknown value throws ArgumentException.
                tnc555ForDownlink.ConnectionSettings.Mode = (EnumTNCConnectMode)Enum.Parse(typeof(EnumTNCConnectMode), messages.Current.Value);

                // Stepping up to the enclosing element before the next search; the following
                // MoveToFollowing scans forward in document order from there.
                navigator.MoveToParent();
                navigator.MoveToFollowing("TNC555ForFT736", String.Empty);
                messages = navigator.SelectChildren("hostName", String.Empty);
                messages.MoveNext();
                tnc555ForFT736.ConnectionSettings.HostName = messages.Current.Value;
                messages = navigator.SelectChildren("portNumber", String.Empty);
                messages.MoveNext();
                tnc555ForFT736.ConnectionSettings.PortNumber = Convert.ToInt32(messages.Current.Value);
                messages = navigator.SelectChildren("serialPortName", String.Empty);
                messages.MoveNext();
                tnc555ForFT736.ConnectionSettings.ComPort = messages.Current.Value;
                messages = navigator.SelectChildren("Mode", String.Empty);
                messages.MoveNext();
                tnc555ForFT736.ConnectionSettings.Mode = (EnumTNCConnectMode)Enum.Parse(typeof(EnumTNCConnectMode), messages.Current.Value);

                navigator.MoveToParent();
                navigator.MoveToFollowing("TNC555ForIC910", String.Empty);
                messages = navigator.SelectChildren("hostName", String.Empty);
                messages.MoveNext();
                tnc555ForIC910.ConnectionSettings.HostName = messages.Current.Value;
                messages = navigator.SelectChildren("portNumber", String.Empty);
                messages.MoveNext();
                tnc555ForIC910.ConnectionSettings.PortNumber = Convert.ToInt32(messages.Current.Value);
                messages = navigator.SelectChildren("serialPortName", String.Empty);
                messages.MoveNext();
                tnc555ForIC910.ConnectionSettings.ComPort = messages.Current.Value;
                messages = navigator.SelectChildren("Mode", String.Empty);
                messages.MoveNext();
                tnc555ForIC910.ConnectionSettings.Mode = (EnumTNCConnectMode)Enum.Parse(typeof(EnumTNCConnectMode), messages.Current.Value);

                navigator.MoveToParent();
                navigator.MoveToFollowing("AshidaTNC", String.Empty);
                messages = navigator.SelectChildren("hostName", String.Empty);
                messages.MoveNext();
                ashidaTnc.ConnectionSettings.HostName = messages.Current.Value;
                messages = navigator.SelectChildren("portNumber", String.Empty);
                messages.MoveNext();
                ashidaTnc.ConnectionSettings.PortNumber = Convert.ToInt32(messages.Current.Value);
                messages = navigator.SelectChildren("serialPortName", String.Empty);
                messages.MoveNext();
                ashidaTnc.ConnectionSettings.ComPort = messages.Current.Value;
                messages = navigator.SelectChildren("Mode", String.Empty);
                messages.MoveNext();
                ashidaTnc.ConnectionSettings.Mode = (EnumTNCConnectMode)Enum.Parse(typeof(EnumTNCConnectMode), messages.Current.Value);

                navigator.MoveToParent();
                navigator.MoveToFollowing("TncMultiplexer", String.Empty);
                messages = navigator.SelectChildren("hostName", String.Empty);
                messages.MoveNext();
                tncMultiplexer.ConnectionSettings.HostName = messages.Current.Value;
                messages = navigator.SelectChildren("portNumber", String.Empty);
                messages.MoveNext();
                tncMultiplexer.ConnectionSettings.PortNumber = Convert.ToInt32(messages.Current.Value);
                messages = navigator.SelectChildren("serialPortName", String.Empty);
                messages.MoveNext();
                tncMultiplexer.ConnectionSettings.ComPort = messages.Current.Value;
                messages = navigator.SelectChildren("Mode", String.Empty);
                messages.MoveNext();
                tncMultiplexer.ConnectionSettings.Mode = (EnumTNCConnectMode)Enum.Parse(typeof(EnumTNCConnectMode), messages.Current.Value);

                navigator.MoveToParent();
                navigator.MoveToFollowing("DefaultTemplateCommandList", String.Empty);
                messages = navigator.SelectChildren("filename", String.Empty);
                // This section is optional: when no filename child exists, the text box keeps
                // whatever text it already holds.
                if (messages.Count != 0)
                {
                    messages.MoveNext();
                    this.textBoxFilenameOfTemplateCommandList.Text = messages.Current.Value;
                }
            }
            catch (Exception){}

		}
	}
}
