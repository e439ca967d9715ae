/*
 * Decodes one telemetry packet, given as a byte array, into typed SatData holders. The constructor
 * first fills the sun-sensor and quaternion slots, then calls parsePacket. That method reads the
 * first four bytes as a status word, takes the packet mode from it and hands the whole array to
 * one mode-specific parser. Each parser walks the buffer with a running offset, reads multi-byte
 * values through BitConverter in the machine's byte order, and fills only the holders its layout
 * carries; the others keep their initial state. Shared helpers decode the EPS block, the
 * temperature block, bit-packed gyro samples and Julian dates, and a static SearchIndex finds a
 * byte pattern inside a list.
 */
using System;
using System.Collections.Generic;

namespace Cute17_2_FM_Parser
{
    /// <summary>
    /// Each instance stands for a single packet, and all decoding runs inside the constructor, so a
    /// caller reads results from the properties and public fields once construction returns. A
    /// holder is left as its field initializer made it if the selected layout does not carry its
    /// data, if the buffer is too short, or if a checksum differs.
    /// </summary>
    public class Cute17Packet
    {
        /// <summary>
        /// FM Telemetry packet sequence byte array
        /// </summary>
        private byte[] rawData;

        /// <summary>
        /// Backing fields for the update-request and file-download results. Like every private
        /// holder here they are created by their initializers, so the properties hand out null only
        /// if a caller assigns null through a setter.
        /// </summary>
        private SatData<UpdateRequestDataset> updateRequestDataset = new SatData<UpdateRequestDataset>();

        private SatData<FileDownloadSegmentDataset> fileDownloadSegmentDataset = new SatData<FileDownloadSegmentDataset>();

        /// <summary>
        /// Wrappers around the private holders. The parsers assign into a holder's Value, while
        /// these setters let a caller swap the whole holder object.
        /// </summary>
        public SatData<SatelliteStatus> SatelliteStatus
        {
            get { return this.satelliteStatus; }
            set { this.satelliteStatus = value; }
        }

        public SatData<PdaStatus> PdaStatus
        {
            get { return this.pdaStatus; }
            set { this.pdaStatus = value; }
        }

        public SatData<EpsDataset> EpsDataset
        {
            get { return this.epsDataset; }
            set { this.epsDataset = value; }
        }

        public SatData<TemperatureDataset> TemperatureDataset
        {
            get { return this.temperatureDataset; }
            set { this.temperatureDataset = value; }
        }

        public SatData<CommandResult> CommandResult
        {
            get { return this.commandResult; }
            set { this.commandResult = value; }
        }

        /// <summary>
        /// Read-only: the parsers change gyro data by assigning GyroData.Value, never by replacing
        /// the holder.
        /// </summary>
        public SatData<GyroData> GyroData
        {
            get { return this.gyroData; }
        }

        public SatData<UpdateRequestDataset> UpdateRequestDataset
        {
            get { return this.updateRequestDataset;}
            set { this.updateRequestDataset = value; }
        }

        public SatData<FileDownloadSegmentDataset> FileDownloadSegmentDataset
        {
            get { return this.fileDownloadSegmentDataset; }
            set { this.fileDownloadSegmentDataset = value; }
        }

        public SatData<PictureSegmentDataset> PictureSegmentDataset
        {
            get { return this.pictureSegmentDataset; }
            set { this.pictureSegmentDataset = value; }
        }

        public SatData<PastDataset> PastData
        {
            get { return this.pastData; }
            set { this.pastData = value; }
        }

        public SatData<PerfectSensorLogDataset> PerfectSensorLogDataset
        {
            get { return this.perfectSensorLogDataset; }
            set { this.perfectSensorLogDataset = value; }
        }

        public SatData<CommFramDataset> CommFramDataset
        {
            get { return this.commFramDataset; }
            set {this.commFramDataset = value; }
        }

        public SatData<CommHouseKeepingDataset> CommHouseKeepingDataset
        {
            get { return this.commHouseKeepingDataset; }
            set { this.commHouseKeepingDataset = value; }
        }

        /// <summary>
        /// These initializers run before the constructor body, so each of these holders exists by
        /// the time parsePacket writes into it.
        /// </summary>
        private SatData<SatelliteStatus> satelliteStatus = new SatData<SatelliteStatus>();

        private SatData<PdaStatus> pdaStatus = new SatData<PdaStatus>();

        private SatData<EpsDataset> epsDataset = new SatData<EpsDataset>();

        private SatData<TemperatureDataset> temperatureDataset = new SatData<TemperatureDataset>();

        private SatData<CommandResult> commandResult = new SatData<CommandResult>();

        private SatData<GyroData> gyroData = new SatData<GyroData>();

        private SatData<PictureSegmentDataset> pictureSegmentDataset = new SatData<PictureSegmentDataset>();

        private SatData<PastDataset> pastData = new SatData<PastDataset>();

        private SatData<PerfectSensorLogDataset> perfectSensorLogDataset = new SatData<PerfectSensorLogDataset>();

        private SatData<CommFramDataset> commFramDataset = new SatData<CommFramDataset>();

        private SatData<CommHouseKeepingDataset> commHouseKeepingDataset = new SatData<CommHouseKeepingDataset>();


        /// <summary>
        /// Per-field holders used by the normal frame layouts, each given a name string for
        /// SatData. The parser that matches the packet's frame number sets only the subset its
        /// frame contains.
        /// </summary>
        public SatData<DateTime> satTime = new SatData<DateTime>("satTime");
        public SatData<uint> osTime = new SatData<uint>("osTime");
        public SatData<int> magnetSensorX = new SatData<int>("magnetSensorX");
        public SatData<int> magnetSensorY = new SatData<int>("magnetSensorY");
        public SatData<int> magnetSensorZ = new SatData<int>("magnetSensorZ");
        /// <summary>
        /// Five-by-four grid of sun-sensor readings. Creating the array leaves every slot null, so
        /// the constructor must fill the slots before any parser assigns a Value.
        /// </summary>
        public SatData<byte>[,] sunSensor = new SatData<byte>[5, 4];
        public SatData<byte> temperatureBattery = new SatData<byte>("temperatureBattery");
        public SatData<byte> temperatureComm = new SatData<byte>("temperatureComm");
        public SatData<byte> radFET = new SatData<byte>("radFET");
        public SatData<byte> currentTorquerAD_Re = new SatData<byte>("currentTorquerAD_Re");
        public SatData<byte> currentTorquerAD_X = new SatData<byte>("currentTorquerAD_X");
        public SatData<byte> currentTorquerAD_Y = new SatData<byte>("currentTorquerAD_Y");
        public SatData<byte> currentTorquerAD_Z = new SatData<byte>("currentTorquerAD_Z");
        /// <summary>
        /// Four quaternion components, each decoded from a signed 16-bit word divided by 32767.0.
        /// The slots stay null until the constructor creates them.
        /// </summary>
        public SatData<double>[] quaternion = new SatData<double>[4];
        /// <summary>
        /// ADSフラグ追加
        /// </summary>
        public SatData<byte> adsFlags = new SatData<byte>();

