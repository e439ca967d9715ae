/*
 * Holds decoded telemetry from the satellite and its communication board as structs and classes
 * that a parser fills and a property grid or log displays. Packed status words are kept as a uint,
 * and each property pulls its own bit field out with a shift and mask, so nothing is decoded until
 * it is read. Analog readings are kept as raw 8-bit AD values and turned into physical values by
 * getter formulas; Browsable(false) hides the raw bytes and Category groups the results. The two
 * byte-array datasets check the array length in their constructors and throw when it is too short.
 * SatData<T> wraps one value with an availability flag for tab-separated Excel logging.
 */
namespace Cute17_2_FM_Parser
{
    using System;
    using System.ComponentModel;
    
    #region SatelliteStatus構造体
    /// <summary>
    /// 衛星のステータス(受け取ったパケットの中では最新のもの)
    /// </summary>
    public struct SatelliteStatus
    {
        /// <summary>
        /// Bit layout read by the getters: bit 0 FmSending, bits 1-3 FmInterval, 4-7 FmPacketMode,
        /// 8-9 FmProtocol, 10-12 ServiceMode, 13-18 NumOfPictures (0 to 63), 19-29 one power or
        /// antenna flag each, and 30-31 FramNum (0 to 3). A default struct holds zero here, so
        /// every flag reads false.
        /// </summary>
        private uint data;
        
        /// <summary>
        /// データから構造体を作成するとき
        /// </summary>
        /// <param name="data">ステータスデータ(4バイト)</param>
        public SatelliteStatus(uint data)
        {
            // Stores the word unchanged; no field is checked, and the enum casts accept codes with
            // no named member. Example: 0x00002005 gives FmSending true (bit 0), FmInterval 2
            // ((0x2005 >> 1) & 7 = 0x1002 & 7), FmPacketMode 0 and NumOfPictures 1 (0x2005 >> 13).
            this.data = data;
        }

        /// <summary>
        /// アマチュア無線機で送信を行っているか
        /// </summary>
        public bool FmSending{get{ return Convert.ToBoolean( data & 0x01 ); }}
        /// <summary>
        /// アマチュア無線機の送信間隔
        /// </summary>
        public EnumFmInterval FmInterval {get{ return (EnumFmInterval)((data>>1)&0x07); }}
        /// <summary>
        /// アマチュア無線機の送信パケットの種類
        /// </summary>
        public EnumFmPacketMode FmPacketMode {get{ return (EnumFmPacketMode)((data>>4)&0x0f); }}
        /// <summary>
        /// アマチュア無線機の通信方式
        /// </summary>
        public EnumFmProtocol FmProtocol {get{ return (EnumFmProtocol)((data>>8)&0x03); }}
        /// <summary>
        /// アマチュア無線機のサービスモード
        /// </summary>
        public EnumAmateurServiceMode ServiceMode {get{ return (EnumAmateurServiceMode)((data>>10)&0x07); }}
        /// <summary>
        /// 衛星が保持している画像の枚数
        /// </summary>
        public int NumOfPictures {get{ return ((int)(data >> 13) & 0x3f); }}
        /// <summary>
        /// アンテナ展開機構
        /// </summary>
        public bool Antenna {get{ return Convert.ToBoolean((data >> 19) & 0x01); }}
        /// <summary>
        /// 磁気トルカ電源
        /// </summary>
        public bool MagnetTorquerPower {get{ return Convert.ToBoolean((data >> 20) & 0x01); }}
        /// <summary>
        /// 磁気センサ電源
        /// </summary>
        public bool MagnetSensorPower {get{ return Convert.ToBoolean((data >> 21) & 0x01); }}
        /// <summary>
        /// 3.3V電源A
        /// </summary>
        public bool Apd33VoltAPower {get{ return Convert.ToBoolean((data >> 22) & 0x01); }}
        /// <summary>
        /// 3.3V電源B
        /// </summary>
        public bool Apd33VoltBPower {get{ return Convert.ToBoolean((data >> 23) & 0x01); }}
        /// <summary>
        /// 機器供給電源
        /// </summary>
        public bool ApdMainPower {get{ return Convert.ToBoolean((data >> 24) & 0x01); }}
        /// <summary>
        /// 科学観測機器(DAQ)
        /// </summary>
        public bool DaqPower {get{ return Convert.ToBoolean((data >> 25) & 0x01); }}
        /// <summary>
        /// 通信機器電源 (USB )
        /// </summary>
        public bool CommUsbPower {get{ return Convert.ToBoolean((data >> 26) & 0x01); }}
        /// <summary>
        /// 通信機器電源 ( CW )
        /// </summary>
        public bool CWTxPower {get{ return Convert.ToBoolean((data >> 27) & 0x01); }}
        /// <summary>
        /// 通信機器電源 (FM Rx )
        /// </summary>
        public bool AmateurServiceRxPower {get{ return Convert.ToBoolean((data >> 28) & 0x01); }}
        /// <summary>
        /// 通信機器電源 (FM Tx )
        /// </summary>
        public bool FmTxPower {get{ return Convert.ToBoolean((data >> 29) & 0x01); }}
        /// <summary>
        /// 内蔵メモリのブートプログラムの番号
        /// </summary>
        public int FramNum {get{ return (int)(data >> 30) & 3; }}
    }
    #endregion
    
