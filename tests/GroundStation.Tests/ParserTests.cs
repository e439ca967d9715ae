using System;
using System.Text;
using Cute17_2_FM_Parser;
using Xunit;

namespace GroundStation.Tests
{
    public class ParserTests
    {
        [Fact]
        public void Normal3FramesFram0YieldsTimeEpsAndQuaternion()
        {
            byte[] p = new byte[64];
            Encoding.ASCII.GetBytes("20261218094530").CopyTo(p, 16);
            for (int i = 0; i < 13; i++) p[30 + i] = (byte)(10 * (i + 1));
            BitConverter.GetBytes((short)16384).CopyTo(p, 52);
            BitConverter.GetBytes((short)-32767).CopyTo(p, 58);

            Cute17Packet packet = new Cute17Packet(p);

            Assert.Equal(new DateTime(2026, 12, 18, 9, 45, 30, DateTimeKind.Utc), packet.satTime.Value);
            Assert.Equal(10, packet.EpsDataset.Value.Voltage70BusQuarterAD);
            Assert.Equal(130, packet.EpsDataset.Value.CurrentCellAD_F);
            Assert.Equal(10 / 255.0 * 3.0817 * 4, packet.EpsDataset.Value._70BusVoltage, 6);
            Assert.Equal(16384 / 32767.0, packet.quaternion[0].Value, 6);
            Assert.Equal(-1.0, packet.quaternion[3].Value, 6);
            Assert.False(packet.osTime.Available);
        }
    }
}