        /// <summary>
        /// Takes the raw packet bytes and decodes them at once. An empty array leaves every holder
        /// untouched, and the reference passed in is stored as is.
        /// </summary>
        public Cute17Packet(byte[] rawData)
        {
            // Slot names follow the pattern sunSensor[i,j], for example sunSensor[2,3] when i=2
            // and j=3. This must run before parsePacket, because the frame parsers assign
            // sunSensor[i, j].Value and a null slot would throw a NullReferenceException.
            for (int i = 0; i < 5; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    // Initialize sun sensor
                    sunSensor[i, j] = new SatData<byte>("sunSensor[" + i + "," + j + "]");
                }
            }

            for (int i = 0; i < 4; i++)
            {
                // Initialize quaternion
                quaternion[i] = new SatData<double>("Quaternion[" + i + "]");
            }

            // The array is stored before parsing because parsePacket reads this.rawData instead of
            // taking a parameter.
            this.rawData = rawData;
            parsePacket();
        }

        /// <summary>
        /// Search specific part of sequence in raw data sequence.
        /// </summary>
        /// <param name="sourceMessage"></param>
        /// <param name="compareMessage"></param>
        /// <param name="startIndex"></param>
        /// <returns></returns>
        public static int SearchIndex(List<byte> sourceMessage, List<byte> compareMessage, int startIndex)
        {
            // Returns the first position at or after startIndex where compareMessage appears as a
            // contiguous run in sourceMessage, or -1. compareMessage needs at least one byte,
            // since compareMessage[0] is read before any length test. Example: source {1,2,1,1,3},
            // pattern {1,3}, start 0. Candidates 0 and 2 fail because the next 3 is at index 4;
            // candidate 3 matches, so 3 is returned.
            for (int sourceIndex = startIndex; sourceIndex < sourceMessage.Count; sourceIndex++)
            {
                // Jumps straight to the next occurrence of the pattern's first byte instead of
                // testing every position. If that byte never appears again, no match is possible.
                int firstCharIndex = sourceMessage.IndexOf(compareMessage[0], sourceIndex);

                if (firstCharIndex == -1)
                {
                    return -1;
                }

                // Moves the loop variable to the candidate start, so a failed candidate resumes
                // one position after it.
                sourceIndex = firstCharIndex;
                for (int compareIndex = 0; compareIndex < compareMessage.Count; compareIndex++)
                {
                    // Searches for pattern byte k from the position it must occupy. The candidate
                    // only survives if the hit lands exactly at firstCharIndex + k.
                    int idx = sourceMessage.IndexOf(compareMessage[compareIndex], sourceIndex + compareIndex);

                    if (idx != firstCharIndex + compareIndex)
                    {
                        // If byte k occurs nowhere from firstCharIndex + k onward, no later
                        // candidate can hold it at its required offset either, so the search ends.
                        if (idx == -1)
                        {
                            return -1;
                        }

                        // The loop's increment moves on to the index after this start.
                        sourceIndex = firstCharIndex;
                        break;
                    }
                    else
                    {
                        // Every pattern byte up to the last index landed in place, so the
                        // candidate start is the answer.
                        if (compareIndex == compareMessage.Count - 1)
                        {
                            return firstCharIndex;
                        }
                    }
                }

            }
            return -1; // 見つからないときは、-1を返す
        }
        /// <summary>
        /// "Parse data through rawData.
        /// </summary>
        private void parsePacket()
        {
            // The status word is decoded here only to choose the packet mode; each parser decodes
            // it again into satelliteStatus.
            SatelliteStatus statusTemp = new SatelliteStatus();

            /**if ('rawData' length is less than 4 AND 'rawData' is not zero)
                make 4byte_array and push statusTemp into the array. **/
            if (this.rawData.Length < 4)
            {
                // An empty buffer returns at once and leaves every holder as initialized.
                if (this.rawData.Length == 0)
                {
                    return;
                }

                // For a one- to three-byte buffer, the received bytes overwrite the start of this
                // fixed four-byte template. The status word is built from them plus the template's
                // remaining bytes. Example: a two-byte input {a, b} yields {a, b, 0x00, 0x00}.
                byte[] tempBytes = { 0xE0, 0x00, 0x00, 0x00 };

                for (int i = 0; i < this.rawData.Length; i++)
                {
                    tempBytes[i] = this.rawData[i];
                }

                // BitConverter.ToUInt32 combines four bytes in the machine's byte order, which is
                // little-endian on the usual .NET platforms, so byte 0 is the least significant.
                statusTemp = new SatelliteStatus(BitConverter.ToUInt32(tempBytes, 0));
            }
            else
            {
                statusTemp = new SatelliteStatus(BitConverter.ToUInt32(this.rawData, 0));
            }

            // Each case passes the full buffer to one parser. A short buffer padded above reaches
            // its parser unchanged and is turned away by that parser's minimum-length check, where
            // it has one.
            switch (statusTemp.FmPacketMode)
            {
                case EnumFmPacketMode.Normal3Frames:
                    this.parseNormal3FramesPacket(this.rawData);
                    break;

                case EnumFmPacketMode.Normal2Frames:
                    this.parseNormal2FramesPacket(this.rawData);
                    break;

                case EnumFmPacketMode.Normal1Frame:
                    this.parseNormal1FramePacket(this.rawData);
                    break;

                case EnumFmPacketMode.Picture:
                    this.parsePicturePacket(this.rawData);
                    break;

                case EnumFmPacketMode.PastData:
                    this.parsePastDataPacket(this.rawData);
                    break;

                case EnumFmPacketMode.MainUpdate:
                    this.parseUpdatePacket(this.rawData);
                    break;

                case EnumFmPacketMode.FileDownload:
                    this.parseFileDownloadPacket(this.rawData);
                    break;

                case EnumFmPacketMode.PerfectSensorData:
                    this.parsePerfectSensorDataPacket(this.rawData);
                    break;

                case EnumFmPacketMode.CommHouseKeeping:
                    this.parseCommHouseKeepingPacket(this.rawData);
                    break;

                case EnumFmPacketMode.CommFramRead:
                    this.parseCommFramRead(this.rawData);
                    break;

                // A mode value with no case leaves every holder in its initial state.
                default:
                    break;
            }
        }

