/*
 * Names the modulation and framing modes a TNC client can be set to.
 */
namespace DALDAREL.BrisaVia.GroundStation.Device.TNC
{
    public enum EnumTncMode
    {
        AFSK_Ax25,
        AFSK_SRLL,
        GMSK_Ax25,
        GMSK_SRLL,
        CW,
        Unknown
    }
}
