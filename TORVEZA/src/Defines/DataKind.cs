namespace Lorvolin.Bus.AdminConsole.TORVEZA.DataKind.UD005.OptionVersionInfoView
{
    /// <summary>
    /// バージョン情報画面（OptionVersionInfoViewModel）のデータ種別
    /// </summary>
    public static class OptionVersionInfoView
    {
        /// <summary>表示データ（値は <see cref="Define.ItemID"/>）</summary>
        public enum Display : uint
        {
            /// <summary>最新バージョン</summary>
            VersionInfo = (uint)Define.ItemID.OptionVersionInfo_LatestVer,
            /// <summary>最新版の取得先URL</summary>
            HyperTelLink = (uint)Define.ItemID.OptionVersionInfo_LatestGetUrl,
        }

        /// <summary>入力データ</summary>
        public enum Input : uint
        {
            /// <summary>取得先リンクを開く要求（値は空）</summary>
            HyperTelRequest = (uint)Define.ItemID.OptionVersionInfo_LatestGetUrl,
        }
    }
}

namespace Lorvolin.Bus.AdminConsole.TORVEZA.DataKind.UD009.RecorderSettingsView
{
    /// <summary>
    /// 録画機設定画面（RecorderSettingsViewModel）のデータ種別。値は MainModel が使う
    /// <see cref="AcGlobalDefine.IDGROUP.REC_SETTING_VIEW"/> と同じ。
    /// </summary>
    public static class RecorderSettingsView
    {
        /// <summary>表示データ</summary>
        public enum Display : uint
        {
            /// <summary>エディタ起動を選ぶ（bool）</summary>
            SelectRecMode = (uint)AcGlobalDefine.IDGROUP.REC_SETTING_VIEW.CHK_BOX,
            /// <summary>エディタ用の機種の選択肢</summary>
            EditorRec = (uint)AcGlobalDefine.IDGROUP.REC_SETTING_VIEW.CMB_MODEL_LIST,
            /// <summary>機種ごとのバージョンの選択肢</summary>
            RelatedInfoCmb = (uint)AcGlobalDefine.IDGROUP.REC_SETTING_VIEW.CMB_VERSION_DIC,
            /// <summary>エディタ用の機種ID</summary>
            InitEditorRecId = (uint)AcGlobalDefine.IDGROUP.REC_SETTING_VIEW.ID_RECEDIT,
            /// <summary>バージョンID</summary>
            InitEditorVerId = (uint)AcGlobalDefine.IDGROUP.REC_SETTING_VIEW.ID_VERSION,
            /// <summary>変換用の機種の選択肢</summary>
            ConvertRecItem = (uint)AcGlobalDefine.IDGROUP.REC_SETTING_VIEW.CMB_CONVERT_LIST,
            /// <summary>変換用の機種ID</summary>
            InitConvertRecId = (uint)AcGlobalDefine.IDGROUP.REC_SETTING_VIEW.ID_CONVERT_REC,
            /// <summary>言語ID</summary>
            InitLanguageId = (uint)AcGlobalDefine.IDGROUP.REC_SETTING_VIEW.ID_LANGUAGE,
            /// <summary>変換結果の保存先</summary>
            InitFileSaveLocation = (uint)AcGlobalDefine.IDGROUP.REC_SETTING_VIEW.ID_SAVE_BIN_TXT,
        }

        /// <summary>入力データ</summary>
        public enum Input : uint
        {
            /// <summary>エディタ起動を選ぶ（bool）</summary>
            SelectMode = (uint)AcGlobalDefine.IDGROUP.REC_SETTING_VIEW.CHK_BOX,
            /// <summary>エディタ用の機種ID</summary>
            EditorRecId = (uint)AcGlobalDefine.IDGROUP.REC_SETTING_VIEW.ID_RECEDIT,
            /// <summary>バージョンID</summary>
            EditorVerId = (uint)AcGlobalDefine.IDGROUP.REC_SETTING_VIEW.ID_VERSION,
            /// <summary>変換用の機種ID</summary>
            ConvertRecId = (uint)AcGlobalDefine.IDGROUP.REC_SETTING_VIEW.ID_CONVERT_REC,
            /// <summary>言語ID</summary>
            LanguageId = (uint)AcGlobalDefine.IDGROUP.REC_SETTING_VIEW.ID_LANGUAGE,
            /// <summary>変換結果の保存先</summary>
            FileSaveLocation = (uint)AcGlobalDefine.IDGROUP.REC_SETTING_VIEW.ID_SAVE_BIN_TXT,
        }
    }
}
