/*
 * Drives a multiplexer over TCP or a serial port by writing single ASCII command characters. Each
 * selector property stores its choice and sends one character: '2'/'3' for downlink, '0'/'1' for
 * FT736 and '4'/'5' for IC910, the first of each pair meaning TNC555. SetAllAx25 sends 'a'.
 * Connect picks the transport from ConnectionSettings.Mode. Only TCP starts an asynchronous read
 * loop, which re-arms BeginRead after every chunk and ends by raising Disconnected when a read
 * returns nothing or fails. Write silently does nothing while disconnected.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net.Sockets;
using System.Net;
using System.IO.Ports;
using System.Timers;

namespace DALDAREL.BrisaVia.GroundStation.Device.TNC
{
    public enum EnumSelectedTNC{
        TNC555,
        SRLL_TNC
    }
    /// <summary>
    /// Transport for Connect: TCP also starts the receive loop, while Serial only opens the port.
    /// </summary>
    public enum EnumTNCConnectMode
    {
        TCP,
        Serial
    }
    public class TNCMultiplexer
    {


        private TcpClient tcpClient;
        /// <summary>
        /// Refreshed from tcpClient on every write and read re-arm, and nulled by Disconnect.
        /// </summary>
        private NetworkStream networkStream;

        /// <summary>
        /// Hold the last value assigned. Until a setter runs, they read as TNC555, the enum's first
        /// member, and no command has been sent.
        /// </summary>
        private EnumSelectedTNC selectedTNCForDownlink;
        private EnumSelectedTNC selectedTNCForFT736;
        private EnumSelectedTNC selectedTNCForIC910;

        
        /// <summary>
        /// TNCからのデータを受信しているかどうか。
        /// </summary>
        private bool isStartedReceiving = false;


        /// <summary>
        /// Starts as an unopened port, is replaced when Connect uses serial mode, and is set to
        /// null by Disconnect.
        /// </summary>
        SerialPort serialPort = new SerialPort();
        /// <summary>
        /// One instance for the object's lifetime; the convenience Connect overloads overwrite its
        /// fields before connecting.
        /// </summary>
        ConnectionSettings connectionSettings = new ConnectionSettings();
        /// <summary>
        /// The receive callback appends every byte read over TCP here, without a lock.
        /// </summary>
        List<byte> allReceivedBuffer = new List<byte>(1000);
        /// <summary>
        /// Reused by every BeginRead, so the callback copies data out before re-arming.
        /// </summary>
        byte[] receiveBuffer = new byte[1024];

        public event EventHandler Disconnected;
        /// <summary>
        /// Called both from Disconnect and from the read callback's thread when the stream ends or
        /// a read fails.
        /// </summary>
        protected virtual void OnDisconnected(EventArgs e)
        {
            if (this.Disconnected != null)
            {
                this.Disconnected(this, e);
            }
        }

        /// <summary>
        /// True when either transport is live, so both can count as connected at once.
        /// </summary>
        public virtual bool Connected
        {
            get
            {
                if (tcpClient != null && tcpClient.Connected)
                {
                    return true;
                }
                else if (this.serialPort != null && this.serialPort.IsOpen)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        public ConnectionSettings ConnectionSettings
        {
            get { return connectionSettings; }
        }

        public EnumSelectedTNC SelectedTNCForDownlink
        {
            get { return this.selectedTNCForDownlink;}
            // Stores the value and sends the command even if the value is unchanged. While
            // disconnected, the field still changes but nothing is sent.
            set
            {
                this.selectedTNCForDownlink = value;
                if (value == EnumSelectedTNC.TNC555)
                {
                    this.Write("2");
                }
                else
                {
                    this.Write("3");
                }
            }
        }
        public EnumSelectedTNC SelectedTNCForFT736
        {
            get { return this.selectedTNCForFT736; }
            set
            {
                this.selectedTNCForFT736 = value;
                if (value == EnumSelectedTNC.TNC555)
                {
                    this.Write("0");
                }
                else
                {
                    this.Write("1");
                }
            }
        }
        public EnumSelectedTNC SelectedTNCForIC910
        {
            get { return this.selectedTNCForIC910; }
            set
            {
                this.selectedTNCForIC910 = value;
                if (value == EnumSelectedTNC.TNC555)
                {
                    this.Write("4");
                }
                else
                {
                    this.Write("5");
                }
            }
        }
        
        /// <summary>
        /// ConnectionSettings.Modeに従ってTCPまたはシリアルポートで接続する。
        /// すでに接続済みならば例外
        /// </summary>
        public virtual void Connect(ConnectionSettings connectionSettings)
        {
            // Refuses to connect while either transport is already live.
            try
            {
                if (this.Connected)
                {
                    throw new ApplicationException("すでに接続されています");
                }

                if (connectionSettings.Mode == EnumTNCConnectMode.TCP)
                {
                    // Connected was false, so any existing client here is not live and is only
                    // closed before being replaced.
                    if (this.tcpClient != null)
                    {
                        this.tcpClient.Close();
                    }

                    this.tcpClient = new TcpClient();

                    //接続を開始する
                    this.tcpClient.Connect(this.ConnectionSettings.IPAddress, this.ConnectionSettings.PortNumber);



                    //非同期にデータ受信開始。
                    this.startReceive();
                    
                }
                else if (connectionSettings.Mode == EnumTNCConnectMode.Serial)
                {
                    this.serialPort = new SerialPort(
                        connectionSettings.ComPort,
                        connectionSettings.BaudRate,
                        connectionSettings.Parity,
                        connectionSettings.DataBits,
                        connectionSettings.StopBits);

                    // No receive loop is started for serial, so incoming serial bytes are not read
                    // by this class.
                    this.serialPort.Open();
                }


            }
            catch (Exception e)
            {
                throw e;
            }
        }
        public virtual void Connect()
        {
            // Connects with whatever ConnectionSettings currently holds.
            this.Connect(ConnectionSettings);
        }

        public virtual void Connect(IPAddress address, int port)
        {
            // Switches the shared settings to TCP and stores the endpoint before delegating.
            this.ConnectionSettings.Mode = EnumTNCConnectMode.TCP;
            this.ConnectionSettings.IPAddress = address;
            this.ConnectionSettings.PortNumber = port;
            this.Connect(this.ConnectionSettings);
        }

        public virtual void Connect(string hostname, int port)
        {
            this.ConnectionSettings.Mode = EnumTNCConnectMode.TCP;
            this.ConnectionSettings.HostName = hostname;
            this.ConnectionSettings.PortNumber = port;
            this.Connect(this.ConnectionSettings);
        }
        public virtual void Connect(string comPortName, int baudRate, Parity parity, int dataBits, StopBits stopBits)
        {
            // Switches the shared settings to serial and stores every port parameter before
            // delegating.
            this.ConnectionSettings.Mode = EnumTNCConnectMode.Serial;
            this.ConnectionSettings.ComPort = comPortName;
            this.ConnectionSettings.BaudRate = baudRate;
            this.ConnectionSettings.Parity = parity;
            this.ConnectionSettings.DataBits = dataBits;
            this.ConnectionSettings.StopBits = stopBits;
            this.Connect(this.ConnectionSettings);
        }

        public virtual void Disconnect()
        {
            // Closes the stream first. A pending EndRead then throws ObjectDisposedException, and
            // the callback returns without raising Disconnected a second time.
            if (networkStream != null && networkStream.CanRead)
            {
                networkStream.Close();
                networkStream = null;
            }

            if (this.tcpClient != null && this.tcpClient.Connected)
            {
                this.tcpClient.Close();
                this.tcpClient = null;
            }
            if (this.serialPort != null && this.serialPort.IsOpen)
            {
                this.serialPort.Close();
                this.serialPort.Dispose();
                this.serialPort = null;
            }

            // Lets startReceive run again on the next TCP Connect.
            this.isStartedReceiving = false;

            // Raised even when nothing was open.
            this.OnDisconnected(new EventArgs());
        }

        public virtual void SetAllAx25()
        {
            this.Write("a");
        }

        /// <summary>
        /// 接続済みパイプにデータを送信する
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="offset"></param>
        /// <param name="count"></param>
        protected void Write(byte[] buffer, int offset, int count)
        {
            // The not-connected ApplicationException is caught at once, so the caller gets no
            // error and nothing is sent. Other I/O exceptions propagate. If both transports are
            // live, the bytes go to both.
            try
            {
                if (!this.Connected)
                {
                    throw new ApplicationException("TNCMultiplexerが接続されていません");
                }

                if (this.tcpClient != null && this.tcpClient.Connected)
                {
                    networkStream = tcpClient.GetStream();
                    networkStream.Write(buffer, offset, count);
                }

                if (this.serialPort != null && this.serialPort.IsOpen)
                {
                    this.serialPort.Write(buffer, offset, count);
                }
            }
            catch (ApplicationException)
            {
            }
        }


        protected void Write(byte[] buffer)
        {
            Write(buffer, 0, buffer.Length);
        }

        protected void Write(string str)
        {
            // ASCII encoding turns any non-ASCII character into '?'.
            Write(Encoding.ASCII.GetBytes(str));
        }

        /// <summary>
        /// 非同期データ受信を開始する。
        /// ＜inside＞
        /// </summary>
        private void startReceive()
        {
            // Preconditions: a live connection and no read loop already running. It reads through
            // tcpClient, so it applies to TCP only.
            if (!this.Connected)
            {
                throw new ApplicationException("閉じています。");
            }

            if (this.isStartedReceiving)
            {
                throw new ApplicationException("すでに非同期通信を開始しています");
            }

            receiveBuffer = new byte[1024];

            isStartedReceiving = true;

            networkStream = tcpClient.GetStream();
            // Starts the chain; each callback issues the next BeginRead on the same buffer.
            networkStream.BeginRead(receiveBuffer, 0, receiveBuffer.Length, new AsyncCallback(receiveDataCallback), null);

        }
        /// <summary>
        /// データ受信時のコールバックメソッド
        /// 受信データをリストに貯め、次の受信を開始する。
        /// </summary>
        /// <param name="ar"></param>
        private void receiveDataCallback(IAsyncResult ar)
        {
            // A length of 0 stands for end of stream, a null stream or a failed read, and all
            // three are handled as a disconnect.
            int length = 0;

            try
            {
                if (networkStream != null)
                {
                    if (networkStream.CanRead)
                    {
                        length = networkStream.EndRead(ar);
                        networkStream.Flush();
                    }
                    else
                    {
                        length = 0;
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
                // Any other read error is handled like a remote close.
                length = 0;
            }



            // EndRead returns 0 when the remote side has closed the connection.
            if (length > 0)
            {
                byte[] readBuffer = new byte[length];

                // Copies only the bytes read before the buffer is reused by the next read.
                Array.Copy(this.receiveBuffer, readBuffer, length);

                //全ての受信データを貯めておくリストに貯めておく
                this.allReceivedBuffer.AddRange(readBuffer);

            }
            else
            {
                
                //切ったら終了
                this.OnDisconnected(new EventArgs());
                if (tcpClient != null)
                {
                    // Shares the lock with the re-arm block below, so the client cannot be closed
                    // halfway through GetStream/BeginRead.
                    lock (tcpClient)
                    {
                        {
                            tcpClient.Close();
                            tcpClient = null;
                        }
                    }
                }
                
                return;

            }

            //Disconnectが並行して実行された場合はtcpClientがnullになる
            TcpClient client = this.tcpClient;
            // Uses a local copy so the check, the lock and GetStream all refer to the same client
            // even if the field is nulled meanwhile.
            if (client == null)
            {
                return;
            }

            lock (client)
            {
                networkStream = client.GetStream();
                networkStream.BeginRead(receiveBuffer, 0, receiveBuffer.Length, new AsyncCallback(receiveDataCallback), null);
            }
        }

        
    }
}
