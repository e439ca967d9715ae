/*
 * Holds the TCP and serial connection parameters used by TncClientBase.Connect. Category
 * attributes and a port-name converter let the object be edited in a property grid. HostName and
 * IPAddress are kept in step: setting a host name resolves it through DNS, and setting an address
 * rewrites the host name as the address text. The ComPort setter accepts only names currently
 * reported by SerialPort.GetPortNames and otherwise keeps the previous value. Mode chooses which
 * group of settings Connect acts on.
 */
using System.Net;
using System.IO.Ports;

namespace DALDAREL.BrisaVia.GroundStation.Device.TNC
{
    /// <summary>
    /// TCP・シリアル通信を利用する際に必要な設定情報（TncClientクラスの接続設定に使用します）
    /// </summary>
    public class ConnectionSettings
    {
        /// <summary>
        /// Makes the ComPort property offer, as standard values, the serial port names present at
        /// the moment the list is requested.
        /// </summary>
        private class ComPortConverter : System.ComponentModel.StringConverter
        {
            public override bool GetStandardValuesSupported(System.ComponentModel.ITypeDescriptorContext context)
            {
                return true;
            }

            public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues(
                System.ComponentModel.ITypeDescriptorContext context)
            {
                // The list is read fresh on every request, so ports attached after startup appear
                // without restarting.
                return new System.ComponentModel.TypeConverter.StandardValuesCollection(
                    SerialPort.GetPortNames());
            }
        }


        /// <summary>
        /// プロパティカテゴリ一覧
        /// </summary>
        private static class categoryList
        {
            public const string TCP = "TCP";
            public const string Serial = "Serial";
        }

        string hostName = "localhost";                //ホスト名
        /// <summary>
        /// Resolved through DNS when the object is constructed, taking the first address returned
        /// for localhost, which may be IPv4 or IPv6.
        /// </summary>
        IPAddress ipAddress = 
            Dns.GetHostAddresses("localhost")[0];     //IPアドレス
        int portNumber = 10000;                       //ポート番号
        string comPort = "COM1";                      //ポート名
        int baudRate = 9600;                          //転送レート
        /// <summary>
        /// Left at the enum default, which for Parity is None.
        /// </summary>
        Parity parity;                                //パリティ概念情報
        int dataBits = 8;                             //データビット数
        StopBits stopBits = StopBits.One;             //ストップビット数
        EnumTNCConnectMode mode;                      //接続種類（TCP、シリアルポート）

        /// <summary>
        /// ホスト名
        /// </summary>
        [System.ComponentModel.Category(categoryList.TCP)]
        public string HostName
        {
            get
            {
                return hostName;
            }
            set
            {
                hostName = value;

                //IPアドレスへ変換
                IPAddress[] adrList = Dns.GetHostAddresses(hostName);
                // The first IPv4 address wins. If the name resolves only to other address
                // families, the first address of any family is used. Dns.GetHostAddresses throws
                // if the name cannot be resolved, and by then hostName has already been updated.
                foreach (IPAddress address in adrList)
                {
                        //サポートされているIPフォーマット（IP version 4）だった場合、
                        if (address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                        {
                            ipAddress = address;
                            return;
                        }
                }

                ipAddress = adrList[0];
            }
        }


        /// <summary>
        /// IPアドレス
        /// </summary>
        [System.ComponentModel.Category(categoryList.TCP)]
        public IPAddress IPAddress
        {
            get
            {
                return ipAddress;
            }
            set
            {
                //ホスト名を更新
                ipAddress = value;
                hostName = value.ToString();
            }
        }


        /// <summary>
        /// ポート番号
        /// </summary>
        [System.ComponentModel.Category(categoryList.TCP)]
        public int PortNumber
        {
            get
            {
                return portNumber;
            }
            set
            {
                portNumber = value;
            }
        }


        /// <summary>
        /// COMポート名
        /// </summary>
        [System.ComponentModel.Category(categoryList.Serial)]
        [System.ComponentModel.TypeConverterAttribute(typeof(ComPortConverter))]
        public string ComPort
        {
            get
            {
                return comPort;
            }
            set
            {
                // A name not in the current list is ignored without an error and the previous port
                // stays selected. This includes a name that differs only in letter case, because
                // the comparison is ordinal.
                foreach (string name in SerialPort.GetPortNames())
                {
                    if (name == value)
                    {
                        comPort = value;
                        break;
                    }
                }
            }
        }


        /// <summary>
        /// 転送レート
        /// </summary>
        [System.ComponentModel.Category(categoryList.Serial)]
        public int BaudRate
        {
            get
            {
                return baudRate;
            }
            set
            {
                // BaudRate, DataBits, Parity and StopBits are stored without checks. Invalid
                // values only surface when TncClientBase.Connect builds and opens the SerialPort.
                baudRate = value;
            }
        }


        /// <summary>
        /// パリティ概念
        /// </summary>
        [System.ComponentModel.Category(categoryList.Serial)]
        public Parity Parity
        {
            get
            {
                return parity;
            }
            set
            {
                parity = value;
            }
        }


        /// <summary>
        /// データビット数
        /// </summary>
        [System.ComponentModel.Category(categoryList.Serial)]
        public int DataBits
        {
            get
            {
                return dataBits;
            }
            set
            {
                dataBits = value;
            }
        }


        /// <summary>
        /// ストップビット数
        /// </summary>
        [System.ComponentModel.Category(categoryList.Serial)]
        public StopBits StopBits
        {
            get
            {
                return stopBits;
            }
            set
            {
                stopBits = value;
            }
        }


        /// <summary>
        /// 通信方法（TCP通信・シリアルポート通信）
        /// </summary>
        public EnumTNCConnectMode Mode
        {
            get
            {
                return mode;
            }
            set
            {
                // TncClientBase.Connect acts on the TCP and Serial values only.
                mode = value;
            }
        }
    }
}
