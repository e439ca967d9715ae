/*
 * Tests the TNC clients against a TncPeer that plays the TNC on a loopback socket. Each client
 * connects to the peer's port, and the test reads what the client sent and writes back handshake
 * text or raw frames. Received packets come through the ReceivedPacket event, whose handlers only
 * add them to a BlockingCollection. Next then waits up to 10 s for each packet, whichever thread
 * raised the event.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using DALDAREL.BrisaVia.GroundStation.Device.TNC;
using Xunit;

namespace GroundStation.Tests
{
    /// <summary>
    /// A TNC played by the test: a listener on a free loopback port and the one client it accepts.
    /// </summary>
    sealed class TncPeer : IDisposable
    {
        /// <summary>
        /// Port 0 lets the system choose a free port, which Port reads back.
        /// </summary>
        readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        NetworkStream stream;

        public TncPeer() { listener.Start(); }

        public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

        /// <summary>
        /// Accepts the client on first use, so Connect must come before the first read or write, or
        /// AcceptTcpClient blocks. The 10 s ReadTimeout turns a silent client into a failed read
        /// instead of a hang.
        /// </summary>
        NetworkStream Stream
        {
            get
            {
                if (stream == null)
                {
                    stream = listener.AcceptTcpClient().GetStream();
                    stream.ReadTimeout = 10000;
                }
                return stream;
            }
        }

        public void Write(string text) { Write(Encoding.ASCII.GetBytes(text)); }

        public void Write(byte[] bytes) { Stream.Write(bytes, 0, bytes.Length); }

        /// <summary>
        /// Reads until the bytes read end with the given text.
        /// </summary>
        public string ReadUntil(string end)
        {
            // Each byte becomes one char, which fits the ASCII command text this is used for.
            StringBuilder text = new StringBuilder();
            while (!text.ToString().EndsWith(end)) text.Append((char)Stream.ReadByte());
            return text.ToString();
        }

        public byte[] Read(int count)
        {
            byte[] bytes = new byte[count];
            // Reads exactly count bytes one at a time, so frame lengths can be checked precisely.
            for (int i = 0; i < count; i++) bytes[i] = (byte)Stream.ReadByte();
            return bytes;
        }

        public void Dispose() { listener.Stop(); if (stream != null) stream.Dispose(); }
    }

    public class TncClientTests
    {
        /// <summary>
        /// Header text followed by raw payload bytes, the way frames arrive in the stream.
        /// </summary>
        static byte[] Frame(string header, params byte[] data)
        {
            return Encoding.ASCII.GetBytes(header).Concat(data).ToArray();
        }

        static ReceivedPacketDataEventArgs Next(BlockingCollection<ReceivedPacketDataEventArgs> packets)
        {
            ReceivedPacketDataEventArgs e;
            // Fails with "no packet" if no event arrives within 10 s.
            Assert.True(packets.TryTake(out e, 10000), "no packet");
            return e;
        }

        [Fact]
        public void Tnc555TakesTheModeFromItsHandshakeAndSplitsFramesAtTheHeader()
        {
            using (TncPeer peer = new TncPeer())
            {
                TNC555Client client = new TNC555Client("XX0AAA", "XX0BBB");
                BlockingCollection<ReceivedPacketDataEventArgs> packets = new BlockingCollection<ReceivedPacketDataEventArgs>();
                client.ReceivedPacket += (s, e) => packets.Add(e);
                client.Connect("localhost", peer.Port);

                // On connect the client sends three 0x03 bytes and "mode\r". The peer's MODE GMSK
                // reply must lead to "CM 1t\r" and to GMSK_Ax25 as the stored mode.
                Assert.Equal("\x03\x03\x03mode\r", peer.ReadUntil("mode\r"));
                peer.Write("MODE GMSK\r\n");
                Assert.Equal("CM 1t\r", peer.ReadUntil("\r"));
                Assert.Equal(EnumTncMode.GMSK_Ax25, typeof(TncClientBase).GetField("mode", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(client));
                System.Threading.Thread.Sleep(300);
                // Both frames come in one write. The first has a prefix before its header and a
                // payload containing ':' (0x3A), and the second has a " UI:" header. The client
                // must cut the stream at the second header, taking the source from before '>' and
                // the destination from after it.
                peer.Write(Frame("[x]XX0BBB>XX0AAA:", 1, 2, 0x3A).Concat(Frame("XX0BBB>XX0AAA UI:", 9)).ToArray());

                ReceivedPacketDataEventArgs first = Next(packets);
                Assert.Equal(new byte[] { 1, 2, 0x3A }, first.Data);
                Assert.Equal("XX0BBB", first.Source);
                Assert.Equal("XX0AAA", first.Destination);
                Assert.Equal(new byte[] { 9 }, Next(packets).Data);
                client.Disconnect();
            }
        }

        [Fact]
        public void SrllSendEscapesFramesPadsToItsSizesAndRefusesLongMessages()
        {
            using (new WorkingFolder())
            {
                using (TncPeer peer = new TncPeer())
                {
                    SrllTncClient client = new SrllTncClient("XX0AAA", "XX0BBB");
                    client.Connect("localhost", peer.Port);

                    client.SetMode(EnumTncMode.AFSK_SRLL);
                    // In AFSK_SRLL a 3-byte message becomes 23 bytes: 0xC0, type 0x20, length 3,
                    // then the data with 0xC0 escaped to 0xDB 0xDC and 0xDB to 0xDB 0xDD. Zero
                    // padding fills the data to 19 bytes, and a closing 0xC0 ends the frame.
                    client.Send(new byte[] { 0xC0, 0xDB, 0x01 });
                    byte[] small = peer.Read(23);
                    // Offset 1 and count 3 pick the same three bytes out of the larger array, so
                    // the frame must be identical.
                    client.Send(new byte[] { 7, 0xC0, 0xDB, 0x01, 7 }, 1, 3);
                    Assert.Equal(small, peer.Read(23));
                    client.SetMode(EnumTncMode.GMSK_SRLL);
                    // In GMSK_SRLL, 20 bytes go into a 53-byte frame with type 0x26, while 81
                    // bytes fill an 85-byte frame with type 0x2A and no padding; 82 bytes are
                    // refused below.
                    client.Send(new byte[20]);
                    byte[] middle = peer.Read(53);
                    client.Send(new byte[81]);
                    byte[] large = peer.Read(85);
                    client.SetMode(EnumTncMode.AFSK_Ax25);
                    client.Send(new byte[] { 7 });
                    // AX.25 mode wraps the data in 0xC0, 0x40 and a closing 0xC0, with no length
                    // byte or padding.
                    byte[] ax25 = peer.Read(4);

                    Assert.Equal(new byte[] { 0xC0, 0x20, 3, 0xDB, 0xDC, 0xDB, 0xDD, 1 }.Concat(new byte[14]).Concat(new byte[] { 0xC0 }), small);
                    Assert.Equal(new byte[] { 0xC0, 0x26, 20 }, middle.Take(3));
                    Assert.Equal(0xC0, middle[52]);
                    Assert.Equal(new byte[] { 0xC0, 0x2A, 81 }, large.Take(3));
                    Assert.Equal(new byte[] { 0xC0, 0x40, 7, 0xC0 }, ax25);
                    client.SetMode(EnumTncMode.GMSK_SRLL);
                    // Again the exact Exception type is required, because xUnit's Throws does not
                    // accept subclasses.
                    Assert.Throws<Exception>(() => client.Send(new byte[82]));
                    client.Disconnect();
                }
            }
        }

        [Fact]
        public void MultiplexerWritesItsSelectionDigits()
        {
            using (TncPeer peer = new TncPeer())
            {
                TNCMultiplexer multiplexer = new TNCMultiplexer();
                multiplexer.Connect("localhost", peer.Port);

                // Each assignment sends one ASCII digit, 0 to 5 in this order, and SetAllAx25
                // sends 'a'; the getter returns the last value set.
                multiplexer.SelectedTNCForFT736 = EnumSelectedTNC.TNC555;
                multiplexer.SelectedTNCForFT736 = EnumSelectedTNC.SRLL_TNC;
                multiplexer.SelectedTNCForDownlink = EnumSelectedTNC.TNC555;
                multiplexer.SelectedTNCForDownlink = EnumSelectedTNC.SRLL_TNC;
                multiplexer.SelectedTNCForIC910 = EnumSelectedTNC.TNC555;
                multiplexer.SelectedTNCForIC910 = EnumSelectedTNC.SRLL_TNC;
                multiplexer.SetAllAx25();

                Assert.Equal("012345a", Encoding.ASCII.GetString(peer.Read(7)));
                Assert.Equal(EnumSelectedTNC.SRLL_TNC, multiplexer.SelectedTNCForIC910);
                multiplexer.Disconnect();
            }
        }

        [Fact]
        public void ReceiveClientPicksPacketsOutOfTheStream()
        {
            using (TncPeer peer = new TncPeer())
            {
                AbstractReceiveTncClient client = new AbstractReceiveTncClient("XX0AAA", "XX0BBB");
                BlockingCollection<ReceivedPacketDataEventArgs> packets = new BlockingCollection<ReceivedPacketDataEventArgs>();
                client.ReceivedPacket += (s, e) => packets.Add(e);
                client.Connect("localhost", peer.Port);

                // Two frames back to back in one write must come out as two separate packets.
                peer.Write(Frame("XX0BBB>XX0AAA:", 5, 6).Concat(Frame("XX0BBB>XX0AAA:", 7)).ToArray());

                Assert.Equal(new byte[] { 5, 6 }, Next(packets).Data);
                Assert.Equal(new byte[] { 7 }, Next(packets).Data);
                // This client refuses CW with NotSupportedException.
                Assert.Throws<NotSupportedException>(() => client.SetMode(EnumTncMode.CW));
                client.Disconnect();
            }
        }
    }
}
