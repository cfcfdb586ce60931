/*
 * Builds the lists of ViewItemData (an item id plus a value) that the first view, the command bar,
 * the option tabs and the login-user screen are filled from, using _optionData, _itemValue and
 * _authData. It also writes login-user input back into _authData. Each GetItemData_ method creates
 * and returns a new list on every call, and in the first view and the communication tab some
 * entries are placed before others that depend on them. Login names and passwords go through
 * _authMgr.DecodeUserPass on the way out and EncodeUserPass on the way in, with passwords carried
 * as SecureString in between. The option-change flags are plain settable properties that these
 * methods neither read nor write.
 */
using System.Collections.Generic;
using System.Security;
using System.Windows;
using System.Windows.Controls;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcWpfControl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// メインモデル（画面表示データの作成：先頭画面・コマンドバー・オプション画面・ログイン情報）
    /// </summary>
    public partial class MainModel
    {
        #region オプション変更フラグ

        /// <summary>言語が変更された（SetSaveOptionInfo が設定する）</summary>
        public bool OptionChange_Language { get; set; }

        /// <summary>テーマカラーが変更された（SetSaveOptionInfo が設定する）</summary>
        public bool OptionChange_ThemeColor { get; set; }

        /// <summary>フォントサイズが変更された（SetSaveOptionInfo が設定する）</summary>
        public bool OptionChange_FontSize { get; set; }

        /// <summary>ナビゲーションメニュー（動作モード・利用メニュー）が変更された（SetSaveOptionInfo が設定する）</summary>
        public bool OptionChange_NavigationMenu { get; set; }

        /// <summary>使用するNICが変更された（SetSaveOptionInfo が設定する）</summary>
        public bool OptionChange_SelNic { get; set; }

        /// <summary>CU980エリアの表示が変更された（SetSaveOptionInfo が設定する）</summary>
        public bool OptionChange_Cu980AreaVisible { get; set; }

        #endregion

        #region 先頭画面

        /// <summary>
        /// 先頭画面（FirstViewModel）の表示データを作成する
        /// </summary>
        /// <param name="nextVisible">「次へ」ボタンの表示（起動時は Visible、オプション画面では Collapsed）</param>
        /// <returns>表示データ</returns>
        public List<ViewItemData> GetItemData_FirstView(Visibility nextVisible)
        {
            // A new list is built on every call, so the caller can keep it or change it without
            // affecting later calls.
            List<ViewItemData> list = new List<ViewItemData>();

            // NIC一覧の表示モード（無線も使う設定なら全NIC、そうでなければ有線のみ）。
            // FirstViewModel は NetworkMacAddr の処理でこのモードを使うので、必ずその前に置く。
            list.Add(new ViewItemData() { ItemID = (int)AcCommon.ItemID.Navigation.NetworkNic, Value = _optionData.Wireless });

            // 選択中NICのMACアドレス
            list.Add(new ViewItemData() { ItemID = (int)AcCommon.ItemID.Navigation.NetworkMacAddr, Value = _optionData.NicMacAddr ?? string.Empty });

            // 動作モード（0:基本、それ以外:プロ）
            list.Add(new ViewItemData() { ItemID = (int)AcCommon.ItemID.Navigation.StepMode, Value = (_optionData.ActionMode == 0) ? 0 : 1 });

            // 利用メニュー（画面側が書き換えるので、オプション値とは別の一覧で渡す）
            List<MenuUsedOneData> menuUsedList = new List<MenuUsedOneData>();
            // Each entry is copied into a new MenuUsedOneData instance, not just into a new list,
            // so the view flipping IsUsed cannot reach the objects held in
            // _optionData.MenuUsedList. MenuUsedList must not be null, because foreach on null
            // throws; an empty list gives an empty copy.
            foreach (MenuUsedOneData menu in _optionData.MenuUsedList)
            {
                // The copy keeps the source order and keeps duplicate MenuIDs as they are.
                menuUsedList.Add(new MenuUsedOneData(menu.MenuID, menu.IsUsed));
            }
            // The value is a List<MenuUsedOneData>, so the receiving side has to cast it to that
            // type.
            list.Add(new ViewItemData() { ItemID = (int)AcCommon.ItemID.Navigation.Menu, Value = menuUsedList });

            // 起動時の機器検出
            list.Add(new ViewItemData() { ItemID = (int)AcCommon.ItemID.Navigation.DetectDevFlag, Value = _optionData.FirstDetect });

            // 先頭画面を表示しない
            list.Add(new ViewItemData() { ItemID = (int)AcCommon.ItemID.Navigation.NoDispFirstViewFlag, Value = _optionData.NoDispFirstView });

            // HTTPSのみで動作するか
            list.Add(new ViewItemData() { ItemID = (int)AcCommon.ItemID.Navigation.HttpsOnlyFlag, Value = _itemValue.IsHttpOnly });

            // 「次へ」ボタンの表示（NIC選択の表示を上書きするので NetworkMacAddr の後に置く）
            list.Add(new ViewItemData() { ItemID = (int)AcCommon.ItemID.Navigation.VervoseNicInfo, Value = nextVisible });

            // The list always holds eight entries in a fixed order. StepMode is reduced to 0 or 1,
            // so an ActionMode of 2 is shown as 1 (pro), the same as 1.
            return list;
        }

        #endregion

        #region コマンドバー

        /// <summary>
        /// コマンドバー（CommandBarViewModel）の表示データを作成する
        /// </summary>
        /// <returns>表示データ</returns>
        public List<ViewItemData> GetItemData_CommandBarView()
        {
            // The result holds three entries, or four when FilterMgr exists.
            List<ViewItemData> list = new List<ViewItemData>();

            // フィルタ対象列（直近に作成した機器一覧の列。一覧がまだ無い場合は渡さない）
            if (FilterMgr != null)
            {
                // Until FilterMgr is set, Category_FilterList is left out completely rather than
                // sent empty, so receivers must not assume it is present.
                list.Add(new ViewItemData() { ItemID = ViewItemID.Category_FilterList, Value = FilterMgr.MakeFilterItemList() });
            }

            // 機器検出ボタンのメニュー（1番目：機器検出、2番目：IPアドレス範囲指定検出）
            List<MenuItem> detectItems = new List<MenuItem>();
            // These MenuItems carry only a Header. Their position in detectItems is the only thing
            // that tells them apart.
            detectItems.Add(new MenuItem() { Header = GetWord(13050023) });
            detectItems.Add(new MenuItem() { Header = GetWord((int)MainController.WordIds.DetectIpAddrSearchRange) });
            // MenuItem is a WPF element tied to the dispatcher of the thread that creates it, so
            // the view must use these items on that same thread.
            list.Add(new ViewItemData() { ItemID = ViewItemID.CommandBar_DetectDevice, Value = detectItems });

            // 更新ボタンのメニュー（1番目：機器情報の更新、2番目：画像の更新）
            List<MenuItem> updateItems = new List<MenuItem>();
            // Two new MenuItem instances are made on every call, and their order matters here just
            // as it does for the detect menu.
            updateItems.Add(new MenuItem() { Header = GetWord((int)MainController.WordIds.UpdateDevData) });
            updateItems.Add(new MenuItem() { Header = GetWord((int)MainController.WordIds.TitleImage) });
            // A fresh list is passed on each call, so a view that keeps the old list does not see
            // the new headers.
            list.Add(new ViewItemData() { ItemID = ViewItemID.CommandBar_UpdateDeviceData, Value = updateItems });

            // 評価版の表示
            list.Add(new ViewItemData() { ItemID = ViewItemID.CommandBar_EvalutionNotification, Value = _itemValue.EvaluationFlag ? Visibility.Visible : Visibility.Collapsed });

            // Collapsed is used rather than Hidden, so the notice takes no layout space when
            // EvaluationFlag is false.
            return list;
        }

        #endregion

        #region オプション画面

        /// <summary>
        /// オプション（通信設定）画面の表示データを作成する
        /// </summary>
        /// <returns>表示データ</returns>
        public List<ViewItemData> GetItemData_OputinTransInfoData()
        {
            // Twelve entries are built. Values are passed as stored, without range checks.
            List<ViewItemData> list = new List<ViewItemData>();

            // 同時処理数の選択肢（1..上限）と選択値
            list.Add(new ViewItemData() { ItemID = (int)CategoryID.Transinfo_WorkNo, Value = _itemValue.MaxParallel });
            // MaxParallel is the upper bound of the choices, and ParallelCnt is the selected
            // count. Nothing here clamps ParallelCnt into 1..MaxParallel.
            list.Add(new ViewItemData() { ItemID = (int)CategoryID.Transinfo_ConnectedWorkNo, Value = _optionData.ParallelCnt });

            // 検出時間・起動時のPing確認
            list.Add(new ViewItemData() { ItemID = (int)CategoryID.NwSearchTime, Value = _optionData.DetectTime });
            // DetectTime and PingCheck are passed exactly as they are stored in the option data.
            list.Add(new ViewItemData() { ItemID = (int)CategoryID.PingBootCheck, Value = _optionData.PingCheck });

            // 無線NICも使うか（アダプタ一覧の作成条件なので MAC アドレスより前に置く）
            list.Add(new ViewItemData() { ItemID = (int)CategoryID.Transinfo_WiredNic, Value = _optionData.Wireless });

            // 使用するアダプタ（一覧上の位置と MAC アドレス）
            NetworkCardDataClass nicCard = new NetworkCardDataClass();
            // A new NetworkCardDataClass is created on each call, and the stored MAC address is
            // located by its position in NicList. An adapter that is no longer present gives a
            // negative index.
            int nicIndex = nicCard.NicList.IndexOf(nicCard.GetNicInfo(_optionData.NicMacAddr));
            // A negative index is replaced by 0, so the first adapter is preselected. For example,
            // if the saved MAC belongs to an adapter that has been removed, the index is -1 and
            // the view gets 0.
            list.Add(new ViewItemData() { ItemID = (int)CategoryID.NetWorkNic, Value = (nicIndex < 0) ? 0 : nicIndex });
            // A null MAC address is sent as an empty string, so the view always receives a string.
            list.Add(new ViewItemData() { ItemID = (int)CategoryID.Transinfo_MacAddr, Value = _optionData.NicMacAddr ?? string.Empty });

            // バージョンアップ時のログ取得・CU980のバージョンアップ（1:する 0:しない）
            list.Add(new ViewItemData() { ItemID = (int)CategoryID.Sc10ForceUpdate, Value = _optionData.FirmUpWithLog });
            // Only a stored value of exactly 1 gives 1; any other value, such as 2 or -1, gives 0.
            list.Add(new ViewItemData() { ItemID = (int)CategoryID.Cu980AreaVisible, Value = (_optionData.CU980VerUp == 1) ? 1 : 0 });

            // サーバ証明書の検証
            list.Add(new ViewItemData() { ItemID = (int)CategoryID.VisibilCertValidInfo, Value = Visibility.Visible });
            // The certificate validation area is always made visible, whatever the option values
            // are.
            list.Add(new ViewItemData() { ItemID = (int)CategoryID.CertValid_valid, Value = _optionData.CertificateValid });
            // The validation flag and validation time follow the visibility entry and are passed
            // without conversion.
            list.Add(new ViewItemData() { ItemID = (int)CategoryID.CertValid_ValidTime, Value = _optionData.CertificateValidTime });

            // The order of the entries is WiredNic first, then the adapter index and MAC.
            return list;
        }

        /// <summary>
        /// オプション（保存先）画面の表示データを作成する
        /// </summary>
        /// <returns>表示データ</returns>
        public List<ViewItemData> GetItemData_OputinSavePathData()
        {
            // Three entries are built. The boolean JPEGDownload640Fixed is turned into 1 (VGA
            // fixed) or 0 (megapixel), and a null output folder becomes an empty string.
            List<ViewItemData> list = new List<ViewItemData>();

            // 出力先フォルダ
            list.Add(new ViewItemData() { ItemID = UserItemID.ImageSaveFolderPath, Value = _optionData.OutputDirPath ?? string.Empty });

            // 保存する画像の解像度（0:メガピクセル 1:VGA固定）
            list.Add(new ViewItemData() { ItemID = UserItemID.RecordSavedResolution, Value = _optionData.JPEGDownload640Fixed ? 1 : 0 });

            // メッセージボックスのテーマ
            list.Add(new ViewItemData() { ItemID = UserItemID.MessageBoxTheme, Value = ThemeLorD });

            // ThemeLorD is passed unchanged as the message box theme.
            return list;
        }

        /// <summary>
        /// オプション（一般）画面の表示データを作成する
        /// </summary>
        /// <returns>表示データ</returns>
        public List<ViewItemData> GetItemData_OputinGeneralData()
        {
            // Four selection values are passed as stored, with no defaults applied.
            List<ViewItemData> list = new List<ViewItemData>();

            // The language, browser, font size and theme color values are raw option values, and
            // the view maps them to its selections.
            list.Add(new ViewItemData() { ItemID = (int)DatasetItem.ItemOption.LanguageSelId, Value = _optionData.Language });
            list.Add(new ViewItemData() { ItemID = (int)DatasetItem.ItemOption.CoopBrowserSelId, Value = _optionData.CoopBrowser });
            list.Add(new ViewItemData() { ItemID = (int)DatasetItem.ItemOption.FontSizeSelId, Value = _optionData.FontSizeType });
            list.Add(new ViewItemData() { ItemID = (int)DatasetItem.ItemOption.ThemeColorSelId, Value = _optionData.ThemeColor });

            // Nothing in this method sets the OptionChange_ flags.
            return list;
        }

        /// <summary>
        /// オプション（バージョン情報）画面の表示データを作成する
        /// </summary>
        /// <returns>表示データ</returns>
        public List<ViewItemData> GetItemData_OputinVersionInfoData()
        {
            // Null version and URL values become empty strings, so the bound text shows nothing
            // rather than null.
            List<ViewItemData> list = new List<ViewItemData>();

            // 最新バージョン（ツール更新確認で取得した値）
            list.Add(new ViewItemData()
            {
                ItemID = (int)DataKind.UD005.OptionVersionInfoView.OptionVersionInfoView.Display.VersionInfo,
                Value = _itemValue.ToolVer_New ?? string.Empty,
            });

            // 最新版の取得先
            list.Add(new ViewItemData()
            {
                ItemID = (int)DataKind.UD005.OptionVersionInfoView.OptionVersionInfoView.Display.HyperTelLink,
                Value = _itemValue.ToolDownloadURL ?? string.Empty,
            });

            // Both values come from _itemValue and are read as they stand at call time.
            return list;
        }

        #endregion

        #region ログインユーザー画面

        /// <summary>
        /// ログインユーザー画面（EntryLoginUserViewModel）の表示データを作成する。
        /// 保存済みのログイン情報（カメラ・レコーダー・その他）を渡す。
        /// </summary>
        /// <param name="nextVisible">「次へ」ボタンの表示</param>
        /// <returns>表示データ</returns>
        public List<ViewItemData> GetItemData_EntryLoginUserView(Visibility nextVisible)
        {
            // Seven entries are built: three user names as plain strings, three passwords as
            // SecureString, and the visibility of the next button.
            List<ViewItemData> list = new List<ViewItemData>();

            // The stored camera user name goes through _authMgr.DecodeUserPass before it is shown.
            list.Add(new ViewItemData() { ItemID = (int)AcWpfControl.EntryLoginUserViewModel.ItemID.CamUserName, Value = _authMgr.DecodeUserPass(_authData.Camera.User) });
            // The decoded password is copied into a new SecureString, and MakeSecureString turns a
            // null result into an empty one.
            list.Add(new ViewItemData() { ItemID = (int)AcWpfControl.EntryLoginUserViewModel.ItemID.CamPassword, Value = MakeSecureString(_authMgr.DecodeUserPass(_authData.Camera.Password)) });
            // The recorder and other-device entries follow the same decode pattern as the camera.
            list.Add(new ViewItemData() { ItemID = (int)AcWpfControl.EntryLoginUserViewModel.ItemID.RecUserName, Value = _authMgr.DecodeUserPass(_authData.RecNX.User) });
            list.Add(new ViewItemData() { ItemID = (int)AcWpfControl.EntryLoginUserViewModel.ItemID.RecPassword, Value = MakeSecureString(_authMgr.DecodeUserPass(_authData.RecNX.Password)) });
            list.Add(new ViewItemData() { ItemID = (int)AcWpfControl.EntryLoginUserViewModel.ItemID.OtherUserName, Value = _authMgr.DecodeUserPass(_authData.Others.User) });
            list.Add(new ViewItemData() { ItemID = (int)AcWpfControl.EntryLoginUserViewModel.ItemID.OtherPassword, Value = MakeSecureString(_authMgr.DecodeUserPass(_authData.Others.Password)) });
            // nextVisible is passed through unchanged.
            list.Add(new ViewItemData() { ItemID = (int)AcWpfControl.EntryLoginUserViewModel.ItemID.BtnNextVisible, Value = nextVisible });

            // The SecureString objects created here are not disposed by this method.
            return list;
        }

        /// <summary>
        /// ログインユーザー画面の入力値を保存する（暗号化して認証情報ファイルに書く）
        /// </summary>
        /// <param name="itemDataList">EntryLoginUserViewModel.GetItemData の値</param>
        public void SetItemData_EntryLoginUserView(List<ViewItemData> itemDataList)
        {
            // With a null list the method returns early, and SaveAuthData is not called.
            if (itemDataList == null)
            {
                return;
            }

            // Items are applied in list order, so if the same id appears twice, the later value
            // wins.
            foreach (ViewItemData data in itemDataList)
            {
                // Casting an int to the enum never fails. Ids with no case, such as
                // BtnNextVisible, match nothing and are ignored.
                switch ((AcWpfControl.EntryLoginUserViewModel.ItemID)data.ItemID)
                {
                    case AcWpfControl.EntryLoginUserViewModel.ItemID.CamUserName:
                        // A value that is not a string, including null, is stored as the encoded
                        // form of an empty string, which replaces the previous name.
                        _authData.Camera.User = _authMgr.EncodeUserPass(data.Value as string ?? string.Empty);
                        break;
                    case AcWpfControl.EntryLoginUserViewModel.ItemID.CamPassword:
                        // ToPlainString accepts either a SecureString or a string, so the view may
                        // return either for a password.
                        _authData.Camera.Password = _authMgr.EncodeUserPass(ToPlainString(data.Value));
                        break;
                    case AcWpfControl.EntryLoginUserViewModel.ItemID.RecUserName:
                        _authData.RecNX.User = _authMgr.EncodeUserPass(data.Value as string ?? string.Empty);
                        break;
                    case AcWpfControl.EntryLoginUserViewModel.ItemID.RecPassword:
                        // Recorder fields are written in the same way as camera fields.
                        _authData.RecNX.Password = _authMgr.EncodeUserPass(ToPlainString(data.Value));
                        break;
                    case AcWpfControl.EntryLoginUserViewModel.ItemID.OtherUserName:
                        _authData.Others.User = _authMgr.EncodeUserPass(data.Value as string ?? string.Empty);
                        break;
                    case AcWpfControl.EntryLoginUserViewModel.ItemID.OtherPassword:
                        // Only fields whose ids appear in the list are changed; the others keep
                        // their current values.
                        _authData.Others.Password = _authMgr.EncodeUserPass(ToPlainString(data.Value));
                        break;
                }
            }

            // SaveAuthData runs once, after every item has been applied, even if no item matched a
            // case.
            SaveAuthData();
        }

        /// <summary>
        /// 文字列から SecureString を作る
        /// </summary>
        private static SecureString MakeSecureString(string text)
        {
            // The caller owns the returned SecureString.
            SecureString secure = new SecureString();
            // A null text gives an empty SecureString.
            SecureStringEx.AppendString(secure, text ?? string.Empty);
            return secure;
        }

        /// <summary>
        /// SecureString（または文字列）の値を文字列で返す
        /// </summary>
        private static string ToPlainString(object value)
        {
            SecureString secure = value as SecureString;
            if (secure != null)
            {
                // The SecureString case is checked first, and its contents are returned as a plain
                // string.
                return SecureStringEx.ConvertToString(secure);
            }
            // Anything that is neither a SecureString nor a string, such as null or a number,
            // gives an empty string.
            return value as string ?? string.Empty;
        }

        #endregion
    }
}
