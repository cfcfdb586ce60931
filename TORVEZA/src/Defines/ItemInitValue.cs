using Lorvolin.Bus.AdminConsole.AcWpfControl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// 拡張ソフトインストール画面の初期値まわりの定義（MainModel.GetItemData_ExtSoftInstallView /
    /// SetItemData_ExtSoftInstallView / GetItemData_ProgressDevListExtSoftInstallWindowView）
    /// </summary>
    public static class ItemInitValue
    {
        #region 項目ID

        /// <summary>
        /// 拡張ソフトインストール画面（ExtSoftInstallViewModel）の項目ID。値は画面が読む
        /// <see cref="AcWpfDefine.ViewItemData"/>、処理中画面の列ID一覧は <see cref="Define.eItemID"/>。
        /// </summary>
        public enum ItemID
        {
            /// <summary>選択中の拡張ソフトの種類</summary>
            ExtInstSelExtKind = (int)AcWpfDefine.ViewItemData.SelectExtKindId,
            /// <summary>拡張ソフトの種類の選択肢</summary>
            ExtInstComboField = (int)AcWpfDefine.ViewItemData.ExtKindItem,
            /// <summary>拡張ソフトのフォルダ（ファイル）パス</summary>
            ExtInstTxtExtPath = (int)AcWpfDefine.ViewItemData.SelectFolderPath,
            /// <summary>拡張ソフト選択ボタン（true: ファイル選択で直接インストールする表示）</summary>
            ExtInstBtnExtSel = (int)AcWpfDefine.ViewItemData.IsHiddenMode,
            /// <summary>aplカメラ1のチェック（初期値）</summary>
            ExtInstChkCamera1 = (int)AcWpfDefine.ViewItemData.IsAplCamera1Checked,
            /// <summary>aplカメラ2のチェック（初期値）</summary>
            ExtInstChkCamera2 = (int)AcWpfDefine.ViewItemData.IsAplCamera2Checked,
            /// <summary>aplカメラ3のチェック（初期値）</summary>
            ExtInstChkCamera3 = (int)AcWpfDefine.ViewItemData.IsAplCamera3Checked,
            /// <summary>aplカメラ4のチェック（初期値）</summary>
            ExtInstChkCamera4 = (int)AcWpfDefine.ViewItemData.IsAplCamera4Checked,
            /// <summary>制約テキストカメラ1のチェック（初期値）</summary>
            ExtInstChkCamera5 = (int)AcWpfDefine.ViewItemData.IsPtnCamera1Checked,
            /// <summary>制約テキストカメラ2のチェック（初期値）</summary>
            ExtInstChkCamera6 = (int)AcWpfDefine.ViewItemData.IsPtnCamera2Checked,
            /// <summary>制約テキストカメラ3のチェック（初期値）</summary>
            ExtInstChkCamera7 = (int)AcWpfDefine.ViewItemData.IsPtnCamera3Checked,
            /// <summary>制約テキストカメラ4のチェック（初期値）</summary>
            ExtInstChkCamera8 = (int)AcWpfDefine.ViewItemData.IsPtnCamera4Checked,
            /// <summary>カメラ1のチェック値（画面から読み戻す）</summary>
            ExtInstChkCamera1Value = (int)AcWpfDefine.ViewItemData.IsExtCamera1Checked,
            /// <summary>カメラ2のチェック値（画面から読み戻す）</summary>
            ExtInstChkCamera2Value = (int)AcWpfDefine.ViewItemData.IsExtCamera2Checked,
            /// <summary>カメラ3のチェック値（画面から読み戻す）</summary>
            ExtInstChkCamera3Value = (int)AcWpfDefine.ViewItemData.IsExtCamera3Checked,
            /// <summary>カメラ4のチェック値（画面から読み戻す）</summary>
            ExtInstChkCamera4Value = (int)AcWpfDefine.ViewItemData.IsExtCamera4Checked,
            /// <summary>AIリレーのカメラ2チェック（初期値）</summary>
            ExtInstCheckBoxCollapsed = (int)AcWpfDefine.ViewItemData.IsAiRelayCamera2Checked,
            /// <summary>AIリレーのカメラ3チェック（初期値）</summary>
            ExtInstCheckBoxExtValueCollapsed = (int)AcWpfDefine.ViewItemData.IsAiRelayCamera3Checked,
            /// <summary>AIリレーのカメラ4チェック（初期値）</summary>
            ExtInstCheckBoxNonExtValueCollapsed = (int)AcWpfDefine.ViewItemData.IsAiRelayCamera4Checked,
            /// <summary>AIリレー拡張アプリの対応データ一覧</summary>
            ExtInstAiRelayDurationList = (int)AcWpfDefine.ViewItemData.ExtAppSupportDatasList,
            /// <summary>選択済みのAIリレー拡張アプリ</summary>
            ExtInstAiRelaySelectedListValue = (int)AcWpfDefine.ViewItemData.AiRelaySelectedListWithExt,
            /// <summary>選択できるAIリレー拡張アプリ（重複を除く）</summary>
            ExtInstAiRelaySelectListValue = (int)AcWpfDefine.ViewItemData.AiRelayOtherExceptDuplicateListWithExt,
            /// <summary>処理中画面で更新する列IDの一覧（ProgressDevListWindowViewModel）</summary>
            CmmnProDg = (int)Define.eItemID.ListObject,
        }

        #endregion

        #region 処理中画面の列ID

        /// <summary>
        /// 拡張ソフトインストールの処理中画面の列ID（DGDataManager の列ID）。既存の列と同じ内容は
        /// その列ID（<see cref="Define.DataGridColumnID"/>）、無いものは 530 から。
        /// </summary>
        public enum CommonProDgCheckColumnName
        {
            /// <summary>カメラ（機種名）</summary>
            PRO_DG_CAMERA_TYPE = Define.DataGridColumnID.ModelName,
            /// <summary>ポート番号</summary>
            PRO_DG_SOFTWARE_PORT = Define.DataGridColumnID.PortNum,
            /// <summary>本体ソフトウェアバージョン</summary>
            PRO_DG_SOFTWARE_VERSION = Define.DataGridColumnID.Version,
            /// <summary>拡張ソフトのバージョン</summary>
            PRO_DG_EXT_VERSION = Define.DataGridColumnID.EgnVersion,
            /// <summary>拡張ソフトの種類（アプリ名）</summary>
            PRO_DG_EXT_KIND = Define.DataGridColumnID.ExtAppName,
            /// <summary>カメラのバージョン</summary>
            PRO_DG_CAMERA_VERSION = 530,
            /// <summary>ゲインモード</summary>
            PRO_DG_GAIN_MODE = 531,
            /// <summary>拡張ソフトの H.264 プロファイル</summary>
            PRO_DG_EXT_H_264_PROFILE = 532,
            /// <summary>拡張ソフトの設定バージョン</summary>
            PRO_DG_EXT_SETTING_VERSION = 533,
        }

        #endregion
    }
}
