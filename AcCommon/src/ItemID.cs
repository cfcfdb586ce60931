namespace Lorvolin.Bus.AdminConsole.AcCommon
{
    /// <summary>
    /// 画面間で受け渡すデータ（ViewItemData.ItemID）の識別子（カメラ設定画面用）
    /// </summary>
    public static class ItemID
    {
        /// <summary>全カメラ情報（Dictionary&lt;int, DevSettingData&gt;）</summary>
        public const int CameraMasterList = 90001;

        /// <summary>選択された一覧（設定開始。値は ItemWordCtrl）</summary>
        public const int SelectedDataGrid = 90002;

        /// <summary>フライアウトを閉じるか（bool）</summary>
        public const int CamSetFlyoutClose = 90003;

        /// <summary>テーマ（IBaseTheme）</summary>
        public const int DarkTheme = 90004;

        /// <summary>
        /// 一覧の列定義（List&lt;DataGridCustomColumnData&gt;）。カメラ設定画面の一覧データを作る DGDataManager が
        /// 列定義を入れる番号（TORVEZA Define.ItemID.DeviceListView_ColumnList）。
        /// </summary>
        public const int DataGridColDataSet = 10115;

        /// <summary>画面の内容</summary>
        public const int UIContents = 90006;

        /// <summary>
        /// 先頭画面（ナビゲーション）で受け渡すデータの識別子
        /// </summary>
        public enum Navigation
        {
            /// <summary>ネットワークカードの表示モード</summary>
            NetworkNic = 90201,
            /// <summary>選択したNICのMACアドレス</summary>
            NetworkMacAddr = 90202,
            /// <summary>ステップモード</summary>
            StepMode = 90203,
            /// <summary>メニュー</summary>
            Menu = 90204,
            /// <summary>機器検出フラグ</summary>
            DetectDevFlag = 90205,
            /// <summary>先頭画面を表示しないフラグ</summary>
            NoDispFirstViewFlag = 90206,
            /// <summary>NICの詳細情報</summary>
            VervoseNicInfo = 90207,
            /// <summary>HTTPSのみフラグ</summary>
            HttpsOnlyFlag = 90208,
            /// <summary>種別</summary>
            Kind = 90209,
            /// <summary>共通IPアドレス文字列</summary>
            CammonIpStr = 90210,
        }
    }
}
