/*
 * Collects bytes from the base class Received event and, once reception has been quiet for 100 ms,
 * searches them for packet headers and raises one ReceivedPacket event for each header found. Each
 * Received call appends to undecodedMessageList and restarts decodeTimer. The timer's Elapsed
 * handler runs on a timer thread, stops the timer and calls pickUpPacket under the same lock on
 * the list. The header pattern is built in the constructor from the two callsigns, and
 * RegularExpression can replace it before data arrives. Mode changes are rejected, so assigning
 * the inherited Mode property also throws.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Timers;
using System.Text.RegularExpressions;

namespace DALDAREL.BrisaVia.GroundStation.Device.TNC
{
    /// <summary>
    /// 受信専用の抽象クラス
    /// </summary>
    public class AbstractReceiveTncClient : TncClientBase
    {

        /// <summary>
        /// Quiet period in milliseconds: parsing starts only after this long without new data
        /// arriving.
        /// </summary>
        private const int receivePacketTimeout = 100;

        /// <summary>
        /// 解析を開始するかを制御するタイマー
        /// </summary>
        private System.Timers.Timer decodeTimer;

        /// <summary>
        /// パケット文字列がどのような正規表現になっているか
        /// </summary>
        private string regularExpression;

        /// <summary>
        /// パケット文字列がどのような正規表現になっているか
        /// </summary>
        public string RegularExpression
        {
            get
            {
                return this.regularExpression;
            }
            set
            {
                this.regularExpression = value;
            }
        }


        /// <summary>
        /// 受信したけど未解析のデータ
        /// </summary>
        private List<byte> undecodedMessageList = new List<byte>(200);

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AbstractReceiveTncClient(string myCall, string destinationCall)
            : base(myCall, destinationCall)
        {
            // The pattern allows an optional bracketed prefix, then destinationCall, '>', myCall
            // and the shortest run up to the first ':'. The constructor arguments are inserted as
            // given, without the trailing space that the base properties add to five-character
            // callsigns.
            this.RegularExpression = string.Format(@"(\[.*?\].*?)?{0}\>{1}.*?:",
                destinationCall,
                myCall);

            this.Received += new ReceivedEventHandler(AbstractReceiveTncClient_Received);
            this.ConnectionEstablished += new EventHandler(AbstractReceiveTncClient_ConnectionEstablished);

            this.decodeTimer = new System.Timers.Timer(receivePacketTimeout);
            this.decodeTimer.Stop();
            // Stopping first keeps the auto-resetting timer from firing again while parsing runs.
            // The lock keeps the Received handler from appending while pickUpPacket reads and
            // trims the list.
            this.decodeTimer.Elapsed += delegate(object sender, ElapsedEventArgs e)
                {
                    this.decodeTimer.Stop();
                    lock (this.undecodedMessageList) this.pickUpPacket();
                };
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AbstractReceiveTncClient()
            : this("AB1CDE", "AB1FGH")
        {
        }

        /// <summary>
        /// TNCのモードを変更する（受信専用のため対応していない）
        /// </summary>
        /// <param name="tncMode"></param>
        public override void SetMode(EnumTncMode tncMode)
        {
            throw new NotSupportedException("受信専用クライアントはモード変更に対応していません");
        }

        /// <summary>
        /// 受信したパケットから文字列のパターンが一致するものを見つけ出す
        /// </summary>
        private void pickUpPacket()
        {
            // Each byte becomes one character: printable ASCII 0x20-0x7E stays as itself and
            // anything else becomes '.'. Because of this, a character index in text is also a byte
            // index in undecodedMessageList.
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

            Regex re = new Regex(RegularExpression);
            Match m = re.Match(text);

            // Each header runs from its match to the start of the next match, or to the end of the
            // buffer for the last one. Example: headers at 2 (length 8) and 12 give a 10-byte
            // packet starting at byte 2, with payload offset 8 and count 2, and bytes 0-11 are
            // removed, including the two leading bytes.
            while (m.Success)
            {
                int index = m.Index;
                int length = m.Length;

                m = m.NextMatch();

                if (m.Success)
                {
                    //ヘッダが重複している場合、次のヘッダまでをパケットとみなす
                    int count = m.Index - index;
                    byte[] packetData = new byte[count];

                    undecodedMessageList.CopyTo(index, packetData, 0, packetData.Length);
                    // Removing from 0 also discards anything before the header. Text is trimmed by
                    // the same amount so the indexes stay aligned, and the search then restarts
                    // from the beginning.
                    undecodedMessageList.RemoveRange(0, index + count);

                    //解析済みの文字列部分を削除
                    text = text.Remove(0, index + count);

                    // The packet and OriginalMessage share packetData, and Data is the part after
                    // the matched header. MyCall goes into Destination and DestinationCall into
                    // Source.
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

        private void AbstractReceiveTncClient_Received(object sender, ReceivedEventArgs e)
        {
            //受信したデータを取っておく
            lock (this.undecodedMessageList) this.undecodedMessageList.AddRange(e.ReceivedData);

            //受信するまで解析を停止
            this.decodeTimer.Stop();

            //通信チャットする閾値
            this.decodeTimer.Interval = receivePacketTimeout;
            // Restarting on every chunk means a steady stream with gaps shorter than 100 ms keeps
            // delaying parsing until it pauses.
            this.decodeTimer.Start();
        }

        private void AbstractReceiveTncClient_ConnectionEstablished(object sender, EventArgs e)
        {
        }
    }
}
