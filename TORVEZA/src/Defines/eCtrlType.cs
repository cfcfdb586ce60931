namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// カメラ設定（CameraSettingManagerOnvif）が作る項目の種類（値は AcCommon.ItemID）
    /// </summary>
    public enum eCtrlType
    {
        /// <summary>機器の設定データ一式（Dictionary&lt;int, DevSettingData&gt;）</summary>
        DeviceSettingData = AcCommon.ItemID.CameraMasterList,
        /// <summary>編集エリアの入力コントロール（SettingInputCtrl）</summary>
        EditArea = AcCommon.ItemID.UIContents,
    }
}
