/*
 * Owns the physical link to a TNC, either a TCP connection or a serial port, and turns incoming
 * bytes into Received events for subclasses to consume. Connect opens the link according to
 * ConnectionSettings and raises ConnectionEstablished. TCP data is read with chained asynchronous
 * reads that gather bytes until the socket reports nothing more available, while serial data is
 * polled on a dedicated thread. Write sends to whichever link is open and does nothing when
 * neither is; Send is the overridable public path that subclasses gate by state. Disconnect closes
 * everything and raises Disconnected, which the read callback also raises when the remote side
 * closes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net.Sockets;
using System.Net;
using System.IO;
using System.Threading;
using System.Timers;
using System.IO.Ports;

namespace DALDAREL.BrisaVia.GroundStation.Device.TNC
{
    /// <summary>
    /// TNCとの通信を行うクラスのベースクラス
    /// </summary>
    public abstract class TncClientBase
    {
        #region メンバ変数

        /// <summary>
        /// シリアルポートのインスタンス
        /// </summary>
        SerialPort serialPort = new SerialPort();

        /// <summary>
        /// TcpClientのインスタンス
        /// </summary>
        TcpClient tcpClient;

        /// <summary>
        /// NetworkStreamのインスタンス
        /// </summary>
        NetworkStream networkStream;

        /// <summary>
        /// 受信したパケットまでのデータ
        /// </summary>
        MemoryStream receivedData = new MemoryStream();

        /// <summary>
        /// 受信したデータ全体
        /// </summary>
        MemoryStream receivedDataAll = new MemoryStream();

        /// <summary>
        /// 受信した１パケットずつのデータ
        /// </summary>
        List<byte> allReceivedBuffer = new List<byte>(1000);

        /// <summary>
        /// 受信データ格納用
        /// </summary>
        byte[] receiveBuffer = new byte[1024];

        /// <summary>
        /// 接続設定
        /// </summary>
        ConnectionSettings connectionSettings = new ConnectionSettings();
        
        /// <summary>
        /// 現在非同期通信中かどうか
        /// </summary>
        bool isStartedReceiving = false;

        /// <summary>
        /// 自局コール
        /// </summary>
        string myCall = null;

        /// <summary>
        /// 相手局コール
        /// </summary>
        string destinationCall = null;
        #endregion

        #region プロパティ

        /// <summary>
        /// 接続の有無
        /// </summary>
        public virtual bool Connected
        {
            get
            {
                // True when either link is up. The serial check locks on the current port object
                // because Connect and the reader thread replace it or read from it.
                if (tcpClient != null && tcpClient.Connected)
                {
                    return true;
                }
                lock (serialPort)
                {
                    if (serialPort.IsOpen)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// 自局コール
        /// </summary>
        protected string MyCall
        {
            get { return myCall; }
            set 
            {
                // Six characters are stored as they are, and five get a trailing space, so "ABCDE"
                // becomes "ABCDE ". Any other length leaves the previous value (null at first),
                // and a null value throws.
                if (value.Length == 6)
                {
                    myCall = value;
                }
                else if (value.Length == 5)
                {
                    myCall = value + " ";
                }
            }
        }

        /// <summary>
        /// 宛先コール
        /// </summary>
        protected string DestinationCall
        {
            get { return destinationCall; }
            set 
            {
                // Same length rule as MyCall.
                if (value.Length == 6)
                {
                    destinationCall = value;
                }
                else if (value.Length == 5)
                {
                    destinationCall = value + " ";
                }
            }
        }

        /// <summary>
        /// 現在のモード
        /// </summary>
        protected EnumTncMode mode;

        /// <summary>
        /// SetModeを実行している間はtrue
        /// </summary>
        private bool settingMode;

        /// <summary>
        /// 現在のモード
        /// </summary>
        protected EnumTncMode Mode
        {
            get
            {
                return this.mode;
            }
            set
            {
                //SetModeの中でModeを設定した場合は、SetModeを呼び直さずに値だけを保持する
                //内部にSetModeがあっても成立するようにしてある
                if (this.settingMode)
                {
                    this.mode = value;
                    return;
                }
                try
                {
                    this.settingMode = true;
                    this.SetMode(value);
                }
                finally
                {
                    this.settingMode = false;
                }
            }
        }

        /// <summary>
        /// モードを設定する
        /// </summary>
        /// <param name="tncMode"></param>
        public abstract void SetMode(EnumTncMode tncMode);
 
        /// <summary>
        /// 接続設定
        /// </summary>
        public ConnectionSettings ConnectionSettings
        {
            get
            {
                return connectionSettings;
            }
            set
            {
                // Replacing the settings object does not affect an open link; it is read only when
                // Connect runs.
                connectionSettings = value;
            }
        }
        
        #endregion
                
        #region イベント
       
        /// <summary>
        /// 接続時に発生
        /// </summary>
        public event EventHandler ConnectionEstablished;

        /// <summary>
        /// 接続が解除されたときに発生
        /// </summary>
        public event EventHandler Disconnected;

        /// <summary>
        /// パケットを受信したときに発生
        /// </summary>
        public event ReceivedEventHandler Received;

        /// <summary>
        /// 何かの値が受信された際に発生
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnReceived(ReceivedEventArgs e)
        {
            // Every chunk is also appended to receivedDataAll, which startReceive replaces on each
            // TCP start. Handlers run on the reading thread, either the serial poller or the TCP
            // read callback.
            receivedDataAll.Write(e.ReceivedData, 0, e.ReceivedData.Length);

            if (Received != null)
            {
                Received(this, e);
            }
        }
        
        /// <summary>
        /// 有効なパケットを受信したときに発生
        /// </summary>
        public event ReceivedPacketDataEventHandler ReceivedPacket;

        /// <summary>
        /// 有効なパケットを受信したときに呼ぶ
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnReceivedPacketData(ReceivedPacketDataEventArgs e)
        {
            // Handlers run on whichever thread the subclass calls this from; in the packet clients
            // that is a timer thread.
            if (ReceivedPacket != null)
            {
                ReceivedPacket(this, e);
            }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="myCall"></param>
        /// <param name="destinationCall"></param>
        public TncClientBase(string myCall, string destinationCall)
        {
            // Goes through the property setters, so a callsign of any length other than five or
            // six leaves the field null.
            this.MyCall = myCall;
            this.DestinationCall = destinationCall;
        }

        /// <summary>
        /// 自局コール、相手局コールをデフォルトにしたコンストラクタ
        /// </summary>
        public TncClientBase()
            : this("AB1CDE", "AB1FGH")
        {
        }

        #endregion

        #region メソッド

        /// <summary>
        /// 指定した方法に従って接続を行う
        /// </summary>
        /// <param name="connectionSettings">接続設定</param>
        public virtual void Connect(ConnectionSettings connectionSettings)
        {
            try
            {
                //接続している場合
                if (this.Connected)
                {
                    throw new ApplicationException("すでに接続されています");
                }

                //TCP接続
                if (connectionSettings.Mode == EnumTNCConnectMode.TCP)
                {
                    // A previous client is closed before the new one is created. TcpClient.Connect
                    // blocks until the connection succeeds or throws.
                    if (tcpClient != null)
                    {
                        tcpClient.Close();
                    }

                    tcpClient = new TcpClient();
                    tcpClient.Connect(connectionSettings.IPAddress, connectionSettings.PortNumber);
                    this.startReceive();
                }
                else if(connectionSettings.Mode == EnumTNCConnectMode.Serial)
                {
                    //パラメーターとして渡された接続設定をシリアルポートへ反映
                    lock (serialPort)
                    {
                        // The new port replaces the field inside a lock taken on the previous
                        // instance; later locks use the new one.
                        serialPort = new SerialPort(
                            connectionSettings.ComPort,
                            connectionSettings.BaudRate,
                            connectionSettings.Parity,
                            connectionSettings.DataBits,
                            connectionSettings.StopBits);

                        //シリアルポートを開く
                        serialPort.Open();
                    }

                    // Polls the port continuously: each pass reads whatever BytesToRead reports,
                    // possibly zero bytes, and raises Received with that array. The loop ends once
                    // Disconnect closes the port. This path does not call startReceive, so
                    // isStartedReceiving stays false.
                    ThreadStart threadData = new ThreadStart(
                        delegate()
                        {
                            while (true)
                            {

                                lock (serialPort)
                                {
                                    if (serialPort != null && serialPort.IsOpen)
                                    {
                                        int bufferSize = serialPort.BytesToRead;
                                        byte[] buffer = new byte[bufferSize];

                                        //受信したデータをバッファへコピー
                                        serialPort.Read(buffer, 0, buffer.Length);

                                        //受信イベントを起こす
                                        this.OnReceived(new ReceivedEventArgs(buffer));
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }
                        });

                    Thread thread = new Thread(threadData);
                    thread.Start();
                }

                //接続を検知するイベントを起こす
                this.OnConnectionEstablished();

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// 既にＴＣＰ接続しているクライアントを使って接続を行う
        /// </summary>
        /// <param name="tcpClient"></param>
        public virtual void Connect(TcpClient tcpClient)
        {
            try
            {
                // Unlike Connect(ConnectionSettings), an existing link is closed first instead of
                // raising an error, and Disconnected is raised for it.
                if (this.Connected)
                {
                    this.Disconnect();
                }

                this.ConnectionSettings.Mode = EnumTNCConnectMode.TCP;

                this.tcpClient = tcpClient;
                this.networkStream = this.tcpClient.GetStream();

                //接続設定にもIPアドレスとポート番号情報を与えておく
                this.ConnectionSettings.IPAddress = ((IPEndPoint)this.tcpClient.Client.RemoteEndPoint).Address;
                // Filling IPAddress on the line above also rewrites HostName to the address text.
                this.ConnectionSettings.PortNumber = ((IPEndPoint)this.tcpClient.Client.RemoteEndPoint).Port;

                // startReceive requires the adopted client to be connected and throws otherwise.
                this.startReceive();

                //接続を検知するイベントを起こす
                this.OnConnectionEstablished();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 現在の接続設定を用いて接続を行う
        /// </summary>
        public virtual void Connect()
        {
            Connect(this.ConnectionSettings);
        }

        /// <summary>
        /// TCP接続を行う
        /// </summary>
        /// <param name="address">IPアドレス</param>
        /// <param name="port">ポート番号</param>
        public virtual void Connect(IPAddress address, int port)
        {
            // Overwrites the stored settings, so a later Connect() call reuses this address and
            // port.
            this.ConnectionSettings.Mode = EnumTNCConnectMode.TCP;
            this.ConnectionSettings.IPAddress = address;
            this.ConnectionSettings.PortNumber = port;
            this.Connect(this.ConnectionSettings);
        }

        /// <summary>
        /// TCP接続を行う
        /// </summary>
        /// <param name="hostname">ホスト名</param>
        /// <param name="port">ポート番号</param>
        public virtual void Connect(string hostname, int port)
        {
            this.ConnectionSettings.Mode = EnumTNCConnectMode.TCP;
            // The HostName setter resolves the name through DNS and prefers an IPv4 address, and
            // Connect then uses that address.
            this.ConnectionSettings.HostName = hostname;
            this.ConnectionSettings.PortNumber = port;
            this.Connect(this.ConnectionSettings);
        }

        /// <summary>
        /// シリアル接続を行う
        /// </summary>
        /// <param name="comPortName">ポート名</param>
        /// <param name="baudRate">ボーレート</param>
        /// <param name="parity">パリティ設定</param>
        /// <param name="dataBits">データビット数</param>
        /// <param name="stopBits">ストップビット数</param>
        public virtual void Connect(string comPortName, int baudRate, System.IO.Ports.Parity parity, int dataBits, System.IO.Ports.StopBits stopBits)
        {
            this.ConnectionSettings.Mode = EnumTNCConnectMode.Serial;
            // ComPort ignores names not currently present, so an unknown name leaves the earlier
            // port selected and Connect opens that one.
            this.ConnectionSettings.ComPort = comPortName;
            this.ConnectionSettings.BaudRate = baudRate;
            this.ConnectionSettings.Parity = parity;
            this.ConnectionSettings.DataBits = dataBits;
            this.ConnectionSettings.StopBits = stopBits;
            this.Connect(this.ConnectionSettings);
        }

        /// <summary>
        /// 接続を解除する
        /// </summary>
        public virtual void Disconnect()
        {
            //ネットワークストリームを閉じる
            if (networkStream != null && networkStream.CanRead)
            {
                networkStream.Close();
                networkStream = null;
            }

            //TCP通信を行っていた場合
            if (tcpClient != null && tcpClient.Connected)
            {
                // Only a client that is still connected is closed and cleared.
                tcpClient.Close();
                tcpClient = null;
            }

            //シリアルポートを開いている場合
            lock (serialPort)
            {
                // Disposing the port makes IsOpen false, which ends the serial reader thread's
                // loop. Connect later creates a fresh SerialPort.
                if (serialPort.IsOpen)
                {
                    serialPort.Close();
                    serialPort.Dispose();
                }
            }

            this.isStartedReceiving = false;
            // Disconnected is raised on every call, even when nothing was open.
            this.OnDisconnected(new EventArgs());
        }

        /// <summary>
        /// 切断されたときに起こすイベント（ハンドラからコールされるもの）
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnDisconnected(EventArgs e)
        {
            // Also called from the read callback when the remote side closes, so handlers may run
            // on an I/O thread.
            this.isStartedReceiving = false;
            if (Disconnected != null)
            {
                Disconnected(this, e);
            }
        }

        /// <summary>
        /// 接続がされたときに呼ぶ必要があるイベント（ハンドラから呼ばれる）
        /// </summary>
        protected virtual void OnConnectionEstablished()
        {
            if (ConnectionEstablished != null)
            {
                ConnectionEstablished(this, new EventArgs());
            }
        }

        /// <summary>
        /// 接続相手にデータを送信する
        /// </summary>
        /// <param name="buffer">送信したいバイト配列</param>
        /// <param name="offset">送信したい先頭位置</param>
        /// <param name="count">送信したいデータの長さ</param>
        public virtual void Send(byte[] buffer, int offset, int count)
        {
            // Subclasses override this to add gating, and both overloads below funnel into it.
            // Strings are sent as ASCII, where Encoding.ASCII turns characters outside 0-127 into
            // '?'.
            this.Write(buffer, offset, count);
        }

        /// <summary>
        /// 接続相手に文字列バイナリを送信する
        /// </summary>
        /// <param name="buffer">ASCII文字列のバイト配列</param>
        public void Send(byte[] buffer)
        {
            this.Send(buffer, 0, buffer.Length);
        }

        /// <summary>
        /// 接続相手に文字列を送信する
        /// </summary>
        /// <param name="str">送信したい文字列</param>
        public void Send(string str)
        {
            this.Send(Encoding.ASCII.GetBytes(str));
        }
        
        /// <summary>
        /// TNCへ値を送信する
        /// </summary>
        /// <param name="buffer">バイト配列</param>
        /// <param name="offset">送信したいバイト列の先頭位置</param>
        /// <param name="count">送信したいデータの長さ</param>
        protected void Write(byte[] buffer, int offset, int count)
        {
            // Not being connected is signalled by an ApplicationException that the catch below
            // swallows, so a Write without a link does nothing. I/O errors from the stream or port
            // are not caught and reach the caller.
            try
            {
                //未接続の場合
                if (!this.Connected)
                {
                    throw new ApplicationException("接続されていません");
                }

                //TCPで通信していた場合
                if (tcpClient != null && tcpClient.Connected)
                {
                    // The stream is fetched again on every write and stored back into
                    // networkStream.
                    networkStream = tcpClient.GetStream();
                    networkStream.Write(buffer, offset, count);
                }

                //シリアル通信を行っている場合
                lock (serialPort)
                {
                    // When both links are open, the same bytes go to both.
                    if (serialPort != null && serialPort.IsOpen)
                    {
                        serialPort.Write(buffer, offset, count);
                    }
                }

            }
            catch (ApplicationException)
            {
            }
        }
        
        /// <summary>
        /// TNCへ値を送信する
        /// </summary>
        /// <param name="buffer">バイト配列</param>
        protected void Write(byte[] buffer)
        {
            this.Write(buffer, 0, buffer.Length);
        }

        /// <summary>
        /// TNCへ文字列を送信する
        /// </summary>
        /// <param name="str">送信する文字列</param>
        protected void Write(string str)
        {
            // Encoding.ASCII turns characters outside 0-127 into '?'.
            this.Write(Encoding.ASCII.GetBytes(str));
        }

        /// <summary>
        /// 非同期送受信を開始する
        /// </summary>
        private void startReceive()
        {
            //未接続又は閉じている場合
            if (!this.Connected)
            {
                // Only TCP is handled, because the method reads from tcpClient's stream; the
                // serial path never calls it.
                throw new ApplicationException("閉じています。");
            }

            //既に通信している場合
            if (this.isStartedReceiving)
            {
                throw new ApplicationException("すでに非同期通信を開始しています");
            }

            //変数の初期化        
            this.receiveBuffer = new byte[1024];
            // Fresh streams drop anything left over from an earlier connection before the first
            // read.
            this.receivedData = new MemoryStream();
            this.receivedDataAll = new MemoryStream();

            this.isStartedReceiving = true;

            //接続している場合、非同期で受信する
            networkStream = tcpClient.GetStream();
            // The callback re-arms the read itself, so this single call keeps reading until the
            // connection ends.
            networkStream.BeginRead(receiveBuffer, 0, receiveBuffer.Length, new AsyncCallback(this.receiveDataCallback), null);
             
        }


        //非同期受信データ
        private void receiveDataCallback(IAsyncResult ar)
        {
            //受信したバイト数格納用
            int bytesReceived = 0;

            // EndRead returns the byte count, and zero means the remote side closed. Any exception
            // other than ObjectDisposedException is treated the same way.
            try
            {
                // データを受信し、受信したバイト数取得
                if (networkStream != null)
                {
                    if (networkStream.CanRead)
                    {
                        bytesReceived = networkStream.EndRead(ar);
                        networkStream.Flush();
                    }
                    else
                    {
                        bytesReceived = 0;
                    }
                }
            }
            catch (ObjectDisposedException)
            {
                //Disconnectでストリームが閉じられた。切断は通知済み
                return;
            }
            catch (Exception)
            {
                bytesReceived = 0;
            }

            //受信がない場合
            if (bytesReceived <= 0)
            {
                //切断された
                this.OnDisconnected(new EventArgs());

                //TcpClientを閉じる
                if (tcpClient != null)
                {
                    // Disconnected is raised before the client is closed, and the read chain stops
                    // because no new read is started.
                    lock (tcpClient)
                    {
                        tcpClient.Close();
                        tcpClient = null;
                    }
                }

                //メソッドを抜ける
                return;
            }

            //受信したバイト分を、ストリームへ書き込む
            receivedData.Write(receiveBuffer, 0, bytesReceived);

            //Disconnectが並行して実行された場合はtcpClientがnullになる
            TcpClient client = this.tcpClient;
            if (client == null)
            {
                return;
            }

            //受信したバイト数取得
            if (client.Available == 0)
            {
                //全部受け取った場合
                byte[] data = receivedData.ToArray();

                //そのあとから受信したバイトは後に書き込むように変更
                receivedData = new MemoryStream();

                // Bytes accumulate across reads until the socket reports none waiting, so one
                // event may cover several reads. For example, 1500 bytes arriving together are
                // read as 1024 and then 476, and Received fires once with all 1500.
                this.OnReceived(new ReceivedEventArgs(data));
            }

            //非同期受信をリトライ
            lock (client)
            {
                // receiveBuffer can be reused because its contents were already copied into
                // receivedData before the next read starts.
                networkStream = client.GetStream();
                networkStream.BeginRead(receiveBuffer, 0, receiveBuffer.Length, new AsyncCallback(this.receiveDataCallback), null);
            }
        }
        #endregion
    }
}
