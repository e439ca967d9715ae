/*
 * Gives each of three radios a bit index in the TNC multiplexer status; index n matches mask 1 <<
 * n, so index 2 is 0x04.
 */
namespace DALDAREL.BrisaVia.GroundStation.Device.TNC.MultiplexerInteropLayer
{
    /// <summary>
    /// TNCMultiplexerの状態ビットの位置（0x01:FT736, 0x02:FT847, 0x04:IC910）
    /// </summary>
    public static class MultiplexerInterop
    {
        public const int FT736_INDEX = 0;
        public const int FT847_INDEX = 1;
        public const int IC910_INDEX = 2;
    }
}