    #region EPSの電圧IDからの計算結果
    /// <summary>
    /// EPSの電圧・電流を計算結果として保持
    /// </summary>
    public struct EpsDataset
    {
        /// <summary>
        /// Raw 8-bit AD readings set by the caller; each converted getter scales its byte as AD /
        /// 255 * 3.0817 times a per-channel factor on every read, so changing a raw byte changes
        /// its converted value at once. Being a struct, the whole set is copied on assignment.
        /// </summary>
        private byte voltage70BusQuarterAD;
        private byte voltage60BusHalfAD;
        private byte voltage50BusHalfAD;
        private byte voltageMainBusHalfAD;
        private byte voltage33BusHalfAD;
        private byte voltageBatteryHalfAD;
        /// <summary>
        /// Battery current byte; BatteryCurrent subtracts its scaled reading from 1.49 instead of
        /// multiplying it.
        /// </summary>
        private byte currentBatteryAD;
        /// <summary>
        /// Six cell-current bytes, converted by CellCurrentA to CellCurrentF and summed in
        /// CellCurrent_All.
        /// </summary>
        private byte currentCellAD_A;
        private byte currentCellAD_B;
        private byte currentCellAD_C;
        private byte currentCellAD_D;
        private byte currentCellAD_E;
        private byte currentCellAD_F;
        
