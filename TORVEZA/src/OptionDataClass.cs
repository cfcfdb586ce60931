/*
 * Keeps the tool's options, loads them from OptionData.xml in a given folder and saves them back
 * through XmlSettingFile. A new instance holds the defaults set in the constructor. Load reads a
 * separate instance and copies its values into this one, so on a failed read the current values
 * stay and only ErrMessage changes. The menu-use list is held as MenuUsedOneData objects in a
 * [NonSerialized] field and reaches the XML only through the MenuUsedItems array, which converts
 * in both directions. Clone and CopyFrom also go through that array, so no two instances end up
 * sharing one list.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml.Serialization;
using Lorvolin.Bus.AdminConsole.AcCommon;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// オプション設定。
    /// The tool's options, kept as one XML file (FILENAME) in the app-data folder. A new instance
    /// holds the defaults; the file is written by the program itself on its first save.
    /// The class is [Serializable] because it travels inside IProConfigurationToolStartUpClass.
    /// </summary>
    [Serializable]
    [XmlRoot("OptionData")]
    public class OptionDataClass
    {
        #region 定数

        /// <summary>保存ファイル名</summary>
        public const string FILENAME = "OptionData.xml";

        #endregion

        #region class宣言

        /// <summary>
        /// 保存ファイル上のメニュー利用情報（MenuUsedOneData の XML 形）
        /// </summary>
        [Serializable]
        public class MenuUsedItem
        {
            /// <summary>メニューID</summary>
            [XmlAttribute]
            public int MenuID { get; set; }

            /// <summary>メニューを利用するか</summary>
            [XmlAttribute]
            public bool IsUsed { get; set; }
        }

        #endregion

        #region フィールド

        /// <summary>メニュー利用一覧（設定ツールへ渡す起動情報には含めない）</summary>
        [NonSerialized]
        private List<MenuUsedOneData> _menuUsedList = new List<MenuUsedOneData>();

        #endregion

        #region プロパティ（一般）

        /// <summary>言語（WordingCtrl.LanguageType の値）</summary>
        public int Language { get; set; }

        /// <summary>連携ブラウザ（0/1）</summary>
        public int CoopBrowser { get; set; }

        /// <summary>文字サイズ（AcWpfDefine.ViewFontSize の値）</summary>
        public int FontSizeType { get; set; }

        /// <summary>テーマカラー（0:ライト、1:ダーク）</summary>
        public int ThemeColor { get; set; }

        /// <summary>動作モード（0:ベーシック、1:プロフェッショナル、2:レコーダー組み込み）</summary>
        public int ActionMode { get; set; }

        /// <summary>言語情報をワードID付きで描画するか</summary>
        public bool WordIdDraw { get; set; }

        /// <summary>カメラ設定画面の次回描画モード</summary>
        public bool CamSetNextDraw { get; set; }

        #endregion

        #region プロパティ（起動画面）

        /// <summary>起動時に機器検出を行うか</summary>
        public bool FirstDetect { get; set; }

        /// <summary>起動画面を表示しないか</summary>
        public bool NoDispFirstView { get; set; }

        /// <summary>ツールのバージョン確認を行うか</summary>
        public bool VersionUpCheck { get; set; }

        /// <summary>
        /// 起動画面で選んだメニューの利用一覧。
        /// Not part of the binary start data of the configuration tool; in the XML file it is
        /// stored through MenuUsedItems.
        /// </summary>
        [XmlIgnore]
        public List<MenuUsedOneData> MenuUsedList
        {
            // Binary deserialization runs neither the constructor nor field initializers, so the
            // [NonSerialized] field is null after it; the getter recreates an empty list on first
            // use rather than returning null.
            get { return _menuUsedList ?? (_menuUsedList = new List<MenuUsedOneData>()); }
            // A null assignment becomes an empty list, so MenuUsedList and MenuUsedItems never see
            // a null list.
            set { _menuUsedList = value ?? new List<MenuUsedOneData>(); }
        }

        /// <summary>
        /// メニュー利用一覧（保存ファイル用）
        /// </summary>
        [XmlArray("MenuUsedList")]
        [XmlArrayItem("Menu")]
        public MenuUsedItem[] MenuUsedItems
        {
            // Builds a new array of new MenuUsedItem objects on each call, so changing an element
            // of the returned array does not change MenuUsedList; an empty list gives an empty
            // array.
            get
            {
                List<MenuUsedItem> items = new List<MenuUsedItem>();
                foreach (MenuUsedOneData data in MenuUsedList)
                {
                    items.Add(new MenuUsedItem() { MenuID = data.MenuID, IsUsed = data.IsUsed });
                }
                return items.ToArray();
            }
            // XmlSerializer builds an array property's whole value and then assigns it, so this
            // setter is where the file's menu entries come in; it replaces the list rather than
            // merging into it.
            set
            {
                // The list is replaced before the null check, so assigning null clears the menus
                // instead of keeping the old ones.
                _menuUsedList = new List<MenuUsedOneData>();
                if (value == null)
                {
                    return;
                }
                foreach (MenuUsedItem item in value)
                {
                    // Entries are copied as they are, so duplicate MenuIDs in the file stay
                    // duplicates.
                    _menuUsedList.Add(new MenuUsedOneData(item.MenuID, item.IsUsed));
                }
            }
        }

        #endregion

        #region プロパティ（通信）

        /// <summary>同時処理台数</summary>
        public int ParallelCnt { get; set; }

        /// <summary>処理前にPing確認を行うか</summary>
        public bool PingCheck { get; set; }

        /// <summary>機器検出時間（秒）</summary>
        public int DetectTime { get; set; }

        /// <summary>ONVIFカメラのみ検出するか</summary>
        public bool DetectOnvifCameraOnly { get; set; }

        /// <summary>バージョンアップ時にログを取得するか</summary>
        public bool FirmUpWithLog { get; set; }

        /// <summary>CU980のバージョンアップ（DefineEx.VersionUpModeCU980 の値）</summary>
        public int CU980VerUp { get; set; }

        /// <summary>ファイル更新の種別（SystemAdmin.VersionUpMode の値）</summary>
        public int FileUpdateCategory { get; set; }

        /// <summary>JPEGダウンロードを640固定にするか</summary>
        public bool JPEGDownload640Fixed { get; set; }

        /// <summary>FTPポート番号</summary>
        public int FTPPortNo { get; set; }

        /// <summary>Telnetポート番号</summary>
        public int TelNetPortNo { get; set; }

        /// <summary>証明書の検証を行うか</summary>
        public bool CertificateValid { get; set; }

        /// <summary>証明書の有効期限を確認するか</summary>
        public bool CertificateValidTime { get; set; }

        #endregion

        #region プロパティ（ネットワークカード）

        /// <summary>選択中のネットワークカード番号（IPv4 インターフェース番号）</summary>
        public int NicNumber { get; set; }

        /// <summary>選択中のネットワークカードのMACアドレス（"-" 区切り）</summary>
        public string NicMacAddr { get; set; }

        /// <summary>選択中のネットワークカードのIPアドレス</summary>
        public string SelIpAddr { get; set; }

        /// <summary>無線のネットワークカードを使ったか</summary>
        public bool Wireless { get; set; }

        #endregion

        #region プロパティ（保存先）

        /// <summary>出力先フォルダ</summary>
        public string OutputDirPath { get; set; }

        #endregion

        #region プロパティ（拡張ソフト・利用規約）

        /// <summary>利用規約に同意したか</summary>
        public bool UseContent { get; set; }

        /// <summary>拡張ソフト認証の利用規約に同意したか</summary>
        public bool ExtAuthUseContent { get; set; }

        /// <summary>拡張ソフトのインストールモード（ExtAppSupportDataClass.KonkaiExtInstallMode の値）</summary>
        public int ExtInstallMode { get; set; }

        /// <summary>KMSダイアログを表示しない確認をしたか</summary>
        public bool IsKmsDialogViewCheck { get; set; }

        #endregion

        #region プロパティ（利用情報）

        /// <summary>匿名データを送信するか</summary>
        public bool SendAnonData { get; set; }

        /// <summary>利用情報送信の確認メッセージの残り回数</summary>
        public int UserInfoMessageCount { get; set; }

        /// <summary>利用者ID</summary>
        public string UserGUID { get; set; }

        /// <summary>利用情報の記録開始日時</summary>
        public string LogStratTime { get; set; }

        /// <summary>利用情報を最後に記録した日（yyyy/MM/dd）</summary>
        public string LogTime { get; set; }

        /// <summary>お知らせを最後に確認した日（yyyyMMdd）</summary>
        public int Advertisement { get; set; }

        #endregion

        #region プロパティ（状態）

        /// <summary>最後の読み込み・保存で起きたエラーの内容</summary>
        [XmlIgnore]
        public string ErrMessage { get; private set; }

        #endregion

        #region コンストラクター

        /// <summary>
        /// 既定値で作成する
        /// </summary>
        public OptionDataClass()
        {
            // Only a Japanese UI culture selects Japanese; every other culture, including neutral
            // or unknown ones, falls back to English.
            Language = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ja"
                ? (int)WordingCtrl.LanguageType.JAPANESE
                : (int)WordingCtrl.LanguageType.ENGLISH;
            CoopBrowser = 0;
            // FontSizeType, ThemeColor and ActionMode start at the values listed in their property
            // comments: size 1, light theme, basic mode.
            FontSizeType = 1;
            ThemeColor = 0;
            ActionMode = 0;
            // The bool options not set here (WordIdDraw, NoDispFirstView, Wireless, the
            // terms-of-use flags and others) keep the false default of the language.
            FirstDetect = true;
            VersionUpCheck = true;
            ParallelCnt = 8;
            PingCheck = true;
            DetectTime = 5;
            CU980VerUp = 0;
            FileUpdateCategory = 0;
            // The standard FTP and Telnet ports, 21 and 23.
            FTPPortNo = 21;
            TelNetPortNo = 23;
            CertificateValid = false;
            CertificateValidTime = false;
            NicNumber = 0;
            NicMacAddr = string.Empty;
            SelIpAddr = string.Empty;
            // The default output folder is an "AdminConsole" folder under the user's Documents
            // folder; CopyFrom keeps this value when the file has none.
            OutputDirPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "AdminConsole");
            // Starts at 9; the property comment calls it the remaining count of the
            // usage-information message.
            UserInfoMessageCount = 9;
            // Every new instance gets a fresh GUID, so an id stays stable only through Load, which
            // keeps the file's value and uses this one only when the file has none.
            UserGUID = Guid.NewGuid().ToString();
            // The current local time in "yyyy/MM/dd HH:mm:ss"; like UserGUID it survives a Load
            // only when the file lacks the value.
            LogStratTime = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
            LogTime = string.Empty;
            Advertisement = 0;
            ErrMessage = string.Empty;
        }

        #endregion

        #region Method

        /// <summary>
        /// 保存ファイルがあるか
        /// </summary>
        /// <param name="dir">フォルダ</param>
        public bool IsExistFile(string dir)
        {
            // Only tests for the file's existence in dir; it says nothing about whether Load will
            // parse it.
            return File.Exists(Path.Combine(dir, FILENAME));
        }

        /// <summary>
        /// 保存ファイルから読み込む
        /// </summary>
        /// <param name="dir">フォルダ</param>
        /// <returns>読み込めたら true。失敗したら false（値は変えず、ErrMessage に理由）</returns>
        public bool Load(string dir)
        {
            string errMessage;
            // The file is read into a separate instance, so a read that fails part way never
            // leaves this object half-filled.
            OptionDataClass data = XmlSettingFile.Read<OptionDataClass>(dir, FILENAME, out errMessage);
            // ErrMessage takes whatever message Read returns, on success as well as on failure, so
            // it always describes the latest attempt.
            ErrMessage = errMessage;
            if (data == null)
            {
                return false;
            }
            // Values are copied into this instance instead of replacing it, so every holder of
            // this reference sees the loaded options.
            CopyFrom(data);
            return true;
        }

        /// <summary>
        /// 保存ファイルに書き込む（フォルダがなければ作る）
        /// </summary>
        /// <param name="dir">フォルダ</param>
        /// <returns>保存できたら true。失敗したら false（ErrMessage に理由）</returns>
        public bool Save(string dir)
        {
            string errMessage;
            // Writes this instance as it stands, including MenuUsedItems built from the current
            // list; the result and message are passed through unchanged.
            bool saved = XmlSettingFile.Write(dir, FILENAME, this, out errMessage);
            ErrMessage = errMessage;
            return saved;
        }

        /// <summary>
        /// 複製する（メニュー利用一覧も別の一覧になる）
        /// </summary>
        public OptionDataClass Clone()
        {
            // MemberwiseClone copies the _menuUsedList reference as well, so without the next line
            // the clone and the original would share one menu list.
            OptionDataClass clone = (OptionDataClass)MemberwiseClone();
            // The getter copies the list into new MenuUsedItem objects and the clone's setter
            // builds new MenuUsedOneData from them, so the clone gets its own list and items.
            clone.MenuUsedItems = MenuUsedItems;
            return clone;
        }

        /// <summary>
        /// 読み込んだ値を写す
        /// </summary>
        private void CopyFrom(OptionDataClass data)
        {
            // ErrMessage is not copied; Load sets it from Read's message instead.
            Language = data.Language;
            CoopBrowser = data.CoopBrowser;
            FontSizeType = data.FontSizeType;
            ThemeColor = data.ThemeColor;
            ActionMode = data.ActionMode;
            WordIdDraw = data.WordIdDraw;
            CamSetNextDraw = data.CamSetNextDraw;
            FirstDetect = data.FirstDetect;
            NoDispFirstView = data.NoDispFirstView;
            VersionUpCheck = data.VersionUpCheck;
            // Going through MenuUsedItems gives this instance its own rebuilt list rather than the
            // loaded instance's list object.
            MenuUsedItems = data.MenuUsedItems;
            ParallelCnt = data.ParallelCnt;
            PingCheck = data.PingCheck;
            DetectTime = data.DetectTime;
            DetectOnvifCameraOnly = data.DetectOnvifCameraOnly;
            FirmUpWithLog = data.FirmUpWithLog;
            CU980VerUp = data.CU980VerUp;
            FileUpdateCategory = data.FileUpdateCategory;
            JPEGDownload640Fixed = data.JPEGDownload640Fixed;
            FTPPortNo = data.FTPPortNo;
            TelNetPortNo = data.TelNetPortNo;
            CertificateValid = data.CertificateValid;
            CertificateValidTime = data.CertificateValidTime;
            NicNumber = data.NicNumber;
            // A missing string in the file reads as null here; the MAC and IP fall back to empty
            // so callers can use them without null checks.
            NicMacAddr = data.NicMacAddr ?? string.Empty;
            SelIpAddr = data.SelIpAddr ?? string.Empty;
            Wireless = data.Wireless;
            // Unlike the NIC strings, a missing output folder keeps this instance's current path
            // (the Documents default for a new instance) rather than becoming empty.
            OutputDirPath = data.OutputDirPath ?? OutputDirPath;
            UseContent = data.UseContent;
            ExtAuthUseContent = data.ExtAuthUseContent;
            ExtInstallMode = data.ExtInstallMode;
            IsKmsDialogViewCheck = data.IsKmsDialogViewCheck;
            SendAnonData = data.SendAnonData;
            UserInfoMessageCount = data.UserInfoMessageCount;
            // Keeps the GUID this instance already has when the file has none, so the user id is
            // never null after a Load.
            UserGUID = data.UserGUID ?? UserGUID;
            LogStratTime = data.LogStratTime ?? LogStratTime;
            // LogTime falls back to empty, which differs from LogStratTime above, where the old
            // value is kept.
            LogTime = data.LogTime ?? string.Empty;
            Advertisement = data.Advertisement;
        }

        #endregion
    }
}