        /// <summary>
        /// Parse '3 frames mode'.
        /// </summary>
        /// <param name="rawData">byte array</param>
        private void parseNormal3FramesPacket(byte[] rawData)
        {
            // Three-frame layout: a 16-byte common header, then one of three bodies chosen by the
            // frame number. Buffers under 64 bytes are ignored; the longest body, frame 0, reads
            // up to index 60.
            if (rawData.Length < 64)
                return;

            // datPos is the running read offset, and each read advances it by the field's size, so
            // the order of the statements below is the wire layout.
            int datPos = 0;
            this.satelliteStatus.Value = new SatelliteStatus(BitConverter.ToUInt32(rawData, datPos));
            datPos += 4;
            this.pdaStatus.Value = new PdaStatus(BitConverter.ToUInt32(rawData, datPos));
            datPos += 4;

            // Bytes 8 to 15 hold the eight one-byte command-result fields in this order.
            CommandResult commandResultTempValue = new CommandResult();
            commandResultTempValue.LastCommand = rawData[datPos++];
            commandResultTempValue.LastCommandParam1 = rawData[datPos++];
            commandResultTempValue.ResultLastCommand = rawData[datPos++];
            commandResultTempValue.Answer1 = rawData[datPos++];
            commandResultTempValue.Answer2 = rawData[datPos++];
            commandResultTempValue.Answer3 = rawData[datPos++];
            commandResultTempValue.Answer4 = rawData[datPos++];
            commandResultTempValue.ErrorCode = rawData[datPos++];
            this.CommandResult.Value = commandResultTempValue;

            // FramNum comes from the status word decoded just above. Values other than 0, 1 and 2
            // leave the frame-specific holders untouched.
            switch (this.satelliteStatus.Value.FramNum)
            {
                // Frame 0: 14 ASCII time characters, the 13-byte EPS block, three 16-bit gyro
                // words, three gyro temperature bytes, four quaternion words and the ADS flag
                // byte.
                case 0:
                    string timeString = string.Empty;
                    // Each byte is cast straight to a char, so the parse below succeeds only when
                    // all 14 bytes are ASCII digits.
                    for (int i = 0; i < 14; i++) timeString += ((char)(rawData[datPos++])).ToString();

                    // Slices the string into four year digits, then two digits each for month,
                    // day, hour, minute and second, and builds a UTC DateTime. A non-digit makes
                    // int.Parse throw, and an out-of-range field makes the DateTime constructor
                    // throw.
                    this.satTime.Value = new DateTime(int.Parse(timeString.Substring(0, 4)), int.Parse(timeString.Substring(4, 2)), int.Parse(timeString.Substring(6, 2)), int.Parse(timeString.Substring(8, 2)), int.Parse(timeString.Substring(10, 2)), int.Parse(timeString.Substring(12, 2)), DateTimeKind.Utc);

                    // Reads 13 bytes and advances datPos through the ref parameter, so the gyro
                    // words start right after the EPS block.
                    this.epsDataset.Value = getEpsDatasetFromRawData(rawData, ref datPos);

                    // Only row 0, columns 1 to 3, of GyroData.Data are filled, each from an
                    // unsigned 16-bit word.
                    GyroData gyroDataTempValue = new GyroData();
                    gyroDataTempValue.Data[0, 1] = BitConverter.ToUInt16(rawData, datPos);
                    datPos += 2;
                    gyroDataTempValue.Data[0, 2] = BitConverter.ToUInt16(rawData, datPos);
                    datPos += 2;
                    gyroDataTempValue.Data[0, 3] = BitConverter.ToUInt16(rawData, datPos);
                    datPos += 2;
                    gyroDataTempValue.GyroTemperature1 = rawData[datPos++];
                    gyroDataTempValue.GyroTemperature2 = rawData[datPos++];
                    gyroDataTempValue.GyroTemperature3 = rawData[datPos++];
                    this.GyroData.Value = gyroDataTempValue;

                    for (int i = 0; i < 4; i++)
                    {
                        // Scales the signed word to roughly -1..1: 32767 gives 1.0, 16384 gives
                        // about 0.50002, and -32768 gives about -1.00003.
                        quaternion[i].Value = BitConverter.ToInt16(rawData, datPos) / 32767.0;
                        datPos += 2;
                    }

                    // Last byte of the frame 0 body, at index 60.
                    this.adsFlags.Value = rawData[datPos++];

                    break;
                // Frame 1: a 32-bit OS time, the 26-byte temperature block, battery and comm
                // temperature bytes, three signed magnetometer words and three gyro words, reading
                // up to index 59.
                case 1:
                    this.osTime.Value = BitConverter.ToUInt32(rawData, datPos);
                    datPos += 4;

                    // Consumes 13 signed words (26 bytes), each scaled by 0.0625 in the helper.
                    this.TemperatureDataset.Value = getTemperatureDatasetFromRawData(rawData, ref datPos);

                    temperatureBattery.Value = rawData[datPos++];
                    temperatureComm.Value = rawData[datPos++];

                    // Magnetometer axes are read as signed 16-bit values here, unlike the unsigned
                    // MagneticSensor words in the past-data and sensor-log layouts.
                    magnetSensorX.Value = BitConverter.ToInt16(rawData, datPos);
                    datPos += 2;
                    magnetSensorY.Value = BitConverter.ToInt16(rawData, datPos);
                    datPos += 2;
                    magnetSensorZ.Value = BitConverter.ToInt16(rawData, datPos);
                    datPos += 2;

                    gyroDataTempValue = new GyroData();
                    gyroDataTempValue.Data[0, 1] = BitConverter.ToUInt16(rawData, datPos);
                    datPos += 2;
                    gyroDataTempValue.Data[0, 2] = BitConverter.ToUInt16(rawData, datPos);
                    datPos += 2;
                    gyroDataTempValue.Data[0, 3] = BitConverter.ToUInt16(rawData, datPos);
                    datPos += 2;
                    this.GyroData.Value = gyroDataTempValue;
                    break;
                // Frame 2: OS time, 20 sun-sensor bytes, the RadFET byte, four torquer-current
                // bytes and three gyro words, reading up to index 50.
                case 2:
                    this.osTime.Value = BitConverter.ToUInt32(rawData, datPos);
                    datPos += 4;

                    // Row-major order: the inner loop walks j, so the wire order is [0,0], [0,1] …
                    // [0,3], [1,0], and so on up to [4,3].
                    for (int i = 0; i < 5; i++)
                    {
                        for (int j = 0; j < 4; j++)
                        {
                            sunSensor[i, j].Value = rawData[datPos++];
                        }
                    }

                    this.radFET.Value = rawData[datPos++];

                    currentTorquerAD_Re.Value = rawData[datPos++];
                    currentTorquerAD_X.Value = rawData[datPos++];
                    currentTorquerAD_Y.Value = rawData[datPos++];
                    currentTorquerAD_Z.Value = rawData[datPos++];

                    gyroDataTempValue = new GyroData();
                    gyroDataTempValue.Data[0, 1] = BitConverter.ToUInt16(rawData, datPos);
                    datPos += 2;
                    gyroDataTempValue.Data[0, 2] = BitConverter.ToUInt16(rawData, datPos);
                    datPos += 2;
                    gyroDataTempValue.Data[0, 3] = BitConverter.ToUInt16(rawData, datPos);
                    datPos += 2;
                    this.GyroData.Value = gyroDataTempValue;
                    break;
               default:
                   break;
            }
        }

