namespace DALDAREL.BrisaVia.GroundStation.TelmetiaTerm
{
    /// <summary>
    /// 受領状況表示に使用します
    /// </summary>
    public enum EnumSegmentStatus
    {
        /// <summary>
        /// 衛星から送信されてきている状態です
        /// </summary>
        Ack,
        /// <summary>
        /// 受領した状態です
        /// </summary>
        Received,
        /// <summary>
        /// 要求している状態です
        /// </summary>
        Required,
        /// <summary>
        /// 何もない状態です
        /// </summary>
        None
    }
}