        /// <summary>
        /// 7.0V BUS 電圧(AD変換値)
        /// </summary>
        [Browsable(false)]
        public byte Voltage70BusQuarterAD{ get{ return voltage70BusQuarterAD; } set{ voltage70BusQuarterAD = value; } }
        /// <summary>
        /// 6.0V BUS 電圧(AD変換値)
        /// </summary>
        [Browsable(false)]
        public byte Voltage60BusHalfAD{ get{ return voltage60BusHalfAD; } set{ voltage60BusHalfAD = value; } }
        /// <summary>
        /// 5.0V BUS 電圧(AD変換値)
        /// </summary>
        [Browsable(false)]
        public byte Voltage50BusHalfAD{ get{ return voltage50BusHalfAD; } set{ voltage50BusHalfAD = value; } }
        /// <summary>
        /// メインバス電圧(AD変換値)
        /// </summary>
        [Browsable(false)]
        public byte VoltageMainBusHalfAD{ get{ return voltageMainBusHalfAD; } set{ voltageMainBusHalfAD = value; } }
        /// <summary>
        /// 3.3V BUS 電圧(AD変換値)
        /// </summary>
        [Browsable(false)]
        public byte Voltage33BusHalfAD{ get{ return voltage33BusHalfAD; } set{ voltage33BusHalfAD = value; } }
        /// <summary>
        /// バッテリー電圧(AD変換値)
        /// </summary>
        [Browsable(false)]
        public byte VoltageBatteryHalfAD{ get{ return voltageBatteryHalfAD; } set{ voltageBatteryHalfAD = value; } }
        /// <summary>
        /// バッテリー電流(AD変換値)
        /// </summary>
        [Browsable(false)]
        public byte CurrentBatteryAD{ get{ return currentBatteryAD; } set{ currentBatteryAD = value; } }
        /// <summary>
        /// バッテリーパック A電流(AD変換値) 
        /// </summary>
        [Browsable(false)]
        public byte CurrentCellAD_A{ get{ return currentCellAD_A; } set{ currentCellAD_A = value; } }
        /// <summary>
        /// バッテリーパック B電流(AD変換値) 
        /// </summary>
        [Browsable(false)]
        public byte CurrentCellAD_B{ get{ return currentCellAD_B; } set{ currentCellAD_B = value; } }
        /// <summary>
        /// バッテリーパック C電流(AD変換値) 
        /// </summary>
        [Browsable(false)]
        public byte CurrentCellAD_C{ get{ return currentCellAD_C; } set{ currentCellAD_C = value; } }
        /// <summary>
        /// バッテリーパック D電流(AD変換値) 
        /// </summary>
        [Browsable(false)]
        public byte CurrentCellAD_D{ get{ return currentCellAD_D; } set{ currentCellAD_D = value; } }
        /// <summary>
        /// バッテリーパック E電流(AD変換値) 
        /// </summary>
        [Browsable(false)]
        public byte CurrentCellAD_E{ get{ return currentCellAD_E; } set{ currentCellAD_E = value; } }
        /// <summary>
        /// バッテリーパック F電流(AD変換値) 
        /// </summary>
        [Browsable(false)]
        public byte CurrentCellAD_F{ get{ return currentCellAD_F; } set{ currentCellAD_F = value; } }
        /// <summary>
        /// 昇圧DC-DCコンバータ出力値 7.0V BUS 
        /// </summary>
        [Category(categoryList.voltage)]public double _70BusVoltage{ get{ return Voltage70BusQuarterAD/255.0 * 3.0817 * 4;} }
         /// <summary>
         /// 昇圧DC-DCコンバータ出力値 6.0V BUS 
         /// </summary>
        [Category(categoryList.voltage)]public double _60BusVoltage{ get{ return Voltage60BusHalfAD/255.0 * 3.0817 * 4;} }
         /// <summary>
         /// 昇圧DC-DCコンバータ出力値 5.0V BUS
         /// </summary>
        [Category(categoryList.voltage)]public double _50BusVoltage{ get{ return Voltage50BusHalfAD/255.0 * 3.0817 * 2;} }
         /// <summary>
         /// 降圧DC-DCコンバータ出力値 メインバス18.0V BUS
         /// </summary>
        [Category(categoryList.voltage)]public double MainBusVoltage{ get{ return VoltageMainBusHalfAD/255.0 * 3.0817 * 2;} }
        /// <summary>
        /// 降圧DC-DCコンバータ出力値 3.3V BUS
        /// </summary>
        [Category(categoryList.voltage)]public double _33BusVoltage{ get{ return Voltage33BusHalfAD/255.0 * 3.0817 * 2;} }
        /// <summary>
        /// バッテリー電圧
        /// </summary>
        [Category(categoryList.voltage)]public double BatteryVolatage{ get{ return VoltageBatteryHalfAD/255.0 * 3.0817 * 2;} }
        /// <summary>
        /// Scales the AD byte to 0 to 3.0817 and subtracts it from 1.49, so the result falls as the
        /// byte rises and turns negative above 123. Example: AD 0 gives 1.49, AD 123 gives about
        /// 0.0035, AD 255 gives 1.49 - 3.0817 = -1.5917.
        /// </summary>
        [Category(categoryList.voltage)]public double BatteryCurrent
        {
            get
            {
                // Dividing by 255.0 keeps the arithmetic in double; dividing the byte by the
                // integer 255 would truncate the quotient to 0 or 1.
                double ret = CurrentBatteryAD/255.0 * 3.0817;
                ret = 1.49 - ret;
                return ret;
            }
        }
         /// <summary>
         /// セル A 電流計測値
         /// </summary>
        [Category(categoryList.current)]public double CellCurrentA{ get{ return CurrentCellAD_A/255.0 * 3.0817/3.3;} }
        /// <summary>
        /// セル B 電流計測値
        /// </summary>
        [Category(categoryList.voltage)]public double CellCurrentB{ get{ return CurrentCellAD_B/255.0 * 3.0817/3.3;} }
        /// <summary>
        /// セル C 電流計測値
        /// </summary>
        [Category(categoryList.voltage)]public double CellCurrentC{ get{ return CurrentCellAD_C/255.0 * 3.0817/2;} }
        /// <summary>
        /// セル D 電流計測値
        /// </summary>
        [Category(categoryList.voltage)]public double CellCurrentD{ get{ return CurrentCellAD_D/255.0 * 3.0817/3.3;} }
        /// <summary>
        /// セル E 電流計測値
        /// </summary>
        [Category(categoryList.voltage)]public double CellCurrentE{ get{ return CurrentCellAD_E/255.0 * 3.0817/3.3;} }
        /// <summary>
        /// セル F 電流計測値
        /// </summary>
        [Category(categoryList.voltage)]public double CellCurrentF{ get{ return CurrentCellAD_F/255.0 * 3.0817/3.3;} }
        /// <summary>
        /// 全セル電流計測値
        /// </summary>
        [Category(categoryList.voltage)]
        public double CellCurrent_All
        {
            // Adds the six converted cell currents, so it inherits each cell's own divisor:
            // CellCurrentC divides by 2 while the others divide by 3.3. Example: all six bytes at
            // 255 give 5 × 0.93385 + 1.54085 ≈ 6.21.
            get
            {
                double val = 0;
                val += this.CellCurrentA;
                val += this.CellCurrentB;
                val += this.CellCurrentC;
                val += this.CellCurrentD;
                val += this.CellCurrentE;
                val += this.CellCurrentF;
                return val;
            }
        }
        
