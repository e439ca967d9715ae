/*
 * Example: runs the 004 TNC clients against a TNC at localhost:<port> (the stand-in in
 * stubs/TncStandIn). A TNC555Client prints each packet it receives and sends one command, an
 * SrllTncClient sends one command in AFSK_SRLL mode, and a TNCMultiplexer selects the SRLL TNC for
 * the FT736.
 *
 *   TncClient <port>
 */
using System;
using System.Threading;
using DALDAREL.BrisaVia.GroundStation.Device.TNC;

namespace TncClient
{
    static class Program
    {
        static void Main(string[] args)
        {
            int port = int.Parse(args[0]);
            byte[] command = { 0x53, 0x59, 0x53, 0x81, 0x8D, 0x00 };

            TNC555Client tnc555 = new TNC555Client("XX0AAA", "XX0BBB");
            tnc555.ReceivedPacket += (s, e) => Console.WriteLine("packet {0} -> {1}: {2}", e.Source, e.Destination, BitConverter.ToString(e.Data));
            tnc555.Connect("localhost", port);
            // The handshake takes 1.5 s + 2 s + 0.5 s before the client sends and receives packets.
            Thread.Sleep(4500);
            tnc555.Send(command);

            SrllTncClient srll = new SrllTncClient("XX0AAA", "XX0BBB");
            srll.Connect("localhost", port);
            srll.SetMode(EnumTncMode.AFSK_SRLL);
            srll.Send(command);

            TNCMultiplexer multiplexer = new TNCMultiplexer();
            multiplexer.Connect("localhost", port);
            multiplexer.SelectedTNCForFT736 = EnumSelectedTNC.SRLL_TNC;

            // Leaves time for the frames and the TNC555's send, which waits 2 s after writing.
            Thread.Sleep(3000);
            multiplexer.Disconnect();
            srll.Disconnect();
            tnc555.Disconnect();
        }
    }
}
