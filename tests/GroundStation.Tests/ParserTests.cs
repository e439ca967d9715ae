/*
 * Checks how Cute17Packet decodes raw telemetry. Each test builds a zero-filled packet with
 * Packets.Make, writes values at fixed byte offsets with Put, parses it and compares the decoded
 * fields. The packet kind and frame number in the status word decide which fields a packet
 * carries, and fields that the frame does not carry must report Available as false. The Comm
 * house-keeping and FRAM packets are built by hand from byte 0 on, and malformed ones are expected
 * to throw a plain Exception.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Cute17_2_FM_Parser;
using Xunit;

namespace GroundStation.Tests
{
    public class ParserTests
    {
        static byte[] Ascii(string s) { return Encoding.ASCII.GetBytes(s); }
        /// <summary>
        /// Writes a 16-bit value with BitConverter, in the same byte order as the other multi-byte
        /// fields these tests write.
        /// </summary>
        static byte[] I16(short v) { return BitConverter.GetBytes(v); }

        [Fact]
        public void Normal3FramesFram0YieldsTimeEpsAndQuaternion()
        {
            // The satellite time goes in as 14 ASCII digits at offset 16 and is expected back as a
            // UTC DateTime.
            byte[] p = Packets.Make(EnumFmPacketMode.Normal3Frames, 0, 64).Put(16, Ascii("20261218094530"));
            // Thirteen EPS raw bytes at 30 to 42, valued 10, 20 up to 130, so the first and last
            // fields can be told apart.
            for (int i = 0; i < 13; i++) p[30 + i] = (byte)(10 * (i + 1));
            // Quaternion elements are 16-bit values two bytes apart from offset 52, scaled by
            // 1/32767. Here 16384 gives about 0.50002 for element 0, and -32767 at 58 gives -1.0
            // for element 3. ADS flags follow at 60.
            p.Put(52, I16(16384)).Put(58, I16(-32767)).Put(60, 0x5A);

            Cute17Packet packet = new Cute17Packet(p);

            Assert.Equal(new DateTime(2026, 12, 18, 9, 45, 30, DateTimeKind.Utc), packet.satTime.Value);
            Assert.Equal(10, packet.EpsDataset.Value.Voltage70BusQuarterAD);
            Assert.Equal(130, packet.EpsDataset.Value.CurrentCellAD_F);
            // Bus voltage is raw / 255 * 3.0817 * 4; for raw 10 that is about 0.48340.
            Assert.Equal(10 / 255.0 * 3.0817 * 4, packet.EpsDataset.Value._70BusVoltage, 6);
            Assert.Equal(16384 / 32767.0, packet.quaternion[0].Value, 6);
            Assert.Equal(-1.0, packet.quaternion[3].Value, 6);
            Assert.Equal(0x5A, packet.adsFlags.Value);
            // osTime is not part of frame 0, so it stays unavailable.
            Assert.False(packet.osTime.Available);
        }

        [Fact]
        public void Normal3FramesFram1YieldsOsTimeTemperaturesAndMagnet()
        {
            // Temperatures are 16-bit values divided by 16: 400 at 20 gives 25.0 for CommRx, and
            // -32 at 44 gives -2.0 for Daq. Of 21 and 22, the byte at 47 is temperatureComm.
            // Magnet X is at 48, Z is at 52, and the 900 at 58 is expected in GyroData at [0,3].
            byte[] p = Packets.Make(EnumFmPacketMode.Normal3Frames, 1, 64)
                .Put(16, BitConverter.GetBytes(123456u)).Put(20, I16(400)).Put(44, I16(-32))
                .Put(46, 21, 22).Put(48, I16(-5)).Put(52, I16(7)).Put(58, BitConverter.GetBytes((ushort)900));

            Cute17Packet packet = new Cute17Packet(p);

            Assert.Equal(123456u, packet.osTime.Value);
            Assert.Equal(25.0, packet.TemperatureDataset.Value.CommRx);
            Assert.Equal(-2.0, packet.TemperatureDataset.Value.Daq);
            Assert.Equal(22, packet.temperatureComm.Value);
            Assert.Equal(-5, packet.magnetSensorX.Value);
            Assert.Equal(7, packet.magnetSensorZ.Value);
            Assert.Equal(900, packet.GyroData.Value.Data[0, 3]);
            Assert.False(packet.satTime.Available);
        }

        [Fact]
        public void Normal3FramesFram2YieldsSunSensorsRadFetAndTorquer()
        {
            // Sun sensor entries run from [0,0] at 20 to [4,3] at 39. radFET is at 40, and the
            // four torquer currents start at 41, with Re first and Z last.
            byte[] p = Packets.Make(EnumFmPacketMode.Normal3Frames, 2, 64).Put(20, 1).Put(39, 20).Put(40, 77).Put(41, 1, 2, 3, 4);

            Cute17Packet packet = new Cute17Packet(p);

            Assert.Equal(1, packet.sunSensor[0, 0].Value);
            Assert.Equal(20, packet.sunSensor[4, 3].Value);
            Assert.Equal(77, packet.radFET.Value);
            Assert.Equal(1, packet.currentTorquerAD_Re.Value);
            Assert.Equal(4, packet.currentTorquerAD_Z.Value);
            // EPS data is not carried by frame 2, so it is unavailable here.
            Assert.False(packet.EpsDataset.Available);
        }

        [Fact]
        public void Normal2FramesFram0YieldsEpsMagnetSunAndQuaternion()
        {
            // In the two-frame layout, frame 0 holds osTime at 16, EPS from 20, magnet X at 42,
            // sun sensor [4,3] at 67, quaternion element 3 at 74, where 32767 gives exactly 1.0,
            // and ADS flags at 76.
            byte[] p = Packets.Make(EnumFmPacketMode.Normal2Frames, 0, 80)
                .Put(16, BitConverter.GetBytes(99u)).Put(20, 200).Put(42, I16(-300)).Put(67, 9).Put(74, I16(32767)).Put(76, 3);

            Cute17Packet packet = new Cute17Packet(p);

            Assert.Equal(99u, packet.osTime.Value);
            Assert.Equal(200, packet.EpsDataset.Value.Voltage70BusQuarterAD);
            Assert.Equal(-300, packet.magnetSensorX.Value);
            Assert.Equal(9, packet.sunSensor[4, 3].Value);
            Assert.Equal(1.0, packet.quaternion[3].Value, 6);
            Assert.Equal(3, packet.adsFlags.Value);
        }

        [Fact]
        public void Normal2FramesFram1YieldsTimeTemperaturesAndTorquer()
        {
            // Frame 1 holds the satellite time at 16, Daq at 54 (160 / 16 = 10.0), radFET at 58
            // and torquer Z at 62.
            byte[] p = Packets.Make(EnumFmPacketMode.Normal2Frames, 1, 80)
                .Put(16, Ascii("20270102030405")).Put(54, I16(160)).Put(58, 66).Put(62, 8);

            Cute17Packet packet = new Cute17Packet(p);

            Assert.Equal(new DateTime(2027, 1, 2, 3, 4, 5, DateTimeKind.Utc), packet.satTime.Value);
            Assert.Equal(10.0, packet.TemperatureDataset.Value.Daq);
            Assert.Equal(66, packet.radFET.Value);
            Assert.Equal(8, packet.currentTorquerAD_Z.Value);
            Assert.False(packet.osTime.Available);
        }

        [Fact]
        public void Normal1FrameYieldsEveryGroup()
        {
            // The one-frame layout fits every group into 128 bytes at its own offsets, for example
            // CommRx at 78 (-16 / 16 = -1.0) and quaternion element 3 at 117.
            byte[] p = Packets.Make(EnumFmPacketMode.Normal1Frame, 0, 128)
                .Put(16, Ascii("20261231235959")).Put(30, 50).Put(52, I16(12)).Put(77, 4)
                .Put(78, I16(-16)).Put(106, 55).Put(117, I16(-16384)).Put(119, 1);

            Cute17Packet packet = new Cute17Packet(p);

            Assert.Equal(new DateTime(2026, 12, 31, 23, 59, 59, DateTimeKind.Utc), packet.satTime.Value);
            Assert.Equal(50, packet.EpsDataset.Value.Voltage70BusQuarterAD);
            Assert.Equal(12, packet.magnetSensorX.Value);
            Assert.Equal(4, packet.sunSensor[4, 3].Value);
            Assert.Equal(-1.0, packet.TemperatureDataset.Value.CommRx);
            Assert.Equal(55, packet.radFET.Value);
            // -16384 / 32767 is about -0.500015, hence the 4-decimal tolerance.
            Assert.Equal(-0.5, packet.quaternion[3].Value, 4);
            Assert.Equal(1, packet.adsFlags.Value);
        }

        [Fact]
        public void PacketShorterThanItsKindYieldsNothing()
        {
            // 63 bytes is one short of the 64-byte Normal3Frames packets above; the parser is
            // expected to yield no fields, not even the status, and not to throw.
            Cute17Packet packet = new Cute17Packet(Packets.Make(EnumFmPacketMode.Normal3Frames, 0, 63));

            Assert.False(packet.SatelliteStatus.Available);
            Assert.False(packet.satTime.Available);
        }

        [Fact]
        public void PictureSegmentIsKeptOnlyWithAGoodChecksum()
        {
            // The checksum is the 16-bit sum of the data bytes, here 1 + 2 + 3 + 250 = 256; the
            // bad packet stores 257.
            byte[] data = { 1, 2, 3, 250 };

            Cute17Packet good = new Cute17Packet(Packets.Picture(4, 2, 132, data, true));
            Cute17Packet bad = new Cute17Packet(Packets.Picture(4, 2, 132, data, false));

            PictureSegmentDataset segment = good.PictureSegmentDataset.Value;
            Assert.Equal(4, segment.ImageID);
            Assert.Equal(2, segment.SegmentNumber);
            Assert.Equal(132u, segment.PictureSize);
            Assert.Equal(EnumImageFormat.Jpeg, segment.ImageFormat);
            Assert.Equal(250, segment.PictureData[3]);
            // A failed checksum drops only the picture segment; the status word is still decoded.
            Assert.True(bad.SatelliteStatus.Available);
            Assert.False(bad.PictureSegmentDataset.Available);
        }

        [Fact]
        public void PastDataYieldsTimeUnpackedGyroAndTrailingFields()
        {
            // Segment number at 12, Julian day as a double at 14, the 25-byte packed gyro block at
            // 22, gyro temperature at 47, magnet at 70, radFET at 87, and float drift estimates
            // with element 2 at 96. The bytes 1, 7 and 0x42 at 100 to 102 are expected as the ADS
            // algorithm ReQuest, the ACS algorithm NoControl and the ADS flags.
            byte[] p = Packets.Make(EnumFmPacketMode.PastData, 0, 103)
                .Put(12, BitConverter.GetBytes((ushort)17)).Put(14, BitConverter.GetBytes(2451545.25)).Put(22, Packets.PackedGyro)
                .Put(47, 30).Put(70, BitConverter.GetBytes((ushort)1234)).Put(87, 88)
                .Put(96, BitConverter.GetBytes(1.5f)).Put(100, 1, 7, 0x42);

            PastDataset d = new Cute17Packet(p).PastData.Value;

            Assert.Equal(17, d.SegmentNumber);
            // Julian days begin at noon, so the .25 fraction lands six hours later at 18:00;
            // comparing formatted text leaves the DateTime kind out of the check.
            Assert.Equal("2000-01-01 18:00:00", d.Time.ToString("yyyy-MM-dd HH:mm:ss"));
            Assert.Equal(new ushort[] { 500, 501, 500, 531, 499, 499, 504, 499, 501, 499 }, Column(d.Gyro, 0));
            Assert.Equal(30, d.GyroThermo[0]);
            Assert.Equal(1234, d.MagneticSensor[0]);
            Assert.Equal(88, d.RadFet);
            Assert.Equal(1.5f, d.GyroDriftEstimation[2]);
            Assert.Equal(EnumAdsAlgorithm.ReQuest, d.AdsAlgorithm);
            Assert.Equal(EnumAcsAlgorithm.NoControl, d.AcsAlgorithm);
            Assert.Equal(0x42, d.AdsFlags);
        }

        [Fact]
        public void PerfectSensorDataUnpacksGyroSamplesWithWrapAndCounter()
        {
            byte[] p = Packets.Make(EnumFmPacketMode.PerfectSensorData, 0, 104)
                .Put(14, BitConverter.GetBytes(2451545.0)).Put(22, Packets.PackedGyro)
                .Put(47, BitConverter.GetBytes((ushort)4000)).Put(93, I16(32767)).Put(101, 0, 1, 9);

            PerfectSensorLogDataset d = new Cute17Packet(p).PerfectSensorLogDataset.Value;

            Assert.Equal(2451545.0, d.JulianDay);
            // A whole Julian day number falls at noon, and Time is expected to be UTC.
            Assert.Equal(new DateTime(2000, 1, 1, 12, 0, 0, DateTimeKind.Utc), d.Time);
            Assert.Equal(new ushort[] { 500, 501, 500, 531, 499, 499, 504, 499, 501, 499 }, Column(d.Gyro, 0));
            // Axis 1 wraps from 1023 to 0 and axis 2 from 0 to 1023 (checked at sample 9), so the
            // deltas are applied with a 10-bit wrap.
            Assert.Equal(new ushort[] { 1023, 0, 0, 0, 0, 0, 0, 0, 0, 0 }, Column(d.Gyro, 1));
            Assert.Equal(1023, d.Gyro[9, 2]);
            // Column 3 holds a per-sample counter that starts from the block's counter byte 5 and
            // rises by one each sample, from 5 at sample 0 to 14 at sample 9.
            Assert.Equal(5, d.Gyro[0, 3]);
            Assert.Equal(14, d.Gyro[9, 3]);
            // The sun sensor is at 47 and quaternion element 0 is at 93. Of the bytes at 101 to
            // 103, the second (1) is expected as the Quaternion ACS algorithm and the third (9) as
            // the ADS flags.
            Assert.Equal(4000, d.SunSensor[0, 0]);
            Assert.Equal(1.0, d.Quaternion[0], 6);
            Assert.Equal(EnumAcsAlgorithm.Quaternion, d.AcsAlgorithm);
            Assert.Equal(9, d.AdsFlags);
        }

        [Fact]
        public void UpdateRequestListsSegmentsOrCarriesTheMd5()
        {
            // Segment-list form: three bytes at 16, then 16-bit segment numbers from 19 to the
            // end, here 3 and 300 in 23 bytes.
            byte[] list = Packets.Make(EnumFmPacketMode.MainUpdate, 0, 23).Put(16, 1, 4, 2)
                .Put(19, BitConverter.GetBytes((ushort)3)).Put(21, BitConverter.GetBytes((ushort)300));
            // MD5 form: 16 digest bytes at 19 that end exactly at byte 35, with no segment list.
            byte[] md5 = Packets.Make(EnumFmPacketMode.MainUpdate, 0, 35);
            for (int i = 0; i < 16; i++) md5[19 + i] = (byte)(i + 1);

            UpdateRequestDataset requested = new Cute17Packet(list).UpdateRequestDataset.Value;
            UpdateRequestDataset done = new Cute17Packet(md5).UpdateRequestDataset.Value;

            Assert.Equal(new ushort[] { 3, 300 }, requested.RequestSegments);
            Assert.Equal(EnumUpdateFilePartitionMode._32, requested.FilePartitionMode);
            Assert.Equal(EnumUpdateProgramKind.Other, requested.ProgramKind);
            Assert.False(requested.MD5Exist);
            Assert.Empty(done.RequestSegments);
            Assert.True(done.MD5Exist);
            // The last digest byte is 16, so the MD5 is copied in order from offset 19.
            Assert.Equal(16, done.MD5[15]);
        }

        [Fact]
        public void FileDownloadSegmentIsKeptWithAGoodChecksum()
        {
            // Segment number at 12, file size as a 32-bit value at 14, a 16-bit value at 18, and
            // segment data from 20.
            byte[] p = Packets.Make(EnumFmPacketMode.FileDownload, 0, 84)
                .Put(12, BitConverter.GetBytes((ushort)5)).Put(14, BitConverter.GetBytes(1000u))
                .Put(18, BitConverter.GetBytes((ushort)300)).Put(20, 100, 200);

            FileDownloadSegmentDataset f = new Cute17Packet(p).FileDownloadSegmentDataset.Value;

            Assert.Equal(5, f.SegmentNumber);
            Assert.Equal(1000u, f.FileSize);
            Assert.Equal(200, f.SegmentData[1]);
        }

        [Fact]
        public void CommHouseKeepingReadsBigEndianFieldsAndNeeds23Bytes()
        {
            // Fields are big-endian: bytes 1 to 4 give Time 0x00010002, bytes 7 and 8 give
            // RxResetCount 0x0102, and bytes 21 and 22 give MemoryWriteAddress 0x7FFF. The status
            // flags come from 0x21 and 0x48.
            byte[] p = new byte[23].Put(0, 0xB0, 0x00, 0x01, 0x00, 0x02, 0x21, 0x48, 0x01, 0x02).Put(21, 0x7F, 0xFF);

            CommHouseKeepingDataset hk = new Cute17Packet(p).CommHouseKeepingDataset.Value;

            Assert.Equal(0x00010002u, hk.Time);
            Assert.True(hk.FETStatus.DJC5);
            Assert.True(hk.FETStatus.APDMain);
            Assert.False(hk.FETStatus.CW);
            Assert.True(hk.CommStatus.AntennaDeployment);
            Assert.True(hk.CommStatus.USBActivate);
            Assert.Equal(0x0102, hk.RxResetCount);
            Assert.Equal(0x7FFF, hk.MemoryWriteAddress);
            // 22 bytes are one too few. xUnit's Throws matches the exact type, so the parser must
            // throw Exception itself, not a subclass.
            Assert.Throws<Exception>(() => new Cute17Packet(new byte[22].Put(0, 0xB0)));
        }

        [Fact]
        public void CommFramReadTakesAddressSizeAndDataOrRefusesShortData()
        {
            // FRAM read: 0xC0, a big-endian address, one size byte, then data. Only the 2 bytes
            // the size names are kept, and the trailing 0xCC is dropped.
            CommFramDataset fram = new Cute17Packet(new byte[] { 0xC0, 0x12, 0x34, 2, 0xAA, 0xBB, 0xCC }).CommFramDataset.Value;

            Assert.Equal(0x1234, fram.Address);
            Assert.Equal(new byte[] { 0xAA, 0xBB }, fram.data);
            // A size of 3 with one data byte fails with this exact message, and a packet that ends
            // before the size byte throws too.
            Exception e = Assert.Throws<Exception>(() => new Cute17Packet(new byte[] { 0xC0, 0x00, 0x10, 3, 1 }));
            Assert.Equal("データ長がサイズ指定より短いです", e.Message);
            Assert.Throws<Exception>(() => new Cute17Packet(new byte[] { 0xC0, 0x00, 0x10 }));
        }

        [Fact]
        public void SearchIndexFindsAMatchRightAfterAPartialOne()
        {
            // The first 1 starts a match that fails at index 1, so the search must retry from
            // index 1 instead of jumping past the bytes it has already compared.
            List<byte> source = new List<byte> { 1, 1, 2, 3 };

            Assert.Equal(1, Cute17Packet.SearchIndex(source, new List<byte> { 1, 2 }, 0));
            Assert.Equal(-1, Cute17Packet.SearchIndex(source, new List<byte> { 2, 1 }, 0));
        }

        /// <summary>
        /// Copies one axis of the 10-sample gyro array into a plain array; columns 0 to 2 are the
        /// axes.
        /// </summary>
        static ushort[] Column(ushort[,] a, int axis)
        {
            ushort[] c = new ushort[10];
            for (int i = 0; i < 10; i++) c[i] = a[i, axis];
            return c;
        }
    }
}
