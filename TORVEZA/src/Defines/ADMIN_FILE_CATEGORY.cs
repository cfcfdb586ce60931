namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// ファイルアップロード画面（UploadFileViewModel）のアップロード分類（分類コンボの値）。
    /// 0 は録画機ファーム（グループ録画の通知、録画機の詳細設定）、3 はカメラ本体ファーム
    /// （SystemAdmin.UpFileCategory.Camera）、4 と 6 はフォルダを選ぶ分類（MainModel はこの2つで
    /// ファイルの有無を確かめない: capture / server007）。Define.UPCategory_ExtApp 以上は拡張アプリ。
    /// </summary>
    public enum ADMIN_FILE_CATEGORY
    {
        /// <summary>録画機ファームウェア</summary>
        RecorderFirmVersion = 0,
        /// <summary>自動設定ファイル</summary>
        AutoSetting = 1,
        /// <summary>新規設定データ</summary>
        NewSettingData = 2,
        /// <summary>カメラ本体ファームウェア</summary>
        CameraFirmVersion = 3,
        /// <summary>カメラアプリのファームウェア（フォルダ）</summary>
        CameraAppFirmVersion = 4,
        /// <summary>空撮カメラのファームウェア</summary>
        AerialCameraFirmware = 5,
        /// <summary>録画機アプリのファームウェア（フォルダ）</summary>
        RecorderAppFirmVersion = 6,
        /// <summary>証明書ファイル</summary>
        CertificateFile = 7,
    }
}