        /// <summary>
        /// Category strings have to be compile-time constants because attribute arguments must be
        /// constants; these two values name the groups a PropertyGrid shows.
        /// </summary>
        private static class categoryList
        {
            public const string voltage = "Voltage";
            public const string current = "Current";
        }
    }
    #endregion
    
    #region 各基盤の温度情報
    /// <summary>
    /// Plain holder of thirteen temperature readings as doubles with no conversion, so whatever
    /// units the filler uses are kept. It is a class, so unlike the structs here, instances are
    /// shared by reference.
    /// </summary>
    public class TemperatureDataset
    {
        private double commRx;
        public double CommRx{get{return commRx;} set{commRx = value;}}
        private double commTx;
        public double CommTx{get{return commTx;} set{ commTx = value;}}
        private double antennaSide;
        public double AntennaSide { get { return antennaSide; } set { antennaSide = value; } }
        private double bottomSide;
        public double BottomSide { get { return bottomSide; } set { bottomSide = value; } }
        private double asmSide;
        public double AsmSide { get { return asmSide; } set { asmSide = value; } }
        private double apdSide;
        public double ApdSide { get { return apdSide; } set { apdSide = value; } }
        private double commBoxSide;
        public double CommBoxSide { get { return commBoxSide; } set { commBoxSide = value; } }
        private double pda1;
        public double Pda1 { get { return pda1; } set { pda1 = value; } }
        private double pda0;
        public double Pda0 { get { return pda0; } set { pda0 = value; } }
        private double battery0;
        public double Battery0 { get { return battery0; } set { battery0 = value; } }
        private double battery1;
        public double Battery1 { get { return battery1; } set { battery1 = value; } }
        private double commBox;
        public double CommBox { get { return commBox; } set { commBox = value; } }
        private double daq;
        public double Daq { get { return daq; } set { daq = value; } }
    }
    #endregion
    
    #region PDA関連
    /// <summary>
    /// PDAのステータス(受け取ったパケットの中では最新のもの)
    /// </summary>
    public struct PdaStatus
    {
        /// <summary>
        /// Packed status word: bits 0-1 PdaNumber, 2 TimeSync, 3-6 the four loop flags, 7-8
        /// CameraStatus, 9-11 AdsAlgorithm, 12-14 AcsAlgorithm, 15 AdsEstimateStatus, 16-18
        /// AllDataFrequency, 19 Tle, 20 TorquerControl, 21-22 ImageFormat, 23-27 sun sensors 1 to
        /// 5; bits 28-31 are not read. In TimeSync, shift binds tighter than &amp;, so it reads
        /// (data &gt;&gt; 2) &amp; 1.
        /// </summary>
        private uint data;
        
        /// <summary>
        /// Keeps the word as given. Example: 0x1203 yields PdaNumber 3 (bits 0-1), every loop flag
        /// false, AdsAlgorithm 1 ((0x1203 &gt;&gt; 9) &amp; 7 = 9 &amp; 7) and AcsAlgorithm 1
        /// ((0x1203 &gt;&gt; 12) &amp; 7).
        /// </summary>
        public PdaStatus(uint data)
        {
            this.data = data;
        }
        