        /// <summary>
        /// Parse '2 frames mode'.
        /// </summary>
        /// <param name="rawData"></param>
        private void parseNormal2FramesPacket(byte[] rawData)
        {

            // Two-frame layout: the same 16-byte header as the three-frame packet, then one of two
            // bodies. Buffers under 80 bytes are ignored; the longer body, frame 0, reads up to
            // index 76.
            if (rawData.Length < 80)
                return;

            int datPos = 0;
            this.satelliteStatus.Value = new SatelliteStatus(BitConverter.ToUInt32(rawData, datPos));
            datPos += 4;
            this.pdaStatus.Value = new PdaStatus(BitConverter.ToUInt32(rawData, datPos));
            datPos += 4;

            CommandResult commandResultTempValue = new CommandResult();
            commandResultTempValue.LastCommand = rawData[datPos++];
            commandResultTempValue.LastCommandParam1 = rawData[datPos++];
            commandResultTempValue.ResultLastCommand = rawData[datPos++];
            commandResultTempValue.Answer1 = rawData[datPos++];
            commandResultTempValue.Answer2 = rawData[datPos++];
            commandResultTempValue.Answer3 = rawData[datPos++];
            commandResultTempValue.Answer4 = rawData[datPos++];
            commandResultTempValue.ErrorCode = rawData[datPos++];
            this.CommandResult.Value = commandResultTempValue;

            // Same FramNum dispatch as the three-frame parser, but only frames 0 and 1 have
            // bodies.
            switch (this.satelliteStatus.Value.FramNum)
            {
                // Frame 0 here opens with the 32-bit OS time instead of the ASCII time. It carries
                // EPS, gyro with temperatures, magnetometer, sun sensors, quaternion and ADS flags
                // in one body.
                case 0:
                    this.osTime.Value = BitConverter.ToUInt32(rawData, datPos);
                    datPos += 4;

                    this.epsDataset.Value = getEpsDatasetFromRawData(rawData, ref datPos);

                    GyroData gyroDataTempValue0 = new GyroData();
                    gyroDataTempValue0.Data[0, 1] = BitConverter.ToUInt16(rawData, datPos);
                    datPos += 2;
                    gyroDataTempValue0.Data[0, 2] = BitConverter.ToUInt16(rawData, datPos);
                    datPos += 2;
                    gyroDataTempValue0.Data[0, 3] = BitConverter.ToUInt16(rawData, datPos);
                    datPos += 2;
                    gyroDataTempValue0.GyroTemperature1 = rawData[datPos++];
                    gyroDataTempValue0.GyroTemperature2 = rawData[datPos++];
                    gyroDataTempValue0.GyroTemperature3 = rawData[datPos++];
                    this.GyroData.Value = gyroDataTempValue0;

                    magnetSensorX.Value = BitConverter.ToInt16(rawData, datPos);
                    datPos += 2;
                    magnetSensorY.Value = BitConverter.ToInt16(rawData, datPos);
                    datPos += 2;
                    magnetSensorZ.Value = BitConverter.ToInt16(rawData, datPos);
                    datPos += 2;

                    for (int i = 0; i < 5; i++)
                    {
                        for (int j = 0; j < 4; j++)
                        {
                            sunSensor[i, j].Value = rawData[datPos++];
                        }
                    }

                    // Same scaling as elsewhere: each signed word divided by 32767.0.
                    for (int i = 0; i < 4; i++)
                    {
                        quaternion[i].Value = BitConverter.ToInt16(rawData, datPos) / 32767.0;
                        datPos += 2;
                    }

                    //ADS flags push
                    this.adsFlags.Value = rawData[datPos++]; 

                    break;
                // Frame 1 carries the ASCII time, temperature block, battery and comm
                // temperatures, RadFET, torquer currents and gyro words, reading up to index 68.
                case 1:
                    string timeString = string.Empty;
                    // Same 14-character ASCII timestamp and slicing as frame 0 of the three-frame
                    // packet.
                    for (int i = 0; i < 14; i++) timeString += ((char)(rawData[datPos++])).ToString();

                    this.satTime.Value = new DateTime(int.Parse(timeString.Substring(0, 4)), int.Parse(timeString.Substring(4, 2)), int.Parse(timeString.Substring(6, 2)), int.Parse(timeString.Substring(8, 2)), int.Parse(timeString.Substring(10, 2)), int.Parse(timeString.Substring(12, 2)), DateTimeKind.Utc);

                    this.TemperatureDataset.Value = getTemperatureDatasetFromRawData(rawData, ref datPos);

                    temperatureBattery.Value = rawData[datPos++];
                    temperatureComm.Value = rawData[datPos++];

                    radFET.Value = rawData[datPos++];

                    currentTorquerAD_Re.Value = rawData[datPos++];
                    currentTorquerAD_X.Value = rawData[datPos++];
                    currentTorquerAD_Y.Value = rawData[datPos++];
                    currentTorquerAD_Z.Value = rawData[datPos++];

                    GyroData gyroDataTempValue1 = new GyroData();
                    gyroDataTempValue1.Data[0, 1] = BitConverter.ToUInt16(rawData, datPos);
                    datPos += 2;
                    gyroDataTempValue1.Data[0, 2] = BitConverter.ToUInt16(rawData, datPos);
                    datPos += 2;
                    gyroDataTempValue1.Data[0, 3] = BitConverter.ToUInt16(rawData, datPos);
                    datPos += 2;
                    this.GyroData.Value = gyroDataTempValue1;

                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Parse '1 frames mode'.
        /// </summary>
        /// <param name="rawData"></param>
        private void parseNormal1FramePacket(byte[] rawData)
        {
            // Single-frame layout: the header plus every normal field in one body, with no FramNum
            // switch. Buffers under 128 bytes are ignored; the last field, the ADS flag byte, sits
            // at index 119.
            if (rawData.Length < 128)
                return;

            int datPos = 0;
            this.satelliteStatus.Value = new SatelliteStatus(BitConverter.ToUInt32(rawData, datPos));
            datPos += 4;
            this.pdaStatus.Value = new PdaStatus(BitConverter.ToUInt32(rawData, datPos));
            datPos += 4;

            CommandResult commandResultTempValue = new CommandResult();
            commandResultTempValue.LastCommand = rawData[datPos++];
            commandResultTempValue.LastCommandParam1 = rawData[datPos++];
            commandResultTempValue.ResultLastCommand = rawData[datPos++];
            commandResultTempValue.Answer1 = rawData[datPos++];
            commandResultTempValue.Answer2 = rawData[datPos++];
            commandResultTempValue.Answer3 = rawData[datPos++];
            commandResultTempValue.Answer4 = rawData[datPos++];
            commandResultTempValue.ErrorCode = rawData[datPos++];
            this.CommandResult.Value = commandResultTempValue;

            // The timestamp directly follows the command result at offset 16.
            string timeString = string.Empty;
            for (int i = 0; i < 14; i++) timeString += ((char)(rawData[datPos++])).ToString();

            this.satTime.Value = new DateTime(int.Parse(timeString.Substring(0, 4)), int.Parse(timeString.Substring(4, 2)), int.Parse(timeString.Substring(6, 2)), int.Parse(timeString.Substring(8, 2)), int.Parse(timeString.Substring(10, 2)), int.Parse(timeString.Substring(12, 2)), DateTimeKind.Utc);

            this.epsDataset.Value = getEpsDatasetFromRawData(rawData, ref datPos);

            GyroData gyroDataTempValue = new GyroData();
            gyroDataTempValue.Data[0, 1] = BitConverter.ToUInt16(rawData, datPos);
            datPos += 2;
            gyroDataTempValue.Data[0, 2] = BitConverter.ToUInt16(rawData, datPos);
            datPos += 2;
            gyroDataTempValue.Data[0, 3] = BitConverter.ToUInt16(rawData, datPos);
            datPos += 2;
            gyroDataTempValue.GyroTemperature1 = rawData[datPos++];
            gyroDataTempValue.GyroTemperature2 = rawData[datPos++];
            gyroDataTempValue.GyroTemperature3 = rawData[datPos++];
            this.GyroData.Value = gyroDataTempValue;

            magnetSensorX.Value = BitConverter.ToInt16(rawData, datPos);
            datPos += 2;
            magnetSensorY.Value = BitConverter.ToInt16(rawData, datPos);
            datPos += 2;
            magnetSensorZ.Value = BitConverter.ToInt16(rawData, datPos);
            datPos += 2;

            // Sun sensors here sit between the magnetometer and the temperature block, an order
            // that differs from the two-frame packet, so these reads must stay in this sequence.
            for (int i = 0; i < 5; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    sunSensor[i, j].Value = rawData[datPos++];
                }
            }

            // The temperature block spans offsets 78 to 103 in this layout.
            this.TemperatureDataset.Value = getTemperatureDatasetFromRawData(rawData, ref datPos);

            temperatureBattery.Value = rawData[datPos++];
            temperatureComm.Value = rawData[datPos++];

            radFET.Value = rawData[datPos++];

            currentTorquerAD_Re.Value = rawData[datPos++];
            currentTorquerAD_X.Value = rawData[datPos++];
            currentTorquerAD_Y.Value = rawData[datPos++];
            currentTorquerAD_Z.Value = rawData[datPos++];

            for (int i = 0; i < 4; i++)
            {
                quaternion[i].Value = BitConverter.ToInt16(rawData, datPos) / 32767.0;
                datPos += 2;
            }

            // ADS flags push
            this.adsFlags.Value = rawData[datPos++];
        }

        /// <summary>
        /// Parse '画像データ'.
        /// </summary>
        /// <param name="rawData"></param>
        private void parsePicturePacket(byte[] rawData)
        {
            // Picture segment: status word, two command-result bytes, a 9-byte segment header, a
            // 64-byte data area and a 16-bit checksum. Buffers under 16 bytes are ignored here,
            // and later length tests guard the data reads.
            if (rawData.Length < 16)
                return;

            // This layout has no PDA status word, so the command result starts at offset 4.
            int datPos = 0;
            this.satelliteStatus.Value = new SatelliteStatus(BitConverter.ToUInt32(rawData, datPos));
            datPos += 4;

            // Only LastCommand and ResultLastCommand are read; the other command-result fields
            // keep what a new CommandResult holds.
            CommandResult commandResultTempValue = new CommandResult();
            commandResultTempValue.LastCommand = rawData[datPos++];
            commandResultTempValue.ResultLastCommand = rawData[datPos++];

            this.CommandResult.Value = commandResultTempValue;

            PictureSegmentDataset tempData = new PictureSegmentDataset();

            tempData.PdaNumber = rawData[datPos++];
            // Casting a byte to the enum keeps any value, including ones with no named member.
            tempData.ImageFormat = (EnumImageFormat)rawData[datPos++];
            tempData.ImageID = rawData[datPos++];
            tempData.SegmentNumber = BitConverter.ToUInt16(rawData, datPos);
            datPos += 2;
            tempData.PictureSize = BitConverter.ToUInt32(rawData, datPos);
            datPos += 4;

            // Each segment carries up to 64 image bytes, and the last segment holds only what
            // remains. Example: with PictureSize 150, segments 0 and 1 get 64 bytes and segment 2
            // gets 150 - 128 = 22. Segment 3 would give -42 and is rejected below.
            int segmentSize = 0;

            if ((tempData.SegmentNumber + 1) * 64 < tempData.PictureSize)
                segmentSize = 64;
            else
                segmentSize = (int)(tempData.PictureSize - tempData.SegmentNumber * 64);


            // Rejects sizes outside 0..64, which arise when the segment number lies past the end
            // of the picture.
            if (segmentSize < 0 || segmentSize > 64)
                return;

            if (segmentSize + 16 + 1 > rawData.Length)
                return;

            // datPos is 15 here, so this test needs at least 81 bytes: the full 64-byte data area
            // plus two checksum bytes, even when the segment is shorter.
            if (datPos + 64 + 2 > rawData.Length)
                return;

            // 16-bit sum of the segment's image bytes. ushort addition wraps in the default
            // unchecked context, so 65535 + 2 gives 1.
            ushort checkSum = 0;

            // Only segmentSize bytes are copied and summed; any remaining bytes of the 64-byte
            // area count toward neither.
            for (int i = 0; i < segmentSize; i++)
            {
                tempData.PictureData[i] = rawData[datPos + i];
                checkSum += tempData.PictureData[i];
            }

            // Skips the whole 64-byte area whatever segmentSize is, so the checksum is always read
            // from indexes 79 and 80.
            datPos += 64;
            tempData.CheckSum = BitConverter.ToUInt16(rawData, datPos);
            datPos += 2;

            // A segment whose sum differs from the transmitted checksum is dropped.
            // pictureSegmentDataset keeps its prior state, while satelliteStatus and CommandResult
            // have already been set.
            if (checkSum == tempData.CheckSum)
            {
                this.pictureSegmentDataset.Value = tempData;
            }
        }

        /// <summary>
        /// Parse '過去データ'.
        /// </summary>
        /// <param name="rawData"></param>
        private void parsePastDataPacket(byte[] rawData)
        {
            // Past-data record: 16-bit segment number, a Julian date stored as a double, packed
            // gyro samples, then sensor, attitude and algorithm fields. Buffers under 92 bytes are
            // ignored.
            if (rawData.Length < 92)
                return;

            int datPos = 0;
            this.satelliteStatus.Value = new SatelliteStatus(BitConverter.ToUInt32(rawData, datPos));
            datPos += 4;
            this.pdaStatus.Value = new PdaStatus(BitConverter.ToUInt32(rawData, datPos));
            datPos += 4;

            CommandResult commandResultTempValue = new CommandResult();
            commandResultTempValue.LastCommand = rawData[datPos++];
            commandResultTempValue.LastCommandParam1 = rawData[datPos++];
            commandResultTempValue.ResultLastCommand = rawData[datPos++];
            commandResultTempValue.Answer1 = rawData[datPos++];
            this.CommandResult.Value = commandResultTempValue;

            PastDataset tempData = new PastDataset();
            tempData.SegmentNumber = BitConverter.ToUInt16(rawData, datPos);
            datPos += 2;
            // Eight bytes at offset 14 are read as an IEEE 754 double holding the Julian date,
            // which the helper turns into a UTC DateTime.
            double julianDay = BitConverter.ToDouble(rawData, datPos);
            datPos += 8;
            tempData.Time = GetDateTimeFromJulianDate(julianDay);
            // The packed gyro block takes 25 bytes (one leading byte, then eight per channel for
            // three channels), so datPos moves from 22 to 47.
            tempData.Gyro = getPerfectGyroDataFromPackedData(rawData, ref datPos);

            for (int i = 0; i < 3; i++)
            {
                tempData.GyroThermo[i] = rawData[datPos++];
            }

            for (int i = 0; i < 5; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    tempData.SunSensor[i, j] = rawData[datPos++];
                }
            }

            // Unsigned 16-bit magnetometer words, in contrast to the signed reads in the normal
            // frames.
            for (int i = 0; i < 3; i++)
            {
                tempData.MagneticSensor[i] = BitConverter.ToUInt16(rawData, datPos);
                datPos += 2;
            }

            for (int i = 0; i < 4; i++)
            {
                tempData.Quaternion[i] = BitConverter.ToInt16(rawData, datPos) / 32767.0;
                datPos += 2;
            }

            for (int i = 0; i < 3; i++)
            {
                tempData.TorquerCurrent[i] = rawData[datPos++];
            }
            tempData.RadFet = rawData[datPos++];

            // Three drift estimates, each a 4-byte single-precision float.
            for (int i = 0; i < 3; i++)
            {
                tempData.GyroDriftEstimation[i] = BitConverter.ToSingle(rawData, datPos);
                datPos += 4;
            }

            // The last three bytes are the ADS and ACS algorithm enums and the ADS flags; the enum
            // casts accept any byte value.
            tempData.AdsAlgorithm = (EnumAdsAlgorithm)rawData[datPos++];
            tempData.AcsAlgorithm = (EnumAcsAlgorithm)rawData[datPos++];
            tempData.AdsFlags = rawData[datPos++];
            this.PastData.Value = tempData;
        }

