namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// 拡張アプリケーション対応クラス（拡張アプリ一覧の絞込み種別・インストールモード）
    /// </summary>
    public partial class ExtAppSupportDataClass
    {
        #region 列挙型

        /// <summary>
        /// 拡張アプリの種類で絞り込む画面（MainModel.GetExtAppDic の naviMenuID、値は Define.CapNaviMenuIDs）
        /// </summary>
        public enum ExtAppKind
        {
            /// <summary>ファイル更新画面のタイムゾーン（拡張アプリ）選択</summary>
            Timezone = (int)Define.CapNaviMenuIDs.ExtOtherSetting,
        }

        /// <summary>
        /// 拡張アプリのコンボ一覧を作る画面（MakeExtAppComboList / GetExtAppDic の種別、値は Define.CapNaviMenuIDs）
        /// </summary>
        public enum DgcType
        {
            /// <summary>拡張ソフトのインストール画面</summary>
            TorveZa = (int)Define.CapNaviMenuIDs.ExtInstallUpdate,
        }

        /// <summary>
        /// 拡張ソフトのインストールモード（OptionData.ExtInstallMode。0 は通常のインストール）
        /// </summary>
        public enum KonkaiExtInstallMode
        {
            /// <summary>アプリをインストールしない（拡張アプリ選択ボタンを使えなくする）</summary>
            NoAppInstall = 1,
        }

        #endregion
    }
}