        /// <summary>
        /// PDA番号
        /// </summary>
        public int PdaNumber{get{ return (int)data & 0x03; }}
        /// <summary>
        /// 時刻同期中か
        /// </summary>
        public bool TimeSync{get{ return Convert.ToBoolean( data>>2 & 0x01 ); }}
        ///科学観測機器(DAQ)の制御ループが動いているかどうか
        public bool DaqLoop{get{ return Convert.ToBoolean((data >> 3) & 0x01); }}
        /// <summary>
        /// 温度センサ読み出しの制御ループが動いているかどうか
        /// </summary>
        public bool _1WireLoop{get{ return Convert.ToBoolean((data >> 4) & 0x01); }}
        /// <summary>
        /// 姿勢決定センサ(ADS)の制御ループが動いているかどうか
        /// </summary>
        public bool AdsLoop{get{ return Convert.ToBoolean((data >> 5) & 0x01); }}
        /// <summary>
        /// 姿勢制御センサ(ACS)の制御ループが動いているかどうか
        /// </summary>
        public bool AcsLoop{get{ return Convert.ToBoolean((data >> 6) & 0x01); }}
        /// <summary>
        /// Two-bit field at bits 7-8, cast straight to the enum, so a code with no named member
        /// keeps its number.
        /// </summary>
        public EnumCameraStatus CameraStatus{get{ return (EnumCameraStatus)((data >> 7) & 0x03); }}
        /// <summary>
        /// 姿勢決定センサ(ADS)の制御アルゴリズムの番号
        /// (当然ながらAcsとはかぶらない
        /// </summary>
        public int AdsAlgorithm{get{ return (int)(data >> 9) & 0x07; }}
        /// <summary>
        /// 姿勢制御センサ(ACS)の制御アルゴリズムの番号
        /// (当然ながらAdsとはかぶらない
        /// </summary>
        public int AcsAlgorithm{get{ return (int)(data >> 12) & 0x07; }}
        /// <summary>
        /// ADS の slidingmode クォータニオン推定値が有効か
        /// </summary>
        [Browsable(false)]        
        public bool AdsEstimateStatus { get { return Convert.ToBoolean(((int)data >> 15) & 0x01); }} 
        /// <summary>
        /// 64画素+ACSサンプリング周波数
        /// </summary>
        public EnumAllDataFrequency AllDataFrequency{get{ return (EnumAllDataFrequency)((data >> 16) & 0x07); }}
        /// <summary>
        /// TLE の取得, 搭載機器を使った軌道推定ができるどうか
        /// </summary>
        public bool Tle{get{ return Convert.ToBoolean((data >> 19) & 0x01); }}
        /// <summary>
        /// Torquerの制御値の生成ループが有効かどうか
        /// </summary>
        public bool TorquerControl{get{ return Convert.ToBoolean((data >> 20) & 0x01); }}
        /// <summary>
        /// 現在撮影する画像のフォーマット RAW or PNG
        /// </summary>
        public EnumImageFormat ImageFormat { get { return (EnumImageFormat)((data >> 21) & 0x03); } }
        /// <summary>
        /// Bits 23 to 27 hold one active flag per sun sensor, sensor 1 at the lowest bit.
        /// </summary>
        public bool SunSensor1Active { get { return Convert.ToBoolean((data >> 23) & 0x01); } }
        public bool SunSensor2Active { get { return Convert.ToBoolean((data >> 24) & 0x01); } }
        public bool SunSensor3Active { get { return Convert.ToBoolean((data >> 25) & 0x01); } }
        public bool SunSensor4Active { get { return Convert.ToBoolean((data >> 26) & 0x01); } }
        public bool SunSensor5Active { get { return Convert.ToBoolean((data >> 27) & 0x01); } }
    }
    #endregion

    #region CommandResult構造体
    /// <summary>
    /// Plain byte holder for the reply to the last command; the bytes are set by the caller and not
    /// interpreted here. As a struct it is copied on assignment, so editing a copy leaves the
    /// original unchanged.
    /// </summary>
    public struct CommandResult
    {
        private byte lastCommand;
        public byte LastCommand { get { return this.lastCommand; } set { this.lastCommand = value; } }
        private byte lastCommandParam1;
        public byte LastCommandParam1 { get { return this.lastCommandParam1; } set { this.lastCommandParam1 = value; } }
        private byte resultLastCommand;
        public byte ResultLastCommand { get { return this.resultLastCommand; } set { this.resultLastCommand = value; } }
        private byte answer1;
        public byte Answer1 { get { return this.answer1; } set { this.answer1 = value; } }
        private byte answer2;
        public byte Answer2 { get { return this.answer2; } set { this.answer2 = value; } }
        private byte answer3;
        public byte Answer3 { get { return this.answer3; } set { this.answer3 = value; } }
        private byte answer4;
        public byte Answer4 { get { return this.answer4; } set { this.answer4 = value; } }
        private byte errorCode;
        public byte ErrorCode { get { return this.errorCode; } set { this.errorCode = value; } }
    }
    #endregion

    #region ジャイロデータ
    /// <summary>
    /// Gyro readings: a 10-entry count array, a 10 by 4 data array and three temperature bytes. The
    /// arrays are allocated once and exposed by reference without setters, so a parser fills them
    /// in place and every reader sees the same arrays; both are hidden from the property grid.
    /// </summary>
    public class GyroData
    {
        private ushort[] gyroCount = new ushort[10];
        private ushort[,] gyroData = new ushort[10, 4];

        private byte gyroTemperature1;
        public byte GyroTemperature1 { get { return this.gyroTemperature1; } set { this.gyroTemperature1 = value; } }
        private byte gyroTemperature2;
        public byte GyroTemperature2 { get { return this.gyroTemperature2; } set { this.gyroTemperature2 = value; } }
        private byte gyroTemperature3;
        public byte GyroTemperature3 { get { return this.gyroTemperature3; } set { this.gyroTemperature3 = value; } }
        [Browsable(false)]
        public ushort[] Count { get { return this.gyroCount; } }
        [Browsable(false)]
        public ushort[,] Data { get { return this.gyroData; } }
    }
    #endregion

