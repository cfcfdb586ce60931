namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// マルチキャストアドレスの自動設定（DeviceProperty.MulticastAddrAuto*）
    /// </summary>
    public enum eMulticastAddrAuto
    {
        /// <summary>手動で設定する（0 以外は自動）</summary>
        Manual = 0,
    }
}
