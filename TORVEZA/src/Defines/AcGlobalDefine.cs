namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// 画面項目IDのグループ
    /// </summary>
    public static class AcGlobalDefine
    {
        /// <summary>
        /// 画面別の項目ID
        /// </summary>
        public static class IDGROUP
        {
            /// <summary>
            /// 録画機設定画面（MainModel.GetItemData_RecModelSettings、RecorderSettingsViewModel）の
            /// 項目ID（値は <see cref="Define.ItemID"/> の RecSetting_*）
            /// </summary>
            public enum REC_SETTING_VIEW
            {
                /// <summary>エディタ起動を選ぶ（bool）</summary>
                CHK_BOX = (int)Define.ItemID.RecSetting_RecSetMode,
                /// <summary>エディタ用の機種の選択肢</summary>
                CMB_MODEL_LIST = (int)Define.ItemID.RecSetting_RecModelItem,
                /// <summary>機種ごとのバージョンの選択肢</summary>
                CMB_VERSION_DIC = (int)Define.ItemID.RecSetting_RecVerItem,
                /// <summary>エディタ用の機種ID</summary>
                ID_RECEDIT = (int)Define.ItemID.RecSetting_EditorRecId,
                /// <summary>バージョンID</summary>
                ID_VERSION = (int)Define.ItemID.RecSetting_EditorVerId,
                /// <summary>変換用の機種の選択肢</summary>
                CMB_CONVERT_LIST = (int)Define.ItemID.RecSetting_ConvertRecItem,
                /// <summary>変換用の機種ID</summary>
                ID_CONVERT_REC = (int)Define.ItemID.RecSetting_ConvertRecId,
                /// <summary>言語ID</summary>
                ID_LANGUAGE = (int)Define.ItemID.RecSetting_LanguageId,
                /// <summary>変換結果の保存先</summary>
                ID_SAVE_BIN_TXT = (int)Define.ItemID.RecSetting_SaveLocation,
            }
        }
    }
}
