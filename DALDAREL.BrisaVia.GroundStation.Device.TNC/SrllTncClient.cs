/*
 * Builds KISS-style frames for a TNC and splits received bytes into packets. Send escapes the
 * payload between 0xC0 delimiters and inserts a command byte chosen by the current mode. In SRLL
 * modes it also adds a length byte and pads the payload with zeros. Received chunks from the base
 * class pile up in one byte list, and each arrival restarts an 800 ms timer. Once the link has
 * been quiet that long, the timer thread cuts the list at every "DestinationCall>MyCall:" header
 * and raises one packet event per piece. The receive handler and the timer share the list, so both
 * lock on the list itself.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Timers;
using System.Threading;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.IO;
using System.IO.Ports;

namespace DALDAREL.BrisaVia.GroundStation.Device.TNC
{
    public class SrllTncClient : TncClientBase
    {
        private const int sendTime = 2000;
        private const int receivePacketTimeout = 800; //ms
        /// <summary>
        /// Raw received bytes not yet split into packets; it is also the lock object shared with
        /// the timer thread.
        /// </summary>
        private List<byte> undecodedMessageList = new List<byte>(200);
        /// <summary>
        /// Quiet-period timer: decoding starts only after receivePacketTimeout ms with no new data.
        /// </summary>
        private System.Timers.Timer decodeTimer;
        private Object sendLock = new object();
        /// <summary>
        /// Header that starts every accepted packet, source callsign first, e.g. DestinationCall
        /// "D" and MyCall "M" give "D&gt;M:". The callsigns go into the pattern text unescaped.
        /// </summary>
        protected virtual string regularExpression
        {
            get
            {
                return this.DestinationCall + ">" + this.MyCall + ":";
            }
        }

        #region コンストラクタ
        public SrllTncClient(string myCall, string destinationCall)
            :base(myCall, destinationCall)
        {


            // Every chunk delivered by the base class goes into the undecoded list via
            // TncClientBase_Received.
            this.Received += new ReceivedEventHandler(this.TncClientBase_Received);
            this.ConnectionEstablished += new EventHandler(SrllTncClient_ConnectionEstablished);
            this.decodeTimer = new System.Timers.Timer(receivePacketTimeout);
            this.decodeTimer.Stop();
            // The handler stops the timer first, so each quiet period triggers one decode until
            // new data restarts it.
            this.decodeTimer.Elapsed += new ElapsedEventHandler((sender, args) =>
            {
                this.decodeTimer.Stop();
                // Takes the same lock as the receive handler so bytes cannot be appended while the
                // list is being cut.
                lock (this.undecodedMessageList) this.pickUpPacket();
            });
        }

        /// <summary>
        /// Uses the default callsigns XX1AAA and XX1BBB.
        /// </summary>
        public SrllTncClient()
            : this("XX1AAA", "XX1BBB")
        {

        }
        #endregion

        /// <summary>
        /// TNCの送信モードを変更する。送信モードはTNC555用で、以下の入力のみ有効
        /// AFSK_Ax25
        /// GMSK_Ax25
        /// AFSK_SRLL
        /// GMSK_SRLL
        /// </summary>
        /// <param name="tncMode"></param>
        public override void SetMode(EnumTncMode tncMode)
        {
            try
            {
                // Only the four AFSK/GMSK modes are stored. The throw for any other mode, such as
                // CW or Unknown, is swallowed by the catches below, so the previous mode stays and
                // the caller sees no error.
                switch (tncMode)
                {
                    case EnumTncMode.AFSK_Ax25:
                        this.mode = EnumTncMode.AFSK_Ax25;

                        break;
                    case EnumTncMode.GMSK_Ax25:
                        this.mode = EnumTncMode.GMSK_Ax25;
                        break;
                    case EnumTncMode.AFSK_SRLL:
                        this.mode = EnumTncMode.AFSK_SRLL;
                        break;
                    case EnumTncMode.GMSK_SRLL:
                        this.mode = EnumTncMode.GMSK_SRLL;
                        break;
                    default:
                        throw new Exception("このモードはTNC555では対応していません : " + tncMode.ToString());
                }
            }
            catch (StackOverflowException)
            {
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// TNCに送信する。ただし、送信モードによって送信文字数上限を超えると例外をthrowする。
        /// ・AFSK_Ax25 , GMSK_Ax25 : 送信文字数上限130文字
        /// ・AFSK_SRLL ,GMSK_SRLL : 送信文字数上限96文字
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="offset"></param>
        /// <param name="count"></param>
        public override void Send(byte[] buffer, int offset, int count)
        {
            // Copies the requested slice so padding and length decisions use the unescaped payload
            // length.
            byte[] message = new byte[count];
            Array.Copy(buffer, offset, message, 0, count);

            List<byte> sendMessage = new List<byte>();

            // Opening frame delimiter; the command byte and, in SRLL modes, the length byte are
            // later inserted right after it at index 1.
            sendMessage.Add(0xc0);

            foreach (var b in message)
            {
                // KISS escaping: a payload 0xC0 becomes DB DC and a payload 0xDB becomes DB DD, so
                // 0xC0 appears only as a frame delimiter.
                if (0xc0 == b)
                {
                    sendMessage.Add(0xdb);
                    sendMessage.Add(0xdc);
                }
                else if (0xdb == b)
                {
                    sendMessage.Add(0xdb);
                    sendMessage.Add(0xdd);
                }
                else
                {
                    sendMessage.Add(b);
                }
            }


            if (EnumTncMode.AFSK_Ax25 == this.Mode)
            {
                // The count includes the opening 0xC0 and any escape bytes, so at most 129 escaped
                // payload bytes pass.
                if (sendMessage.Count > 130)
                {
                    throw new Exception("130文字以上送信しようとしています\r" + BitConverter.ToString(sendMessage.ToArray()));
                }
                sendMessage.Insert(1, 0x40);

            }
            else if (EnumTncMode.AFSK_SRLL == this.Mode)
            {
                // Length byte of the unescaped payload. The command byte inserted later at index 1
                // pushes it to index 2.
                sendMessage.Insert(1, (byte)message.Length);

                // Pads to the smallest of 17, 49 or 81 bytes that fits. For example, a 20-byte
                // payload gets 29 zeros and command 0x24, giving C0 24 14, the escaped payload, 29
                // zeros and C0. Payloads over 81 bytes throw.
                if (message.Length <= 17)
                {
                    for (int i = message.Length; i < 17; i++)
                    {
                        sendMessage.Add(0x00);
                    }
                    sendMessage.Insert(1, 0x20);
                }
                else if (message.Length <= 49)
                {
                    for (int i = message.Length; i < 49; i++)
                    {
                        sendMessage.Add(0x00);
                    }
                    sendMessage.Insert(1, 0x24);
                }
                else if (message.Length <= 81)
                {
                    for (int i = message.Length; i < 81; i++)
                    {
                        sendMessage.Add(0x00);
                    }
                    sendMessage.Insert(1, 0x28);
                }
                else
                {
                    throw new Exception("96文字以上送信しようとしています\r" + BitConverter.ToString(sendMessage.ToArray()));
                }
            }
            else if (EnumTncMode.GMSK_Ax25 == this.Mode)
            {
                if (sendMessage.Count > 130)
                {
                    throw new Exception("130文字以上送信しようとしています\r" + BitConverter.ToString(sendMessage.ToArray()));
                }

                // In any mode other than the four handled here, no command byte is inserted and
                // the bare escaped payload is framed.
                sendMessage.Insert(1, 0x3e);
            }
            else if (EnumTncMode.GMSK_SRLL == this.Mode)
            {
                // Same length, padding and limit rules as AFSK_SRLL, but with command bytes 0x22,
                // 0x26 and 0x2a.
                sendMessage.Insert(1, (byte)message.Length);

                if (message.Length <= 17)
                {
                    for (int i = message.Length; i < 17; i++)
                    {
                        sendMessage.Add(0x00);
                    }
                    sendMessage.Insert(1, 0x22);
                }
                else if (message.Length <= 49)
                {
                    for (int i = message.Length; i < 49; i++)
                    {
                        sendMessage.Add(0x00);
                    }
                    sendMessage.Insert(1, 0x26);
                }
                else if (message.Length <= 81)
                {
                    for (int i = message.Length; i < 81; i++)
                    {
                        sendMessage.Add(0x00);
                    }
                    sendMessage.Insert(1, 0x2a);
                }
                else
                {
                    throw new Exception("96文字以上送信しようとしています\r" + BitConverter.ToString(sendMessage.ToArray()));
                }
            }

            // Closing delimiter, added after any padding.
            sendMessage.Add(0xc0);

            {
                // When the base class reports no connection, the built frame is dropped without an
                // error.
                if (this.Connected)
                {
                    // Every sent frame is appended in hex with a timestamp to uplink_SRLL.log
                    // (code page 932) before it is written.
                    FileStream logFileStream = new FileStream("uplink_SRLL.log", System.IO.FileMode.Append);
                    StreamWriter logWriter = new StreamWriter(logFileStream, Encoding.GetEncoding(932));
                    logWriter.WriteLine("[" + DateTime.Now + "]" + BitConverter.ToString(sendMessage.ToArray()));
                    logWriter.Close();
                    logFileStream.Close();

                    this.Write(sendMessage.ToArray());
                }
            }
        }

        private void pickUpPacket()
        {
            // Builds a string with exactly one character per byte, unprintable bytes becoming '.',
            // so string indexes match list indexes.
            string message = string.Empty;
            foreach (var b in this.undecodedMessageList.ToArray())
            {
                //可視文字範囲内なら足す。そうでないなら、.で足す
                if (0x20 <= b && b <= 0x7e)
                {
                    message = message + Encoding.ASCII.GetString(new byte[] { b });

                }
                else
                {
                    message = message + ".";
                }

            }

            // Built on each call so that current callsign values are used.
            Regex regex = new Regex(this.regularExpression);

            Match match = regex.Match(message);

            // A packet runs from one header to the start of the next. Bytes before the first
            // header are discarded. If no header is found, the list is left untouched and is
            // searched again with later data.
            while (match.Success)
            {
                int index = match.Index;
                int length = match.Length;
                match = match.NextMatch();

                if (match.Success)
                {
                    // Example with header "D>M:" and buffer "xxD>M:abcD>M:yz": the matches are at
                    // 2 and 9, so size is 7 and the packet is "D>M:abc".
                    int size = match.Index - index;
                    byte[] originalPacketData = new byte[size];
                    this.undecodedMessageList.CopyTo(index, originalPacketData, 0, originalPacketData.Length);

                    // Trims the list and the string by the same amount so their indexes stay
                    // aligned. The search then restarts from the new start, because the next match
                    // was found on the old string.
                    this.undecodedMessageList.RemoveRange(0, index + size);
                    message = message.Remove(0, index + size);

                    // Passes the header length and the body length, for example 4 and 3 for
                    // "D>M:abc".
                    ReceivedPacketDataEventArgs args = new ReceivedPacketDataEventArgs(originalPacketData, this.MyCall, this.DestinationCall, originalPacketData, length, originalPacketData.Length - length);

                    this.OnReceivedPacketData(args);

                    match = regex.Match(message);

                }
                else
                {
                    // The last header takes everything up to the end of the buffer; "D>M:yz" in
                    // the example gives size 6.
                    int size = this.undecodedMessageList.Count - index;

                    byte[] originalPacketData = new byte[size];

                    this.undecodedMessageList.CopyTo(index, originalPacketData, 0, originalPacketData.Length);


                    // Empties the list entirely, because index + size equals Count.
                    this.undecodedMessageList.RemoveRange(0, index + size);

                    ReceivedPacketDataEventArgs args = new ReceivedPacketDataEventArgs(originalPacketData, this.MyCall, this.DestinationCall, originalPacketData, length, originalPacketData.Length - length);

                    this.OnReceivedPacketData(args);

                    break;
                }
            }
        }

        private void TncClientBase_Received(object sender, ReceivedEventArgs e)
        {
            // Appends under the lock shared with the timer's decode.
            lock (this.undecodedMessageList) this.undecodedMessageList.AddRange(e.ReceivedData);

            // Stop and Start restart the countdown, so a steady stream of chunks delays decoding
            // until 800 ms after the last one.
            this.decodeTimer.Stop();
            this.decodeTimer.Interval = receivePacketTimeout;
            this.decodeTimer.Start();

        }

        private void SrllTncClient_ConnectionEstablished(object sender, EventArgs e)
        {

        }
    }
}
