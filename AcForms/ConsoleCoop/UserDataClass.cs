/*
 * Counts how often each main-window button and each menu item is used, and stores the counters in
 * one XML file through XmlSettingFile. The two counter groups are nested classes serialized as
 * child elements of the UserData root. ErrMessage is left out of the file and only reports the
 * last Load or Save. A caller can check IsExistFile, Load the saved counts, increment properties
 * and Save, which rewrites the whole file from this instance.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Lorvolin.Bus.AdminConsole.AcCommon;

namespace Lorvolin.Bus.AdminConsole.AcForms.ConsoleCoop
{
    /// <summary>
    /// 利用統計(ボタン・メニューの押下回数)
    /// アプリデータフォルダの FILENAME に XML で保存する。
    /// </summary>
    [XmlRoot("UserData")]
    public class UserDataClass
    {
        #region Const
        /// <summary>保存ファイル名</summary>
        public const string FILENAME = "UserData.xml";
        #endregion

        #region class宣言
        /// <summary>
        /// ボタンの押下回数
        /// </summary>
        public class ButtonClickedCount
        {
            /// <summary>MainWindow_NewData の押下回数</summary>
            public int MainWindow_NewData { get; set; }
            /// <summary>MainWindow_FileOpen の押下回数</summary>
            public int MainWindow_FileOpen { get; set; }
            /// <summary>MainWindow_FileSave の押下回数</summary>
            public int MainWindow_FileSave { get; set; }
            /// <summary>MainWindow_Manual の押下回数</summary>
            public int MainWindow_Manual { get; set; }
            /// <summary>MainWindow_Opution の押下回数</summary>
            public int MainWindow_Opution { get; set; }
            /// <summary>NavigationView_Selected の押下回数</summary>
            public int NavigationView_Selected { get; set; }
            /// <summary>CommandBar_Detect の押下回数</summary>
            public int CommandBar_Detect { get; set; }
            /// <summary>CommandBar_DeviceAdd の押下回数</summary>
            public int CommandBar_DeviceAdd { get; set; }
            /// <summary>CommandBar_IPRange の押下回数</summary>
            public int CommandBar_IPRange { get; set; }
            /// <summary>CommandBar_UpdateDevData の押下回数</summary>
            public int CommandBar_UpdateDevData { get; set; }
        }

        /// <summary>
        /// メニューの選択回数
        /// </summary>
        public class MenuClickedCount
        {
            /// <summary>IpSetting の選択回数</summary>
            public int IpSetting { get; set; }
            /// <summary>AdminUser の選択回数</summary>
            public int AdminUser { get; set; }
            /// <summary>CamSetting の選択回数</summary>
            public int CamSetting { get; set; }
            /// <summary>RecSetting の選択回数</summary>
            public int RecSetting { get; set; }
            /// <summary>CgiListSend の選択回数</summary>
            public int CgiListSend { get; set; }
            /// <summary>CaCertificate の選択回数</summary>
            public int CaCertificate { get; set; }
            /// <summary>ExtensionInstall の選択回数</summary>
            public int ExtensionInstall { get; set; }
            /// <summary>ExtensionUnInstall の選択回数</summary>
            public int ExtensionUnInstall { get; set; }
            /// <summary>ExtensionSetting の選択回数</summary>
            public int ExtensionSetting { get; set; }
            /// <summary>ExtensionKeyIssue の選択回数</summary>
            public int ExtensionKeyIssue { get; set; }
            /// <summary>ExtensionKeyEntry の選択回数</summary>
            public int ExtensionKeyEntry { get; set; }
            /// <summary>ExtensionEdgeContainer の選択回数</summary>
            public int ExtensionEdgeContainer { get; set; }
            /// <summary>CamStatusDisp の選択回数</summary>
            public int CamStatusDisp { get; set; }
            /// <summary>Download の選択回数</summary>
            public int Download { get; set; }
            /// <summary>Upload の選択回数</summary>
            public int Upload { get; set; }
            /// <summary>FirmVerUp の選択回数</summary>
            public int FirmVerUp { get; set; }
            /// <summary>Initialize の選択回数</summary>
            public int Initialize { get; set; }
            /// <summary>Initialize_pro の選択回数</summary>
            public int Initialize_pro { get; set; }
            /// <summary>ONVIFIPSetting の選択回数</summary>
            public int ONVIFIPSetting { get; set; }
            /// <summary>ONVIFMaintenance の選択回数</summary>
            public int ONVIFMaintenance { get; set; }
            /// <summary>ReworkWizard の選択回数</summary>
            public int ReworkWizard { get; set; }
        }
        #endregion

        #region コンストラクター
        /// <summary>
        /// コンストラクター(回数はすべて0)
        /// </summary>
        public UserDataClass()
        {
            // Both groups are created here so counters can be incremented right after
            // construction; XmlSerializer also uses this constructor, so a counter missing from
            // the file stays 0.
            ButtonClicked = new ButtonClickedCount();
            MenuClicked = new MenuClickedCount();
            ErrMessage = string.Empty;
        }
        #endregion

        #region Property
        /// <summary>ボタンの押下回数</summary>
        public ButtonClickedCount ButtonClicked { get; set; }

        /// <summary>メニューの選択回数</summary>
        public MenuClickedCount MenuClicked { get; set; }

        /// <summary>最後の読み込み・保存で起きたエラーの内容</summary>
        [XmlIgnore]
        public string ErrMessage { get; private set; }
        #endregion

        #region Method
        /// <summary>
        /// 保存ファイルがあるか
        /// </summary>
        /// <param name="dir">フォルダ</param>
        public bool IsExistFile(string dir)
        {
            // Only checks that the file exists in dir, not that it can be read or parsed, so Load
            // can still fail after this returns true.
            return File.Exists(Path.Combine(dir, FILENAME));
        }

        /// <summary>
        /// 保存ファイルから回数を読み込む
        /// </summary>
        /// <param name="dir">フォルダ</param>
        /// <returns>読み込めたら true。失敗したら false(回数は変えず、ErrMessage に理由)</returns>
        public bool Load(string dir)
        {
            string errMessage;
            // Read returns null with a reason for a missing file, an access error or XML that does
            // not deserialize, and an empty reason on success.
            UserDataClass data = XmlSettingFile.Read<UserDataClass>(dir, FILENAME, out errMessage);
            // ErrMessage is overwritten on every call, so a successful Load clears an earlier
            // error.
            ErrMessage = errMessage;
            if (data == null)
            {
                // On failure the current counters stay unchanged, e.g. the zeros from the
                // constructor when no file has been saved yet.
                return false;
            }
            // Only the two groups are copied from the loaded instance; the ?? keeps both non-null
            // after a successful Load even if the file gave a null group.
            ButtonClicked = data.ButtonClicked ?? new ButtonClickedCount();
            MenuClicked = data.MenuClicked ?? new MenuClickedCount();
            return true;
        }

        /// <summary>
        /// 回数を保存ファイルに書き込む(フォルダがなければ作る)
        /// </summary>
        /// <param name="dir">フォルダ</param>
        /// <returns>保存できたら true。失敗したら false(ErrMessage に理由)</returns>
        public bool Save(string dir)
        {
            string errMessage;
            // Passing this serializes the whole instance, so both groups are written together;
            // Write opens with FileMode.Create, which replaces an earlier file instead of
            // appending.
            bool saved = XmlSettingFile.Write(dir, FILENAME, this, out errMessage);
            ErrMessage = errMessage;
            // A failed save leaves the counters in memory unchanged, so the caller can call Save
            // again later.
            return saved;
        }
        #endregion
    }
}
