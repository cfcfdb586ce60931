namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// エッジコンテナ画面（ExtEdgeContainerViewModel）の項目ID。値は MainModel.GetItemData_ExtEdgeContainerView /
    /// SetItemData_ExtEdgeContainerView が使う <see cref="Define.ItemID"/> の ExtEdgeContainer_* と
    /// 拡張ソフト共通の ExtSoftCommon_*。
    /// </summary>
    public static class ID
    {
        #region 拡張ソフト共通

        /// <summary>選択機器の拡張ソフト情報（ExtSoftwareDevData）</summary>
        public const int EXT_EXTSOFTxDESC = (int)Define.ItemID.ExtSoftCommon_DevData;
        /// <summary>MPR ID</summary>
        public const int EXT_MPRIDxTEXTBOX = (int)Define.ItemID.ExtSoftCommon_MPRID;
        /// <summary>MPR ID の入力可否（bool）</summary>
        public const int EXT_MPRIDxTEXTBOXxENABLED = (int)Define.ItemID.ExtSoftCommon_MPRIDEnable;
        /// <summary>機器の拡張アプリ情報（List&lt;ExtensionAppInfo&gt;）</summary>
        public const int EXT_DEV_APPINFOS = (int)Define.ItemID.ExtSoftCommon_ExtDevApp;

        #endregion

        #region エッジコンテナ

        /// <summary>対応保守データ（Dictionary&lt;int, ExtAppSupportData&gt;）</summary>
        public const int EXT_SUPPORT_APP_DIC = (int)Define.ItemID.ExtEdgeContainer_SupportAppDic;
        /// <summary>インストールで選択中のファイルパス</summary>
        public const int EXT_INSTALL_TEXTBOX = (int)Define.ItemID.ExtEdgeContainer_InstallSelectFilePath;
        /// <summary>固有設定で選択中のファイルパス</summary>
        public const int EXT_SPECIFIC_SETTING_TEXTBOX = (int)Define.ItemID.ExtEdgeContainer_SpecificSettingSelectFilePath;
        /// <summary>利用開始設定の種別（1: 利用開始設定、0: 初期化して登録）</summary>
        public const int EXT_INIT_TYPECONDITION_TRUE = (int)Define.ItemID.ExtEdgeContainer_UseSetSelectId;
        /// <summary>設定で選択中の拡張アプリ</summary>
        public const int EXT_CMBxSETTING_SELECTED_INDEX = (int)Define.ItemID.ExtEdgeContainer_SettingSelExtKind;
        /// <summary>設定の拡張アプリの選択肢</summary>
        public const int EXT_CMBxSETTING_SETOBJECTS = (int)Define.ItemID.ExtEdgeContainer_SettingExtKindItem;
        /// <summary>キー入力で選択中の拡張アプリ</summary>
        public const int EXT_CMBxKEYENTRY_SELECTED_INDEX = (int)Define.ItemID.ExtEdgeContainer_KeyEntrySelExtKind;
        /// <summary>キー入力の拡張アプリの選択肢</summary>
        public const int EXT_CMBxKEYENTRY_SETOBJECTS = (int)Define.ItemID.ExtEdgeContainer_KeyEntryExtKindItem;
        /// <summary>コンテナモジュールの操作種別（DeviceCtrl.eThreadCamIotSetType）</summary>
        public const int EXT_CMBxEXTTYPE_SELECTED_INDEX = (int)Define.ItemID.ExtEdgeContainer_IotSetType;
        /// <summary>選択中の機器ID</summary>
        public const int EXT_SEND_ONVIF_DEVICEID = (int)Define.ItemID.ExtEdgeContainer_DevDataId;

        #endregion
    }
}
