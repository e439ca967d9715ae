namespace Cute17_2_FM_Parser.TelemetryDefinitions
{
    /// <summary>
    /// コマンドコード
    /// </summary>
    public enum EnumCommandCode : byte
    {
        UpdateProgramSegments = 0x8B
    }

    /// <summary>
    /// 通信種別
    /// </summary>
    public enum EnumCommunicationType : byte
    {
        Send = 0x01
    }
}
