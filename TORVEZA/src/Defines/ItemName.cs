namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// ファイルアップロード画面（UploadFileViewModel）とファーム確認・処理中画面の項目ID
    /// （値は画面側の番号、<see cref="Define.ItemID"/>）
    /// </summary>
    public enum ItemName
    {
        #region ファイルアップロード

        /// <summary>アップロード分類の選択肢</summary>
        ucfUploadFile_cb_UploadCategory = (int)Define.ItemID.Upload_CategoryItem,
        /// <summary>選択中のアップロード分類</summary>
        ucfUploadFile_cb_UploadCategory_SelectedValue = (int)Define.ItemID.Upload_SelectCategoryId,
        /// <summary>録画機ネットワーク設定の上書き（画面の IsNetworkOverWrite）</summary>
        ucfUploadFile_chk_IsRecNetwork = (int)Define.ItemID.Upload_IsNetworkOverWrite,
        /// <summary>カメラタイトルの上書き（画面の IsBasicOverWrite）</summary>
        ucfUploadFile_chk_IsCamTitle = (int)Define.ItemID.Upload_IsBasicOverWrite,
        /// <summary>H.264マルチキャストアドレスの上書き（画面の IsStreamOverWrite）</summary>
        ucfUploadFile_chk_IsH264MLADD = (int)Define.ItemID.Upload_IsStreamOverWrite,
        /// <summary>アップロードするファイル</summary>
        ucfUploadFile_txt_UploadFilePath = (int)Define.ItemID.Upload_Files,
        /// <summary>グループファイルアップロードか（画面の ISGROUPFILEUP）</summary>
        chkIsRecNetwork = (int)Define.ItemID.Upload_IsGroupFileUp,
        /// <summary>ファイル更新の分類（オプション FileUpdateCategory）</summary>
        FileUpdateCategory = (int)Define.ItemID.Upload_CategoryId,
        /// <summary>カメラ1</summary>
        ucfUploadFile_chk_Camera1 = (int)Define.ItemID.Upload_Camera1,
        /// <summary>カメラ2</summary>
        ucfUploadFile_chk_Camera2 = (int)Define.ItemID.Upload_Camera2,
        /// <summary>カメラ3</summary>
        ucfUploadFile_chk_Camera3 = (int)Define.ItemID.Upload_Camera3,
        /// <summary>カメラ4</summary>
        ucfUploadFile_chk_Camera4 = (int)Define.ItemID.Upload_Camera4,
        /// <summary>拡張アプリの対応データ（Dictionary&lt;int, ExtAppSupportData&gt;）</summary>
        ucfUploadFile_cmbTimezone = (int)Define.ItemID.UploadFiles_ExtAppSupportDataDic,

        #endregion

        #region ファーム確認・処理中

        /// <summary>一覧の列定義（DGDataManager の列リスト）</summary>
        OUCProcess_DG_Detail = (int)Define.ItemID.DeviceListView_ColumnList,
        /// <summary>一覧の表（DGDataManager の DataTable）</summary>
        OUCProcess_DG_Process = (int)Define.ItemID.DeviceListView_DataTable,
        /// <summary>処理中画面の進捗更新の開始（値は読まない）</summary>
        OUCProcess_DG_SelectedItem = (int)Define.ItemID.DeviceListView_ProgUpdate,
        /// <summary>一覧の見出し文言ID</summary>
        OUCFirmConfirm_tb_DGTitle = (int)Define.ItemID.DeviceListView_FolderTitle,
        /// <summary>見出しのアイコン</summary>
        OUCFirmConfirm_Img_DGTitleSrc = (int)Define.ItemID.Firmware_DispIcon,
        /// <summary>注意文の文言ID</summary>
        OUCFirmConfirm_tb_WarnInfo = (int)Define.ItemID.Message_Action,
        /// <summary>ライト/ダークテーマ</summary>
        OUCFirmConfirm_chkThemeLorD = (int)Define.ItemID.CamSetting_ThemeLorD,
        /// <summary>開始できるか（ファーム未取得の機器が1台以上あるとき true）</summary>
        canDownloadForFirmUp = (int)Define.ItemID.Firmware_StartEnable,

        #endregion
    }
}
