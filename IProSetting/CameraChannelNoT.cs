/*
 * Channel numbers Ch1 to Ch5, each equal to its own number.
 */
namespace Lorvolin.Bus.AdminConsole
{
    #region enum宣言
    /// <summary>
    /// iPro設定ツールを開いたカメラのチャンネル番号
    /// 1 は機器そのもの、2 以降はマルチセンサーカメラの各チャンネル。
    /// </summary>
    public enum CameraChannelNoT
    {
        Ch1 = 1,
        Ch2 = 2,
        Ch3 = 3,
        Ch4 = 4,
        Ch5 = 5,
    }
    #endregion
}
