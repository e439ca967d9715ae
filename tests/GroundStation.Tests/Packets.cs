using System;
using Cute17_2_FM_Parser;

namespace GroundStation.Tests
{
    /// <summary>
    /// Builds raw telemetry packets: the status word carries the packet kind in bits 4-7 and the
    /// frame number in bits 30-31.
    /// </summary>
    static class Packets
    {
        public static byte[] Make(EnumFmPacketMode mode, int framNum, int length)
        {
            byte[] p = new byte[length];
            BitConverter.GetBytes((uint)mode << 4 | (uint)framNum << 30).CopyTo(p, 0);
            return p;
        }

        public static byte[] Put(this byte[] p, int offset, params byte[] bytes)
        {
            bytes.CopyTo(p, offset);
            return p;
        }

        public static byte[] Picture(byte imageId, ushort segment, uint size, byte[] data, bool goodChecksum)
        {
            byte[] p = Make(EnumFmPacketMode.Picture, 0, 81);
            p[7] = (byte)EnumImageFormat.Jpeg;
            p[8] = imageId;
            BitConverter.GetBytes(segment).CopyTo(p, 9);
            BitConverter.GetBytes(size).CopyTo(p, 11);
            data.CopyTo(p, 15);
            ushort sum = 0;
            foreach (byte b in data) sum += b;
            BitConverter.GetBytes((ushort)(goodChecksum ? sum : sum + 1)).CopyTo(p, 79);
            return p;
        }

        /// <summary>
        /// Packed gyro block: a counter byte, then per axis a 10-bit first sample and nine 6-bit
        /// signed deltas, LSB first. Axis 0: 500,501,500,531,499,499,504,499,501,499; axis 1: 1023
        /// then 0 (wraps); axis 2: 0 then 1023 (wraps).
        /// </summary>
        public static readonly byte[] PackedGyro = {
            0x05,
            0xF4, 0x05, 0xFF, 0x07, 0x02, 0xC5, 0x2E, 0xF8,
            0xFF, 0x07, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
            0x00, 0xFC, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
    }
}