        /// <summary>
        /// Parse 'アップデートパケット'.
        /// </summary>
        /// <param name="rawData"></param>
        private void parseUpdatePacket(byte[] rawData)
        {
            // Update packet: 16-byte header, partition mode, program kind and a segment count,
            // followed by the requested segment numbers or, when the count is zero, a 16-byte MD5
            // value. Buffers under 19 bytes are ignored.
            if (rawData.Length < 19)
                return;

            int datPos = 0;
            this.satelliteStatus.Value = new SatelliteStatus(BitConverter.ToUInt32(rawData, datPos));
            datPos += 4;
            this.pdaStatus.Value = new PdaStatus(BitConverter.ToUInt32(rawData, datPos));
            datPos += 4;
            CommandResult commandResultTempValue = new CommandResult();
            commandResultTempValue.LastCommand = rawData[datPos++];
            commandResultTempValue.LastCommandParam1 = rawData[datPos++];
            commandResultTempValue.ResultLastCommand = rawData[datPos++];
            commandResultTempValue.Answer1 = rawData[datPos++];
            commandResultTempValue.Answer2 = rawData[datPos++];
            commandResultTempValue.Answer3 = rawData[datPos++];
            commandResultTempValue.Answer4 = rawData[datPos++];
            commandResultTempValue.ErrorCode = rawData[datPos++];
            this.CommandResult.Value = commandResultTempValue;

            UpdateRequestDataset tempValue = new UpdateRequestDataset();
            tempValue.FilePartitionMode = (EnumUpdateFilePartitionMode)rawData[datPos++];
            tempValue.ProgramKind = (EnumUpdateProgramKind)rawData[datPos++];
            // Number of 16-bit segment numbers that follow from offset 19.
            byte requestSegmentCount = rawData[datPos++];
            // Reads the list only when all count * 2 bytes fit after offset 19; a count of 5, for
            // example, needs at least 29 bytes. Otherwise RequestSegments keeps what a new
            // UpdateRequestDataset holds.
            if (requestSegmentCount * 2 + 19 <= rawData.Length)
            {
                ushort[] requestSegments = new ushort[requestSegmentCount];
                for (int f = 0; f < requestSegmentCount; f++)
                {
                    requestSegments[f] = BitConverter.ToUInt16(rawData, datPos);
                    datPos += 2;
                }
                tempValue.RequestSegments = requestSegments;
            }
            // With a zero count, the 16 bytes at offsets 19 to 34 are copied as MD5, provided the
            // buffer reaches 35 bytes.
            if (requestSegmentCount == 0)
            {
                if (rawData.Length >= 35)
                {
                    var md5 = new byte[16];
                    Array.Copy(rawData, 19, md5, 0, 16);
                    tempValue.MD5 = md5;
                }
            }
            // The dataset is stored even when neither the segment list nor MD5 could be read.
            this.UpdateRequestDataset.Value = tempValue;
        }