    #region アップデート要求データセット
    /// <summary>
    /// Holds the segments requested for a program update, an optional MD5 digest, the program kind
    /// and the partition mode.
    /// </summary>
    public class UpdateRequestDataset
    {
        private ushort[] requestSegments;
        public ushort[] RequestSegments { get { return requestSegments; } set { requestSegments = value; } }
        private byte[] md5;
        public byte[] MD5 { get { return md5; } set { md5 = value; } }
        /// <summary>
        /// True only for a non-null array of exactly 16 bytes, the length of an MD5 digest; null,
        /// empty or any other length gives false, so callers can test this before reading MD5.
        /// </summary>
        public bool MD5Exist
        {
            get
            {
                if (md5 != null)
                {
                    if (md5.Length == 16)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        private EnumUpdateProgramKind programKind;
        public EnumUpdateProgramKind ProgramKind { get { return this.programKind; } set { this.programKind = value; } }
        private EnumUpdateFilePartitionMode filePartitionMode;
        public EnumUpdateFilePartitionMode FilePartitionMode { get { return this.filePartitionMode; } set { this.filePartitionMode = value; } }
    }
    #endregion
    #region 画像データセット
    /// <summary>
    /// Public-field holder for one received image segment. PictureData starts as a 64-byte array,
    /// but assigning a new array replaces it, so its length can differ from DefaultSegmentSize.
    /// CheckSum is only stored; nothing here compares it with the data.
    /// </summary>
    public class PictureSegmentDataset
    {
        public const int DefaultSegmentSize = 64;
        public byte[] PictureData = new byte[PictureSegmentDataset.DefaultSegmentSize];
        public int PdaNumber;
        public EnumImageFormat ImageFormat;
        public byte ImageID;
        public ushort SegmentNumber;
        public uint PictureSize;
        public ushort CheckSum;
    }
    #endregion

    #region Downloadセグメントデータセット
    /// <summary>
    /// Same shape as PictureSegmentDataset but for a file download: a 64-byte buffer, the segment
    /// number, the total FileSize and a checksum that is only stored.
    /// </summary>
    public class FileDownloadSegmentDataset
    {
        public const int DefaultSegmentSize = 64;
        public byte[] SegmentData = new byte[FileDownloadSegmentDataset.DefaultSegmentSize];
        public ushort SegmentNumber;
        public uint FileSize;
        public ushort CheckSum;
    }

    #endregion

    #region PASTデータ
    /// <summary>
    /// One segment of logged attitude data with arrays preallocated to fixed sizes: gyro 10 by 4,
    /// three gyro temperatures, sun sensors 5 by 4 bytes, three magnetic axes, a four-element
    /// quaternion, three torquer currents and three drift estimates.
    /// </summary>
    public class PastDataset
    {
        public ushort SegmentNumber;
        public DateTime Time;
        public byte RadFet;
        public EnumAdsAlgorithm AdsAlgorithm;
        public EnumAcsAlgorithm AcsAlgorithm;
        public byte AdsFlags;
        public ushort[,] Gyro = new ushort[10, 4];
        public byte[] GyroThermo = new byte[3];
        public byte[,] SunSensor = new byte[5, 4];
        public ushort[] MagneticSensor = new ushort[3];
        public double[] Quaternion = new double[4];
        public byte[] TorquerCurrent = new byte[3];
        public float[] GyroDriftEstimation = new float[3];
    }
    /// <summary>
    /// Like PastDataset but with a JulianDay alongside Time, 16-bit sun sensor values, and no
    /// RadFet, torquer current or drift estimate.
    /// </summary>
    public class PerfectSensorLogDataset
    {
        public ushort SegmentNumber;
        public DateTime Time;
        public double JulianDay;
        public EnumAdsAlgorithm AdsAlgorithm;
        public EnumAcsAlgorithm AcsAlgorithm;
        public byte AdsFlags;
        public ushort[,] Gyro = new ushort[10, 4];
        public ushort[,] SunSensor = new ushort[5, 4];
        public ushort[] MagneticSensor = new ushort[3];
        public double[] Quaternion = new double[4];
    }
    #endregion

    #region Comm FRAMデータ
    /// <summary>
    /// Parses an address, a size and a payload out of raw bytes: byte 0 is skipped, bytes 1-2 give
    /// a big-endian Address, byte 3 the payload Size (0 to 255), and the next Size bytes are copied
    /// into data.
    /// </summary>
    public struct CommFramDataset
    {
        public readonly int Address;
        public readonly int Size;
        public readonly byte[] data;
        
        public CommFramDataset(byte[] rawData)
        {
            // The header is four bytes, so with fewer the Size byte would not exist. A null array
            // throws NullReferenceException here before any check runs.
            if (rawData.Length < 4)
            {
                throw new Exception("4バイト以上のデータを入力してください");
            }
            // Shift binds tighter than &, and & tighter than |, so this reads ((b1 << 8) & 0xFF00)
            // | (b2 & 0xFF). Example: {0x00, 0x12, 0x34, 0x03, a, b, c, d} gives Address 0x1234 =
            // 4660 and Size 3.
            Address = rawData[1] << 8 & 0xFF00 | rawData[2] & 0x00FF;
            Size = rawData[3];
            // Payload length is the array length minus the 4-byte header; longer input is accepted
            // and its extra bytes are ignored, as d is in the example above.
            if (rawData.Length - 4 < Size)
            {
                throw new Exception("データ長がサイズ指定より短いです");
            }
            // A fresh array is filled, so later changes to rawData do not reach data; Size 0 gives
            // an empty array.
            data = new byte[Size];
            for (int i = 0; i < Size; i++)
            {
                data[i] = rawData[i + 4];
            }
        }
    }
    #endregion
    
    #region Comm Housekeeping
    /// <summary>
    /// ExpandableObjectConverter lets a PropertyGrid expand this value into its flag properties
    /// instead of one line. Each flag tests one bit of the byte, from bit 0 (DJC5) up to bit 7
    /// (APD33A).
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public struct CommFETStatus
    {
        private byte FETStatus;
        public CommFETStatus(byte value)
        {
            this.FETStatus = value;
        }
        public bool DJC5
        {
            get{ return (FETStatus & (1 << 0)) == (1 << 0); }
        }
        public bool CW
        {
            get{ return ((FETStatus & (1 << 1)) == (1 << 1)); }
        }
        public bool TH59
        {
            get{ return ((FETStatus & (1 << 2)) == (1 << 2)); }
        }
        public bool PDA
        {
            get{ return ((FETStatus & (1 << 3)) == (1 << 3)); }
        }
        public bool DAQ
        {
            get{ return ((FETStatus & (1 << 4)) == (1 << 4)); }
        }
        public bool APDMain
        {
            get{ return ((FETStatus & (1 << 5)) == (1 << 5)); }
        }
        public bool APD33B
        {
            get{ return ((FETStatus & (1 << 6)) == (1 << 6)); }
        }
        public bool APD33A
        {
            get{ return ((FETStatus & (1 << 7)) == (1 << 7)); }
        }
    }
    /// <summary>
    /// Same pattern as CommFETStatus for the status byte, but only bits 2 to 7 are read; bits 0 and
    /// 1 have no property.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public struct CommStatus
    {
        private byte commStatus;
        public CommStatus(byte value)
        {
            this.commStatus = value;
        }
        public bool DTMFActivate
        {
            get{ return ((commStatus & (1 << 2)) == (1 << 2)); }
        }
        public bool AntennaDeployment
        {
            get{ return ((commStatus & (1 << 3)) == (1 << 3)); }
        }
        public bool TxInterMonitoring
        {
            get{ return (commStatus & (1 << 4)) == (1 << 4);	}
        }
        public bool RxInterMonitoring
        {
            get{ return ((commStatus & (1 << 5)) == (1 << 5)); }
        }
        public bool USBActivate
        {
            get{ return ((commStatus & (1 << 6)) == (1 << 6)); }
        }
        public bool IsDebugMode
        {
            get{ return ((commStatus & (1 << 7)) == (1 << 7)); }
        }
    }
    /// <summary>
    /// Decodes the communication board housekeeping frame on demand from the stored byte array,
    /// reading bytes 1 to 22; byte 0 is not read.
    /// </summary>
    public struct CommHouseKeepingDataset
    {
        /// <summary>
        /// Held by reference, not copied, so changes to the caller's array show in every getter. A
        /// default struct leaves it null, and any getter then throws NullReferenceException.
        /// </summary>
        private byte[] rawData;
        public CommHouseKeepingDataset(byte[] rawData)
        {
            // Index 22 is the last byte read, so at least 23 bytes are required; longer arrays are
            // accepted.
            if(rawData.Length < 23)
            {
                throw new Exception("23バイト以上のデータを入力してください");
            }
            this.rawData = rawData;
        }
        public uint Time
        {
            get {
                // Bytes 1 to 4 as a big-endian unsigned value; the uint casts keep the whole
                // expression unsigned, so a byte 1 of 0x80 or more still gives a value above 2^31.
                // Example: 00 00 01 2C gives 300.
                return ((uint)rawData[1] << 24) | ((uint)rawData[2] << 16) | ((uint)rawData[3] << 8) | rawData[4];
            }
        }
        public CommFETStatus FETStatus
        {
            get { return new CommFETStatus(rawData[5]); }
        }
        public CommStatus CommStatus
        {
            get { return new CommStatus(rawData[6]); }
        }
        public int RxResetCount
        {
            // Big-endian 16-bit count from bytes 7-8, 0 to 65535; TxResetCount reads bytes 9-10
            // the same way.
            get { return ((rawData[7] << 8) | (rawData[8])); }
        }
        public int TxResetCount
        {
            get { return ((rawData[9] << 8) | (rawData[10])); }
        }
        public double Voltage_33
        {
            // These voltages scale the byte to 0 to 3.08 and double it, so 255 reads 6.16 and 128
            // about 3.09; the main bus at byte 14 multiplies by 3 instead, up to 9.24.
            get { return ((rawData[11] / 255.0) * 3.08 * 2.0); }
        }
        public double Voltage_5
        {
            get { return ((rawData[12] / 255.0) * 3.08 * 2.0); }
        }
        public double Voltage_Battery
        {
            get { return ((rawData[13] / 255.0) * 3.08 * 2.0); }
        }
        public double Voltage_MainBus
        {
            get { return ((rawData[14] / 255.0) * 3.08 * 3.00); }
        }
        public double Temperature_Board
        {
            // Computes (volts - 0.424) / 0.00625 with volts = byte / 255 * 3.08. Example: 50 gives
            // 0.6039 V and about 28.8; bytes 35 and below give negative results.
            get { return (((rawData[15] / 255.0 * 3.08) - 0.424) / 0.00625); }
        }
        public double Temperature_Battery
        {
            get { return (((rawData[16] / 255.0 * 3.08) - 0.424) / 0.00625); }
        }
        public double Current_Battery
        {
            // Linear in the scaled volts, -1.003 × volts + 1.486, so byte 0 reads 1.486 and 255
            // about -1.603, falling as the byte rises.
            get { return ((rawData[17] / 255.0 * 3.08) * -1.003 + 1.486); }
        }
        public double SMeter_144
        {
            // Linear map of the scaled volts for byte 18: byte 0 reads -181.05 and 255 about
            // 12.18.
            get { return ((rawData[18] / 255.0 * 3.08) * 62.736 - 181.05); }
        }
        public double SMeter_1200
        {
            // Byte 19 uses a smaller slope, 16.112, and offset -136.75, so its range runs from
            // -136.75 to about -87.13.
            get { return ((rawData[19] / 255.0 * 3.08) * 16.112 - 136.75); }
        }
        public double Voltage_BatteryAverage
        {
            // Same scaling as the other doubled voltages, read from byte 20.
            get { return (rawData[20] / 255.0 * 3.08 * 2.0); }
        }
        public int MemoryWriteAddress
        {
            // Big-endian 16-bit value from the last two required bytes, 21 and 22.
            get { return ((rawData[21] << 8) | (rawData[22])); }
        }
    }
    #endregion

    /// <summary>
    /// エクセルにロギングするデータ
    /// </summary>
    public class SatData<T>
    {
        /// <summary>
        /// Starts false, and only the Value setter sets it, so once a value has been assigned the
        /// wrapper stays available; nothing clears it.
        /// </summary>
        private bool available;
        private T data;
        /// <summary>
        /// Column header text; the parameterless constructor leaves it empty.
        /// </summary>
        private string excelLabel;

        public SatData(string label)
        {
            this.excelLabel = label;
        }
        public SatData()
        {
            this.excelLabel = string.Empty;
        }
        public string ExcelLabel
        {
            get
            {
                // Each cell gets a trailing tab, so concatenating the labels of several SatData
                // items forms one tab-separated header row; ExcelData pads the same way, so data
                // rows line up with it.
                return excelLabel + "\t";
            }
        }
        public string ExcelData
        {
            get
            {
                // Unset values write NoData, so the column count still matches the header.
                if (Available)
                {
                    return data.ToString() + "\t";
                }
                else
                {
                    return "NoData" + "\t";
                }
            }
        }
        public bool Available
        {
            get { return available; }
        }
        public T Value
        {
            get { return data; }
            // Assigning any value, including default(T), marks the data as available.
            set { available = true; data = value; }
        }
        public override string ToString()
        {
            // Returns a single space rather than an empty string when nothing is set, unlike the
            // NoData text of ExcelData.
            if (available)
                return data.ToString();
            return " ";
        }
    }
}
