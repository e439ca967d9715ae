/*
 * Declares the callback signatures for raw received bytes and for whole decoded packets.
 */
using System.Net.Sockets;

namespace DALDAREL.BrisaVia.GroundStation.Device.TNC
{
    public delegate void ReceivedEventHandler(object sender, ReceivedEventArgs e);
    public delegate void ReceivedPacketDataEventHandler(object sender, ReceivedPacketDataEventArgs e);
}