        /// <summary>
        /// Parse 'ファイルダウンロードパケット'.
        /// </summary>
        /// <param name="rawData"></param>
        private void parseFileDownloadPacket(byte[] rawData)
        {
            // File-download segment: a 12-byte status and command-result prefix, segment number,
            // file size and checksum, then exactly 64 data bytes at offsets 20 to 83, which is why
            // 84 bytes are required.
            if (rawData.Length < 84)
                return;

            int datPos = 0;
            this.satelliteStatus.Value = new SatelliteStatus(BitConverter.ToUInt32(rawData, datPos));
            datPos += 4;
            this.pdaStatus.Value = new PdaStatus(BitConverter.ToUInt32(rawData, datPos));
            datPos += 4;

            CommandResult commandResultTempValue = new CommandResult();
            commandResultTempValue.LastCommand = rawData[datPos++];
            commandResultTempValue.LastCommandParam1 = rawData[datPos++];
            commandResultTempValue.ResultLastCommand = rawData[datPos++];
            commandResultTempValue.Answer1 = rawData[datPos++];
            this.CommandResult.Value = commandResultTempValue;

            FileDownloadSegmentDataset tempValue = new FileDownloadSegmentDataset();
            tempValue.SegmentNumber = BitConverter.ToUInt16(rawData, datPos);
            datPos += 2;
            tempValue.FileSize = BitConverter.ToUInt32(rawData, datPos);
            datPos += 4;
            // Unlike the picture packet, the checksum comes before the data here.
            tempValue.CheckSum = BitConverter.ToUInt16(rawData, datPos);
            datPos += 2;

            // All 64 bytes are summed with wrapping 16-bit addition, with no shortening for a
            // file's last segment.
            ushort checkSum = 0;
            for (int i = 0; i < 64; i++)
            {
                tempValue.SegmentData[i] = rawData[datPos + i];
                checkSum += tempValue.SegmentData[i];
            }
            datPos += 64;

            // A mismatched checksum drops the segment, while the status and command-result holders
            // stay updated.
            if (checkSum == tempValue.CheckSum)
            {
                this.FileDownloadSegmentDataset.Value = tempValue;
            }
        }

