/*
 * Event payloads for the TNC clients. ReceivedEventArgs carries one raw chunk as read from the
 * connection. ReceivedPacketDataEventArgs carries one parsed packet together with the part after
 * its header. The packet type keeps the original array by reference but copies the selected slice
 * into its own array. It also renders both as printable ASCII, where any byte outside 0x20-0x7E
 * becomes '.'. Callsigns are stored as passed and are not checked.
 */
using System;
using System.Text;

namespace DALDAREL.BrisaVia.GroundStation.Device.TNC
{
    /// <summary>
    /// 受信したイベントを管理する
    /// </summary>
    public class ReceivedEventArgs : EventArgs
    {
        /// <summary>
        /// The array is stored by reference, so later changes to the caller's buffer are visible
        /// through ReceivedData.
        /// </summary>
        byte[] _receivedData;

        /// <summary>
        /// 受信したデータ
        /// </summary>
        public byte[] ReceivedData
        {
            get
            {
                return this._receivedData;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="buffer"></param>
        public ReceivedEventArgs(byte[] buffer)
        {
            // No copy is made and null is accepted; a null buffer fails only when a consumer reads
            // ReceivedData.Length.
            this._receivedData = buffer;
        }
    }


    /// <summary>
    /// 受信したイベントを管理するクラス
    /// </summary>
    public class ReceivedPacketDataEventArgs : EventArgs
    {
        /// <summary>
        /// 受信したデータ
        /// </summary>
        byte[] _originalMessage;

        /// <summary>
        /// AXデータ内のデータだけを格納したデータ
        /// </summary>
        byte[] _data;

        /// <summary>
        /// 受信したデータ
        /// </summary>
        public byte[] OriginalMessage
        {
            get
            {
                return this._originalMessage;
            }
        }

        /// <summary>
        /// AXデータ内のデータだけを格納したデータ
        /// </summary>
        public byte[] Data
        {
            get
            {
                return this._data;
            }
        }

        /// <summary>
        /// AXデータ内のデータをASCII文字列で出力する
        /// </summary>
        public string DataString
        {
            get
            {
                // Built one byte at a time. For example, a payload 0x41 0x0D 0x42 reads "A.B",
                // because the carriage return is outside the printable range.
                string value = string.Empty;

                for (int i = 0; i < this._data.Length; i++)
                {
                    if (this._data[i] < 0x20 || 0x7e < this._data[i])
                    {
                        value += ".";
                    }
                    else
                    {
                        value += Encoding.ASCII.GetString(this._data, i, 1);
                    }
                }

                return value;
            }
        }

        /// <summary>
        /// 受信したすべてのデータをASCII文字列で出力する
        /// </summary>
        public string OriginalMessageString
        {
            get
            {
                string value = string.Empty;

                // Same rendering as DataString, applied to the whole received packet including its
                // header.
                for (int i = 0; i < this._originalMessage.Length; i++)
                {
                    if (this._originalMessage[i] < 0x20 || 0x7e < this._originalMessage[i])
                    {
                        value += ".";
                    }
                    else
                    {
                        value += Encoding.ASCII.GetString(this._originalMessage, i, 1);
                    }
                }

                return value;
            }
        }

        /// <summary>
        /// 受信データのサイズ
        /// </summary>
        public int Size
        {
            get
            {
                // Size counts the copied payload only, not OriginalMessage.
                return this._data.Length;
            }
        }

        /// <summary>
        /// 宛先
        /// </summary>
        string _destinationCall;

        /// <summary>
        /// 宛先
        /// </summary>
        public string Destination
        {
            get
            {
                return this._destinationCall;
            }
        }

        /// <summary>
        /// 送信元
        /// </summary>
        string _sourceCall;

        /// <summary>
        /// 送信元
        /// </summary>
        public string Source
        {
            get
            {
                return this._sourceCall;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="originalMessage">実際に送られてきたデータ</param>
        /// <param name="destinationCall">自局コール</param>
        /// <param name="sourceCall">宛先コール</param>
        /// <param name="data">AXデータ部のデータ</param>
        /// <param name="offset">AXデータ中のデータの先頭位置</param>
        /// <param name="count">AXデータ中のデータの長さ</param>
        public ReceivedPacketDataEventArgs(
            byte[] originalMessage,
            string destinationCall,
            string sourceCall,
            byte[] data,
            int offset,
            int count)
        {
            // OriginalMessage is the caller's array itself, not a copy.
            this._originalMessage = originalMessage;

            this._destinationCall = destinationCall;
            this._sourceCall = sourceCall;

            // Array.Copy throws if offset plus count runs past the end of data, and a negative
            // count already fails at allocation. pickUpPacket passes the header length as offset
            // and the remainder as count, so the pair stays inside the packet.
            this._data = new byte[count];
            Array.Copy(data, offset, this._data, 0, count);
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="originalMessage">実際に送られてきたデータ</param>
        /// <param name="destinationCall">自局コール</param>
        /// <param name="sourceCall">宛先コール</param>
        /// <param name="data">AXデータ部のデータ</param>
        public ReceivedPacketDataEventArgs(
            byte[] originalMessage,
            string destinationCall,
            string sourceCall,
            byte[] data)
            :this(originalMessage, destinationCall, sourceCall, data, 0, data.Length)
        {
        }
    }
}
