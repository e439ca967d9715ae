/*
 * Drives a TNC555 controller. After a connection it probes the controller's current mode by
 * sending a query and reading the text reply, then switches to a working state in which received
 * bytes are buffered and split into packets. controlState coordinates the threads: Initialize
 * while probing, Work while packets are accepted and sends allowed, Command while SetMode writes
 * its command sequence, and NotConnect after Disconnected. Every write to the controller happens
 * on a new thread under sendLock and is followed by a pause, so commands and user data go out one
 * at a time with at least that pause between them. Packet extraction waits for an 800 ms quiet
 * period and uses the same header-cutting rule as the receive-only client, with the pattern built
 * from the padded callsign properties.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Timers;
using System.Threading;
using System.Text.RegularExpressions;
using System.IO.Ports;

namespace DALDAREL.BrisaVia.GroundStation.Device.TNC
{
    public class TNC555Client : TncClientBase
    {
        #region 定義
        /// <summary>
        /// コントロール文字送信時にインターバルをとる時間（ms）
        /// </summary>
        const int sendTime = 2000;

        /// <summary>
        /// 受信してから検索を行い、パケットを読み出すまでの時間
        /// </summary>
        const int receivePacketTimeout = 800;

        /// <summary>
        /// 送信スレッドの排他ロック用オブジェクト
        /// </summary>
        object sendLock;

        /// <summary>
        /// The field starts at NotConnect (0), so data arriving before the connection probe begins
        /// is dropped by TncClientBase_Received.
        /// </summary>
        private enum EnumControlState : int
        {
            NotConnect = 0,
            Initialize = 1,
            Work = 2,
            Command = 3
        }
        #endregion

        #region メンバ変数
        /// <summary>
        /// Recomputed from MyCall and DestinationCall on every access, and virtual so a subclass
        /// can supply another header pattern. For a five-character callsign, the trailing space
        /// added by the base setter becomes part of the pattern.
        /// </summary>
        protected virtual string regularExpression
        {
            get
            {
                return
                    @"(\[.*?\].*?)?" //オプションのコントロールコードに対応
                    +DestinationCall + ">"
                    + MyCall
                    + @".*?:";
            }
        }

        /// <summary>
        /// 解析するためにため込んでいるメッセージ
        /// </summary>
        List<byte> undecodedMessageList;

        /// <summary>
        /// 初期化時に受信した文字列
        /// </summary>
        string initializeReceiveMessage;

        /// <summary>
        /// パケットデータを検出するか停止するかを制御する
        /// </summary>
        System.Timers.Timer decodeTimer;

        /// <summary>
        /// 現在のコネクション状態
        /// </summary>
        EnumControlState controlState;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="myCall"></param>
        /// <param name="destinationCall"></param>
        public TNC555Client(string myCall, string destinationCall)
            : base(myCall, destinationCall)
        {
            this.sendLock = new object();
            this.undecodedMessageList = new List<byte>(200);
            this.initializeReceiveMessage = string.Empty;

            //データ受信時のイベントハンドラを設定
            this.Received += new ReceivedEventHandler(TncClientBase_Received);

            //接続時のイベントハンドラを設定
            this.ConnectionEstablished += new EventHandler(TNC555Client_ConnectionEstablished);

            //切断時のイベントハンドラを設定
            this.Disconnected += delegate(object sender, EventArgs e)
            {
                // Resetting the state here also lets any SetMode thread still waiting for
                // Initialize to end proceed.
                this.controlState = EnumControlState.NotConnect;
            };

            this.decodeTimer = new System.Timers.Timer(receivePacketTimeout);
            this.decodeTimer.Stop();
            // Elapsed is raised on a thread-pool thread. Stopping the timer prevents auto-reset
            // repeats, and the lock keeps TncClientBase_Received from appending while packets are
            // cut out.
            this.decodeTimer.Elapsed += delegate(object sender, ElapsedEventArgs e)
                {
                    this.decodeTimer.Stop();
                    lock (this.undecodedMessageList) this.pickUpPacket();
                };
        }

        /// <summary>
        /// デフォルトのコンストラクタ
        /// </summary>
        public TNC555Client()
            : this("AB1CDE", "AB1FGH")
        {
        }
        #endregion
        #region メソッド
        //パケットの検出・送受信メソッド

        /// <summary>
        /// TNCの送信モードを変更する
        /// </summary>
        /// <param name="tncMode"></param>
        public override void SetMode(EnumTncMode tncMode)
        {
            // Each supported mode queues the same stop byte sequence followed by a mode command,
            // then sends them on a new thread, so SetMode returns before anything is written. It
            // does not update the mode field, and any other mode throws.
            switch (tncMode)
            {
                case EnumTncMode.AFSK_Ax25:
                    Queue<byte[]> commandQueue1 = new Queue<byte[]>();

                    commandQueue1.Enqueue(new byte[] { 0x03, 0x03, 0x03 });
                    commandQueue1.Enqueue(Encoding.ASCII.GetBytes("mode 1200\rt\r"));
                    
                    if (commandQueue1.Count > 0)
                    {
                        ThreadStart threadData = new ThreadStart(
                            delegate()
                            {
                                // Waits only while the connection probe runs; any other state,
                                // including NotConnect, lets the sequence proceed.
                                while (this.controlState == EnumControlState.Initialize)
                                {
                                    Thread.Sleep(100);
                                }
                                EnumControlState prevState;
                                // Holding sendLock for the whole sequence keeps Send and other
                                // SetMode threads from interleaving. With two commands and
                                // sendTime at 2000, the lock is held for about 4 seconds.
                                lock (this.sendLock)
                                {
                                    prevState = this.controlState;
                                    // In the Command state, TncClientBase_Received drops incoming
                                    // data and Send skips writing until the previous state is
                                    // restored.
                                    this.controlState = EnumControlState.Command;
                                    while (commandQueue1.Count > 0)
                                    {
                                        Write(commandQueue1.Dequeue());
                                        Thread.Sleep(sendTime);
                                    }
                                    this.controlState = prevState;
                                }
                            });

                        Thread thread = new Thread(threadData);
                        thread.Start();
                    }
                    break;
                // Same sequence as AFSK_Ax25, but with the GMSK mode command.
                case EnumTncMode.GMSK_Ax25:
                    Queue<byte[]> commandQueue2 = new Queue<byte[]>();

                    commandQueue2.Enqueue(new byte[] { 0x03, 0x03, 0x03 });
                    commandQueue2.Enqueue(Encoding.ASCII.GetBytes("mode gmsk\rt\r"));

                    if (commandQueue2.Count > 0)
                    {
                        ThreadStart threadData = new ThreadStart(
                            delegate()
                            {
                                while (this.controlState == EnumControlState.Initialize)
                                {
                                    Thread.Sleep(100);
                                }
                                EnumControlState prevState;
                                lock (this.sendLock)
                                {
                                    prevState = this.controlState;
                                    this.controlState = EnumControlState.Command;
                                    while (commandQueue2.Count > 0)
                                    {
                                        Write(commandQueue2.Dequeue());
                                        Thread.Sleep(sendTime);
                                    }
                                    this.controlState = prevState;
                                }
                            });

                        Thread thread = new Thread(threadData);
                        thread.Start();
                    }
                    break;
                // Same sequence again, with the CW mode command followed by k instead of t.
                case EnumTncMode.CW:
                    Queue<byte[]> commandQueue3 = new Queue<byte[]>();

                    commandQueue3.Enqueue(new byte[] { 0x03, 0x03, 0x03 });
                    commandQueue3.Enqueue(Encoding.ASCII.GetBytes("mode cwe\rk\r"));

                    if (commandQueue3.Count > 0)
                    {
                        ThreadStart threadData = new ThreadStart(delegate()
                        {
                            while (this.controlState == EnumControlState.Initialize)
                            {
                                Thread.Sleep(100);
                            }
                            EnumControlState prevState;
                            lock (this.sendLock)
                            {
                                prevState = this.controlState;
                                this.controlState = EnumControlState.Command;
                                while (commandQueue3.Count > 0)
                                {
                                    Write(commandQueue3.Dequeue());
                                    Thread.Sleep(sendTime);
                                }
                                this.controlState = prevState;
                            }
                        });

                        Thread thread = new Thread(threadData);
                        thread.Start();
                    }
                    break;
                default:
                    throw new Exception("このモードはTNC555では対応していません : " + tncMode.ToString());
            }
        }


        /// <summary>
        /// 指定した文字列を送信する
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="offset"></param>
        /// <param name="count"></param>
        public override void Send(byte[] buffer, int offset, int count)
        {
            // The state is checked when the new thread runs, not when Send is called, and outside
            // Work the data is dropped without notice. Nothing here orders threads started by
            // consecutive calls, so two sends may reach the TNC in either order.
            Thread thread = new Thread(new ThreadStart(
                delegate()
                {
                    //レスポンス受信モードだった場合
                    if (this.controlState == EnumControlState.Work)
                    {
                        lock (this.sendLock)
                        {
                            Write(buffer, offset, count);
                            // Pausing while the lock is held spaces this write at least sendTime
                            // from the next one.
                            Thread.Sleep(sendTime);
                        }
                    }
                }));
            thread.Start();
        }

        #endregion

        ///パケットピックアップ用メソッド
        /// <summary>
        /// 受信したデータからヘッダにマッチする文字列を抜き出す
        /// </summary>
        void pickUpPacket()
        {

            // One character per byte, with non-printable bytes as '.', so text indexes equal
            // buffer indexes.
            string text = string.Empty;

            foreach (byte data in this.undecodedMessageList.ToArray())
            {
                if (0x20 <= data && data <= 0x7e)
                {
                    text += Encoding.ASCII.GetString(new byte[] { data });
                }
                else
                {
                    text += ".";
                }
            }

            Regex re = new Regex(regularExpression);
            Match m = re.Match(text);

            while (m.Success)
            {
                int index = m.Index;
                int length = m.Length;

                m = m.NextMatch();

                // Example: a 70-byte buffer with headers at 0 (length 20) and 50 first yields
                // bytes 0-49 with a 30-byte payload, and 50 bytes are dropped from both text and
                // list. The search then restarts, finds the header now at 0, and because it is the
                // last one, the remaining 20 bytes form the second packet and the list is left
                // empty.
                if (m.Success)
                {
                    //ヘッダが重複している場合、次のヘッダまでをパケットとみなす
                    int count = m.Index - index;
                    byte[] packetData = new byte[count];

                    undecodedMessageList.CopyTo(index, packetData, 0, packetData.Length);
                    undecodedMessageList.RemoveRange(0, index + count);

                    //解析済みの文字列部分を削除
                    text = text.Remove(0, index + count);

                    // Destination receives MyCall and Source receives DestinationCall.
                    ReceivedPacketDataEventArgs eData = new ReceivedPacketDataEventArgs(
                        packetData,
                        this.MyCall,
                        this.DestinationCall,
                        packetData,
                        length,
                        packetData.Length - length);

                    OnReceivedPacketData(eData);

                    m = re.Match(text);
                }
                else
                {
                    //パケットを発見できない場合、最後に見つけた場所からパケットとみなす
                    int count = undecodedMessageList.Count - index;
                    byte[] packetData = new byte[count];

                    undecodedMessageList.CopyTo(index, packetData, 0, packetData.Length);
                    undecodedMessageList.RemoveRange(0, index + count);

                    ReceivedPacketDataEventArgs eData = new ReceivedPacketDataEventArgs(
                        packetData,
                        this.MyCall,
                        this.DestinationCall,
                        packetData,
                        length,
                        packetData.Length - length);

                    OnReceivedPacketData(eData);
                    break;
                }

            }
        }

        /// <summary>
        /// 受信した際に起こるイベントのハンドラ
        /// </summary>
        void TncClientBase_Received(object sender, ReceivedEventArgs e)
        {
            //レスポンス受信モードだった場合
            if (this.controlState == EnumControlState.Work)
            {
                //受信したデータを取っておく
                lock (this.undecodedMessageList) this.undecodedMessageList.AddRange(e.ReceivedData);

                //受信するまで解析を停止
                this.decodeTimer.Stop();

                //通信チャットする間隔が長いためテキトーに長い時間かけて受信する
                this.decodeTimer.Interval = receivePacketTimeout;
                // Each chunk restarts the 800 ms countdown, so a packet is parsed only after the
                // link has been quiet for that long.
                this.decodeTimer.Start();

                // Returning here keeps Work data out of the probe text. In the Command and
                // NotConnect states nothing below applies, so the data is discarded.
                return;
            }

            //通信初期化中だった場合
            if (this.controlState == EnumControlState.Initialize)
            {
                //特定の文字列が送られてくるまで待っても受信がない際はこのコードを実行させる
                this.initializeReceiveMessage += Encoding.ASCII.GetString(e.ReceivedData);
            }
        }

        void TNC555Client_ConnectionEstablished(object sender, EventArgs e)
        {
            // Probing runs on a new thread so the ConnectionEstablished handlers return at once.
            // Setting Initialize first makes TncClientBase_Received collect reply text and holds
            // back any SetMode thread until the probe ends.
            Thread thread = new Thread(new ThreadStart(
                delegate()
                {
                    //アクセス用のスレッドに排他制御をかける
                    this.controlState = EnumControlState.Initialize;

                    //接続直後に512バイト以上送らないと受信不可能になってしまうので1.5秒くらい待ってから送信してみる
                    Thread.Sleep(1500);

                    //受信初期化
                    this.initializeReceiveMessage = string.Empty;

                    // Taking sendLock stops any Send or SetMode write from landing between the
                    // query and its reply. The reply gathered during the following 500 ms is what
                    // gets inspected.
                    lock (this.sendLock)
                    {
                        Write(new byte[] { 0x03, 0x03, 0x03 });
                        Thread.Sleep(sendTime);
                        Write("mode\r");

                        Thread.Sleep(500);

                        //文字列受信状態にする
                        string resp = this.initializeReceiveMessage.ToLower().Replace(" ", "");
                        // Lower-casing and removing spaces lets a reply such as "MODE 1200" or
                        // "Mode GMSK" match. The checks run in the order 1200, GMSK, CWE, and the
                        // first one found decides.
                        if (resp.IndexOf("mode1200") != -1)
                        {
                            // Assigning the field rather than the Mode property avoids the
                            // property's call into SetMode, which would send the mode command
                            // again.
                            this.mode = EnumTncMode.AFSK_Ax25;
                            Write("CM 1t\r");
                        }
                        else if (resp.IndexOf("modegmsk") != -1)
                        {

                            this.mode = EnumTncMode.GMSK_Ax25;
                            Write("CM 1t\r");
                        }
                        else if (resp.IndexOf("modecwe") != -1)
                        {
                            this.mode = EnumTncMode.CW;
                            Write("k\r");
                        }
                        else
                        {
                            // With no recognised reply, no follow-up command is sent, and the
                            // state still becomes Work afterwards.
                            this.mode = EnumTncMode.Unknown;
                        }
                    }

                    //レスポンス受信モード
                    this.controlState = EnumControlState.Work;
                }));
            thread.Start();
        }
    }
}