        /// <summary>
        /// Parse 'Parse 高精度データパケット'
        /// </summary>
        /// <param name="rawData"></param>
        private void parsePerfectSensorDataPacket(byte[] rawData)
        {
            // High-precision sensor log: the same prefix, Julian date and packed gyro as the
            // past-data record, but with 16-bit sun-sensor values and no thermal, torquer, RadFET
            // or drift fields. Buffers under 80 bytes are ignored.
            if (rawData.Length < 80)
                return;

            int datPos = 0;
            this.satelliteStatus.Value = new SatelliteStatus(BitConverter.ToUInt32(rawData, datPos));
            datPos += 4;
            this.pdaStatus.Value = new PdaStatus(BitConverter.ToUInt32(rawData, datPos));
            datPos += 4;

            CommandResult commandResultTempValue = new CommandResult();
            commandResultTempValue.LastCommand = rawData[datPos++];
            commandResultTempValue.LastCommandParam1 = rawData[datPos++];
            commandResultTempValue.ResultLastCommand = rawData[datPos++];
            commandResultTempValue.Answer1 = rawData[datPos++];
            this.CommandResult.Value = commandResultTempValue;

            PerfectSensorLogDataset tempDataset = new PerfectSensorLogDataset();
            tempDataset.SegmentNumber = BitConverter.ToUInt16(rawData, datPos);
            datPos += 2;
            double julianDay = BitConverter.ToDouble(rawData, datPos);
            datPos += 8;
            tempDataset.JulianDay = julianDay;
            tempDataset.Time = GetDateTimeFromJulianDate(julianDay);
            // Shares the packed-gyro decoder with the past-data packet, moving datPos from 22 to
            // 47.
            tempDataset.Gyro = getPerfectGyroDataFromPackedData(rawData, ref datPos);

            for (int i = 0; i < 5; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    // Each sun-sensor value is an unsigned 16-bit word here, 40 bytes for the
                    // grid, against one byte per value in the other layouts.
                    tempDataset.SunSensor[i, j] = BitConverter.ToUInt16(rawData, datPos);
                    datPos += 2;
                }
            }
            for (int i = 0; i < 3; i++)
            {
                tempDataset.MagneticSensor[i] = BitConverter.ToUInt16(rawData, datPos);
                datPos += 2;
            }
            for (int i = 0; i < 4; i++)
            {
                tempDataset.Quaternion[i] = BitConverter.ToInt16(rawData, datPos) / 32767.0;
                datPos += 2;
            }
            tempDataset.AdsAlgorithm = (EnumAdsAlgorithm)rawData[datPos++];
            tempDataset.AcsAlgorithm = (EnumAcsAlgorithm)rawData[datPos++];
            tempDataset.AdsFlags = rawData[datPos++];

