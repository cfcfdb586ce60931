namespace Lorvolin.Bus.AdminConsole.AcFormControl
{
    /// <summary>
    /// 拡張アプリ情報
    /// </summary>
    public class AppInfoCtrl
    {
        #region enum宣言
        /// <summary>
        /// 拡張アプリの機能ID(ExtensionAppInfo.FuncId を10進の文字列にしたもの)
        /// </summary>
        public enum ExtensionAppFuncId
        {
            /// <summary>オンサイト学習アプリ(Define.FuncId.AiOnsiteLearn と同じ 0x125)</summary>
            StaLearningApp_1_0_0_0 = 0x00000125,
        }
        #endregion
    }
}