            this.PerfectSensorLogDataset.Value = tempDataset;
        }

        /// <summary>
        /// Parse 'Parse 通信レジスタ'
        /// </summary>
        /// <param name="rawData"></param>
        private void parseCommFramRead(byte[] rawData)
        {
            // The whole buffer, status word included, goes to the CommFramDataset constructor;
            // satelliteStatus and the other holders are not set in this mode.
            this.CommFramDataset.Value = new CommFramDataset(rawData);
        }

        private void parseCommHouseKeepingPacket(byte[] rawData)
        {
            // As with the FRAM read, the full buffer goes to the CommHouseKeepingDataset
            // constructor and no other holder is set.
            this.CommHouseKeepingDataset.Value = new CommHouseKeepingDataset(rawData);
        }

        /// <summary>
        /// Convert Cute17 Telemetry row to EPS Dataset
        /// </summary>
        /// <param name="rawData">Raw data byte sequence</param>
        /// <param name="dataPosition">探索スタート位置</param>
        /// <returns>EPSデータセット</returns>
        private static EpsDataset getEpsDatasetFromRawData(byte[] rawData, ref int dataPosition)
        {
            // Reads 13 consecutive one-byte A/D values in fixed order and leaves dataPosition just
            // past them, so the caller continues from there.
            EpsDataset returnValue = new EpsDataset();

            returnValue.Voltage70BusQuarterAD = rawData[dataPosition++];
            returnValue.Voltage60BusHalfAD = rawData[dataPosition++];
            returnValue.Voltage50BusHalfAD = rawData[dataPosition++];
            returnValue.VoltageMainBusHalfAD = rawData[dataPosition++];
            returnValue.Voltage33BusHalfAD = rawData[dataPosition++];
            returnValue.VoltageBatteryHalfAD = rawData[dataPosition++];
            returnValue.CurrentBatteryAD = rawData[dataPosition++];
            returnValue.CurrentCellAD_A = rawData[dataPosition++];
            returnValue.CurrentCellAD_B = rawData[dataPosition++];
            returnValue.CurrentCellAD_C = rawData[dataPosition++];
            returnValue.CurrentCellAD_D = rawData[dataPosition++];
            returnValue.CurrentCellAD_E = rawData[dataPosition++];
            returnValue.CurrentCellAD_F = rawData[dataPosition++];

            return returnValue;
        }

        private static TemperatureDataset getTemperatureDatasetFromRawData(byte[] rawData, ref int dataPosition)
        {
            double[] temperatures = new double[13];
            for (int i = 0; i < 13; i++)
            {
                // Each temperature is a signed 16-bit count times 0.0625; for example, 400 gives
                // 25.0 and -16 gives -1.0.
                temperatures[i] = BitConverter.ToInt16(rawData, dataPosition) * 0.0625;
                dataPosition += 2;
            }

            // Array indexes map onto properties in wire order: index 0 is the first word read and
            // index 12 the last.
            TemperatureDataset returnValue = new TemperatureDataset();
            returnValue.CommRx = temperatures[0];
            returnValue.CommTx = temperatures[1];
            returnValue.AntennaSide = temperatures[2];
            returnValue.BottomSide = temperatures[3];
            returnValue.AsmSide = temperatures[4];
            returnValue.ApdSide = temperatures[5];
            returnValue.CommBoxSide = temperatures[6];
            returnValue.Pda1 = temperatures[7];
            returnValue.Pda0 = temperatures[8];
            returnValue.Battery0 = temperatures[9];
            returnValue.Battery1 = temperatures[10];
            returnValue.CommBox = temperatures[11];
            returnValue.Daq = temperatures[12];

            return returnValue;
        }

        /// <summary>
        /// 高精度データ　集合パケットから
        /// 並び替え完了したジャイロデータを 
        /// </summary>
        /// <param name="rawData">パケットのフルセットからなるバイト配列</param>
        /// <param name="dataPosition">探索スタート位置</param>
        private static UInt16[,] getPerfectGyroDataFromPackedData(byte[] rawData, ref int dataPosition)
        {
            // 6Bit単位で切り出さなければいけないので、 8で余り出しができる変数を初期化しておく
            int gyroRemainder = 0;

            //高精度データのジャイロデータを格納する配列
            UInt16[,] gyroUnpacked = new UInt16[10, 4];

            //0ch代入演算
            byte temp_byte = rawData[dataPosition++];//Gyro[0,0]用
            // Unpacks ten samples for each of three gyro channels. Column 3 of row i receives the
            // first packed byte plus i, wrapping past 255 (250 yields 250…255, then 0…3). For each
            // channel the first sample has 10 bits and the next nine are 6-bit signed deltas, so a
            // channel takes 10 + 9 * 6 = 64 bits, exactly eight bytes. The whole block is
            // therefore 1 + 3 * 8 = 25 bytes.
            for (int i = 0; i < 10; i++)
            {
                //ジャイロ回転数　本体の参照インデックス[10,0]に送られていた温度情報を代入
                gyroUnpacked[i, 3] = temp_byte++;
            }
            // gyroRemainder counts the bits of rawData[dataPosition] already used. It is back at 0
            // after each channel, because 64 bits make whole bytes.
            UInt16 tempgyroData = 0;//ジャイロの値の中継点
            for (int i = 0; i < 3; i++)
            {
                //ジャイロの最初の値　本体の参照インデックス[0,0],[0,1],[0,2]を代入
                tempgyroData = rawData[dataPosition++];
                // The first sample's low 8 bits are a whole byte, and its top two bits are the low
                // two bits of the next byte; bytes 0x34 then 0x02 give 0x234.
                tempgyroData |= (UInt16)((rawData[dataPosition] << 8) & 0x0300);
                gyroRemainder += 2;
                // この時点で8Bit消費
                if (gyroRemainder >= 8)
                {
                    gyroRemainder %= 8;
                    dataPosition++;
                }

                gyroUnpacked[0, i] = tempgyroData;

                // Each delta takes six bits starting at bit gyroRemainder of the current byte,
                // borrowing its high bits from the next byte when fewer than six remain.
                for (int j = 1; j < 10; j++)
                {
                    // 現在の余りによって、使えるbit数を搾取
                    int remainBit = 8 - gyroRemainder;
                    // 6Bit超えていたら、最大6
                    if (remainBit > 6)
                    {
                        // A remainder of 0 leaves eight free bits, more than a delta needs, so
                        // exactly six are taken from bit 0.
                        remainBit = 6;
                        gyroRemainder = 0;
                    }
                    // For a channel starting at byte b: delta 1 is bits 2-7 of b+1; delta 2 is
                    // bits 0-5 of b+2; delta 3 is bits 6-7 of b+2 plus bits 0-3 of b+3; delta 4 is
                    // bits 4-7 of b+3 plus bits 0-1 of b+4; delta 5 is bits 2-7 of b+4. Deltas 6
                    // to 9 repeat this over b+5 to b+7.
                    short tempData = (short)(rawData[dataPosition] >> gyroRemainder);
                    // For a delta inside one byte, this is the running count of used bits; the
                    // straddling case below overwrites it.
                    gyroRemainder += remainBit;
                    // 搾取+余り分（６で満たない場合）
                    if (remainBit < 6)
                    {
                        // The delta crosses a byte boundary, so advance and place the next byte's
                        // bits above the remainBit bits already taken.
                        dataPosition++;
                        tempData |= (short)(rawData[dataPosition] << remainBit);
                        // The new remainder is the number of bits of the new byte that this delta
                        // used.
                        gyroRemainder = 6 - remainBit;
                    }

                    // 32だったら　32桁目は符号とし、　符号拡張する　31だったら符号拡張する必要はなし
                    if ((tempData & 32) == 32)
                        tempData = (short)((UInt16)tempData | 0xffc0);
                    else
                        tempData = (short)((UInt16)tempData & 0x3f);
                    // tempData arrives sign-extended from bit 5, so raw 6-bit values 32 to 63
                    // stand for -32 to -1 (62 gives -2). Adding it to the previous sample and
                    // masking to 10 bits wraps around: 1 + (-2) gives 1023, and 1020 + 5 gives 1.
                    gyroUnpacked[j, i] = (UInt16)((gyroUnpacked[j - 1, i] + tempData) & 0x3ff);
                    if (gyroUnpacked[j, i] > 0x3ff)
                        gyroUnpacked[j, i] -= 0x400;
                    //この時点で6Bit消費

                    //この時点で8以上ＲＥＳあったら、8や16を引いて、８以下に調整する。
                    if (gyroRemainder >= 8)
                    {
                        // Once eight or more bits of the current byte are used, move to the next
                        // byte and keep only the carried-over count.
                        dataPosition++;
                        gyroRemainder %= 8;
                    }
                }
            }

            return gyroUnpacked;
        }

        /// <summary>
        /// Julian dayを時間に変換
        /// </summary>
        /// <param name="julianDate"></param>
        private static DateTime GetDateTimeFromJulianDate(double julianDate)
        {
            // Julian days begin at noon, so the fraction is shifted half a day to count from
            // midnight. A fraction of 0.25 becomes 0.75 (18:00) on the same day number, and 0.75
            // becomes 0.25 (06:00) on the next one.
            int j = (int)Math.Floor(julianDate);
            double frac = julianDate - j;
            if (frac >= 0.5)
            {
                j++;
                frac -= 0.5;
            }
            else
            {
                frac += 0.5;
            }

            // From day number 2299161 upward, a whole-day correction taken from the two integer
            // divisions is added; below it, the day number is used as is.
            if (j >= 2299161)
            {
                j = j + 1 + (j - 1867216) / 36524 - (j - 1867216) / 146096;
            }
            // The steps below split the shifted day count into year, month and day using
            // truncating conversions and integer division.
            int j2 = j + 1524;

            int year = (int)((j2 - 122.1) / 365.25);
            int j3 = 365 * year + year / 4;
            int ty = (int)((j2 - j3) / 30.6001);

            // day is what remains after removing whole years (j3) and whole months (30.6 * ty,
            // truncated).
            int month, day = j2 - j3 - (int)(30.6 * ty);
            year -= 4716;
            month = ty - 1;
            // A month above 12 rolls into the next year: ty 14 gives month 1 and ty 15 gives month
            // 2, each with the year raised by one.
            if (month > 12)
            {
                month -= 12;
                year++;
            }

            // Time of day is worked out in whole milliseconds, truncating instead of rounding.
            // frac 0.75 gives 64800 s and mt = 64,800,000, hence hour 18, minute 0, second 0 and
            // millisecond 0.
            double middleTime = frac * 24 * 3600;
            int mt = (int)(middleTime * 1000);
            int hour = mt / 1000 / 3600;
            int min = mt / 1000 % 3600 / 60;
            int sec = mt / 1000 % 60;
            int msec = mt % 1000;

            // The result is marked UTC, and the DateTime constructor throws if any computed part
            // falls outside its valid range.
            return new DateTime(year, month, day, hour, min, sec, msec, DateTimeKind.Utc);
        }
    }
}
