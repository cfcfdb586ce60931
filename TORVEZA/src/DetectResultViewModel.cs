/*
 * Backs a screen where the user enters a user name and password for three credential groups
 * (camera, recorder, other), sets two check options and presses Next. The host pushes values in
 * through SetItemData by numeric item ID and reads them back through GetItemData under the same
 * seven IDs. Every credential setter, whether driven by SetItemData, the constructor or view
 * bindings, re-runs ChangeEnableBtnNext, which recomputes BtnEnabled from all six values at once.
 * The constructor fixes the start-up order: empty credentials first, then the command, wording,
 * margins, view size and input limits. Pressing Next only raises admin console event 1082.
 */
using System.Collections.Generic;
using System.Windows;
using System.Security;

using Lorvolin.Bus.AdminConsole.AcWpfControl;

using Common = Lorvolin.Bus.AdminConsole.AcCommon;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    ///  検出結果画面ViewModel
    /// </summary>
    public class DetectResultViewModel : ViewModelBase
    {
        /// <summary>
        /// WordModel_DetectResultViewクラス
        /// </summary>
        public class WordModel_DetectResultView
        {
            /// <summary>
            /// メッセージ
            /// </summary>
            public string Message { get; set; }

            /// <summary>
            /// カメラ
            /// </summary>
            public string Camera { get; set; }

            /// <summary>
            /// カメラ_ユーザー名
            /// </summary>
            public string CamUserName_hint { get; set; }

            /// <summary>
            /// カメラ_パスワード
            /// </summary>
            public string CamPassword_hint { get; set; }

            /// <summary>
            /// レコーダー
            /// </summary>
            public string Recorder { get; set; }

            /// <summary>
            /// レコーダー_ユーザー名
            /// </summary>
            public string RecUserName_hint { get; set; }

            /// <summary>
            /// レコーダー_パスワード
            /// </summary>
            public string RecPassword_hint { get; set; }

            /// <summary>
            /// その他
            /// </summary>
            public string Other { get; set; }

            /// <summary>
            /// その他_ユーザー名
            /// </summary>
            public string OtherUserName_hint { get; set; }

            /// <summary>
            /// その他_パスワード
            /// </summary>
            public string OtherPassword_hint { get; set; }

            /// <summary>
            /// パスワードを表示する
            /// </summary>
            public string PasswordDraw { get; set; }

            /// <summary>
            /// 今後は検出句績を利用する
            /// </summary>
            public string UseContent { get; set; }

            /// <summary>
            /// 次へボタン
            /// </summary>
            public string Next { get; set; }

            // マルチブランド対応 Add Start
            /// <summary>
            /// 次へボタン ツールチップ
            /// </summary>
            public string GetInfoStartTooltip { get; set; }
            // マルチブランド対応 Add End

            /// <summary>
            /// 文言情報を取得します
            /// </summary>
            public void SetWord()
            {
                // マルチブランド対応 Add Start
                Message = Common.SharedInstance.Wording.GetWord(13192002);
                // マルチブランド対応 Add End
                Camera = Common.SharedInstance.Wording.GetWord(11130005);
                // The user-name and password hints for all three groups read the same two word
                // IDs, so the three groups always show identical hint text unless one of these IDs
                // is changed for a single group.
                CamUserName_hint = Common.SharedInstance.Wording.GetWord(11130001);
                CamPassword_hint = Common.SharedInstance.Wording.GetWord(11130002);
                Recorder = Common.SharedInstance.Wording.GetWord(11130006);
                RecUserName_hint = Common.SharedInstance.Wording.GetWord(11130001);
                RecPassword_hint = Common.SharedInstance.Wording.GetWord(11130002);
                Other = Common.SharedInstance.Wording.GetWord(11130007);
                OtherUserName_hint = Common.SharedInstance.Wording.GetWord(11130001);
                OtherPassword_hint = Common.SharedInstance.Wording.GetWord(11130002);
                PasswordDraw = Common.SharedInstance.Wording.GetWord(13020001);
                UseContent = Common.SharedInstance.Wording.GetWord(13020004);
                // Each property is filled from Wording.GetWord at call time, so calling SetWord
                // again reloads every string from the current wording source.
                Next = Common.SharedInstance.Wording.GetWord(11140005);
                // マルチブランド対応 Add Start
                GetInfoStartTooltip = Common.SharedInstance.Wording.GetWord(13060010);
                // マルチブランド対応 Add End
            }
        }

        /// <summary>
        /// ViewWidth
        /// </summary>
        private const int VIEWWIDTHBASE = 430;

        /// <summary>
        /// ViewHeight
        /// </summary>
        private const int VIEWHEIGHTBASE = 770;

        /// <summary>
        /// WordModel_DetectResultView
        /// </summary>
        private WordModel_DetectResultView _wordModel;

        /// <summary>
        /// CamUserName
        /// </summary>
        private string _camUserName;

        /// <summary>
        /// カメラパスワード
        /// </summary>
        private SecureString _camPassword;

        /// <summary>
        /// レコーダーユーザー名
        /// </summary>
        private string _recUserName;

        /// <summary>
        /// レコーダーパスワード
        /// </summary>
        private SecureString _recPassword;

        /// <summary>
        /// その他ユーザー名
        /// </summary>
        private string _otherUserName;

        /// <summary>
        /// その他パスワード
        /// </summary>
        private SecureString _otherPassword;

        /// <summary>
        /// カメラ_ユーザー名の入力制限のデータ
        /// </summary>
        private InputLimitSettings _camUserNameInputLimit;

        /// <summary>
        /// カメラ_パスワードの入力制限のデータ
        /// </summary>
        private InputLimitSettings _camPasswordInputLimit;

        /// <summary>
        /// レコーダー_ユーザー名の入力制限のデータ
        /// </summary>
        private InputLimitSettings _recUserNameInputLimit;

        /// <summary>
        /// レコーダー_パスワードの入力制限のデータ
        /// </summary>
        private InputLimitSettings _recPasswordInputLimit;

        /// <summary>
        /// その他_ユーザー名の入力制限のデータ
        /// </summary>
        private InputLimitSettings _otherUserNameInputLimit;

        /// <summary>
        /// その他_パスワードの入力制限のデータ
        /// </summary>
        private InputLimitSettings _otherPasswordInputLimit;

        /// <summary>
        /// PasswordDraw
        /// </summary>
        private bool _passwordDraw;

        /// <summary>
        /// UseContent
        /// </summary>
        private bool _useContent;

        /// <summary>
        /// btnEnabled
        /// </summary>
        private bool _btnEnabled;

        /// <summary>
        /// NextCommand
        /// </summary>
        public DelegateCommand NextCommand { get; private set; }

        /// <summary>
        /// WordModel
        /// </summary>
        public WordModel_DetectResultView WordModel
        {
            // The WordModel setter raises no PropertyChanged, so the outer SetWord raises
            // "WordModel" itself once the strings are filled.
            get { return _wordModel; }
            set { _wordModel = value; }
        }

        /// <summary>
        /// The six credential properties share one pattern: store the value, notify the view, then
        /// re-evaluate whether Next is allowed from all six values, not just the one that changed.
        /// </summary>
        public string CamUserName
        {
            get
            {
                return _camUserName;
            }
            set
            {
                // There is no equality check, so assigning the same value still raises the
                // notification and repeats the button check.
                _camUserName = value;
                RaisePropertyChanged("CamUserName");
                ChangeEnableBtnNext();
            }
        }
        /// <summary>
        /// Only replacing the SecureString reference passes through this setter; characters
        /// appended to or removed from the same instance do not run it, so the button check runs
        /// again only when a new instance is assigned.
        /// </summary>
        public SecureString CamPassword
        {
            get
            {
                return _camPassword;
            }
            set
            {
                _camPassword = value;
                RaisePropertyChanged("CamPassword");
                ChangeEnableBtnNext();
            }
        }
        public string RecUserName
        {
            get
            {
                return _recUserName;
            }
            set
            {
                _recUserName = value;
                RaisePropertyChanged("RecUserName");
                ChangeEnableBtnNext();
            }
        }
        public SecureString RecPassword
        {
            get
            {
                return _recPassword;
            }
            set
            {
                _recPassword = value;
                RaisePropertyChanged("RecPassword");
                ChangeEnableBtnNext();
            }
        }
        public string OtherUserName
        {
            get
            {
                return _otherUserName;
            }
            set
            {
                _otherUserName = value;
                RaisePropertyChanged("OtherUserName");
                ChangeEnableBtnNext();
            }
        }
        public SecureString OtherPassword
        {
            get
            {
                return _otherPassword;
            }
            set
            {
                _otherPassword = value;
                RaisePropertyChanged("OtherPassword");
                ChangeEnableBtnNext();
            }
        }
        /// <summary>
        /// The six input-limit properties only notify the view; they play no part in the Next
        /// button check.
        /// </summary>
        public InputLimitSettings CamUserNameInputLimit
        {
            get
            {
                return _camUserNameInputLimit;
            }
            set
            {
                _camUserNameInputLimit = value;
                RaisePropertyChanged("CamUserNameInputLimit");
            }
        }
        public InputLimitSettings CamPasswordInputLimit
        {
            get
            {
                return _camPasswordInputLimit;
            }
            set
            {
                _camPasswordInputLimit = value;
                RaisePropertyChanged("CamPasswordInputLimit");
            }
        }
        public InputLimitSettings RecUserNameInputLimit
        {
            get
            {
                return _recUserNameInputLimit;
            }
            set
            {
                _recUserNameInputLimit = value;
                RaisePropertyChanged("RecUserNameInputLimit");
            }
        }
        public InputLimitSettings RecPasswordInputLimit
        {
            get
            {
                return _recPasswordInputLimit;
            }
            set
            {
                _recPasswordInputLimit = value;
                RaisePropertyChanged("RecPasswordInputLimit");
            }
        }
        public InputLimitSettings OtherUserNameInputLimit
        {
            get
            {
                return _otherUserNameInputLimit;
            }
            set
            {
                _otherUserNameInputLimit = value;
                RaisePropertyChanged("OtherUserNameInputLimit");
            }
        }
        public InputLimitSettings OtherPasswordInputLimit
        {
            get
            {
                return _otherPasswordInputLimit;
            }
            set
            {
                _otherPasswordInputLimit = value;
                RaisePropertyChanged("OtherPasswordInputLimit");
            }
        }

        /// <summary>
        /// PasswordDrow
        /// </summary>
        public bool PasswordDraw
        {
            // PasswordDraw is a plain notifying flag; neither the button check nor GetItemData
            // reads it.
            get { return _passwordDraw; }
            set
            {
                _passwordDraw = value;
                RaisePropertyChanged("PasswordDraw");
            }
        }

        /// <summary>
        /// UseContent
        /// </summary>
        public bool UseContent
        {
            // UseContent is loaded from item 10317 in SetItemData and returned under the same ID
            // by GetItemData.
            get { return _useContent; }
            set
            {
                _useContent = value;
                RaisePropertyChanged("UseContent");
            }
        }

        /// <summary>
        /// btnEnabled
        /// </summary>
        public bool BtnEnabled
        {
            // The setter is public, but any later credential change overwrites the value, because
            // ChangeEnableBtnNext assigns BtnEnabled unconditionally.
            get { return _btnEnabled; }
            set
            {
                _btnEnabled = value;
                RaisePropertyChanged("BtnEnabled");
            }
        }

        /// <summary>
        /// Margin_lblMessage
        /// </summary>
        public Thickness Margin_lblMessage { get; set; }

        /// <summary>
        /// Margin_cdEditArea   
        /// </summary>
        public Thickness Margin_cdEditArea { get; set; }

        /// <summary>
        /// Margin_cdPanel   
        /// </summary>
        public Thickness Margin_cdPanel { get; set; }

        /// <summary>
        /// Margin_cdEditGrid   
        /// </summary>
        public Thickness Margin_cdEditGrid { get; set; }

        /// <summary>
        /// Margin_pnCamera   
        /// </summary>
        public Thickness Margin_pnCamera { get; set; }

        /// <summary>
        /// Margin_txtCamUserName  
        /// </summary>
        public Thickness Margin_txtCamUserName { get; set; }

        /// <summary>
        /// Margin_txtCamPassword  
        /// </summary>
        public Thickness Margin_txtCamPassword { get; set; }

        /// <summary>
        /// Margin_pnRecorder  
        /// </summary>
        public Thickness Margin_pnRecorder { get; set; }

        /// <summary>
        /// Margin_txtRecUserName  
        /// </summary>
        public Thickness Margin_txtRecUserName { get; set; }


        /// <summary>
        /// Margin_txtRecPassword  
        /// </summary>
        public Thickness Margin_txtRecPassword { get; set; }

        /// <summary>
        /// Margin_pnOther  
        /// </summary>
        public Thickness Margin_pnOther { get; set; }

        /// <summary>
        /// Margin_txtOtherUserName  
        /// </summary>
        public Thickness Margin_txtOtherUserName { get; set; }

        /// <summary>
        /// Margin_txtOtherPassword  
        /// </summary>
        public Thickness Margin_txtOtherPassword { get; set; }

        /// <summary>
        /// Margin_pnCheckArea   
        /// </summary>
        public Thickness Margin_pnCheckArea { get; set; }

        /// <summary>
        /// Margin_chkPasswordDraw   
        /// </summary>
        public Thickness Margin_chkPasswordDraw { get; set; }

        /// <summary>
        /// Margin_chkUseContent   
        /// </summary>
        public Thickness Margin_chkUseContent { get; set; }

        /// <summary>
        /// Margin_btnNext   
        /// </summary>
        public Thickness Margin_btnNext { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DetectResultViewModel()
        {
            // 初期値設定
            CamUserName = string.Empty;
            // Each of these assignments already runs ChangeEnableBtnNext while the password fields
            // are still null; the button check tolerates this because it tests every password for
            // null before converting it.
            RecUserName = string.Empty;
            OtherUserName = string.Empty;

            // まずは空で生成しておく
            CamPassword = new SecureString();
            // After the third password is set, all three user names are empty, so the first rule
            // in ChangeEnableBtnNext leaves BtnEnabled false at start-up.
            RecPassword = new SecureString();
            OtherPassword = new SecureString();

            //ボタンコマンドに処理を登録
            NextCommand = new DelegateCommand(this.NextCommandProcess);

            //文言情報を生成
            WordModel = new WordModel_DetectResultView();
            // This call must follow the creation of WordModel, because the override calls
            // WordModel.SetWord and would hit a null reference if the order were swapped.
            SetWord();

            // Margins and the base size of 430 by 770 are applied once here; the margin properties
            // are auto-properties without notification, so reassigning them after the view is
            // bound does not reach the view.
            SetMargin();
            SetViewWidth(VIEWWIDTHBASE);
            SetViewHeight(VIEWHEIGHTBASE);

            //インスタンス化
            CamUserNameInputLimit = Utility.CreateInputLimit(10358);
            // One limit object is built per text box from consecutive IDs 10358 to 10363, in the
            // order camera user, camera password, recorder user, recorder password, other user,
            // other password; the ID order must match that box order.
            CamPasswordInputLimit = Utility.CreateInputLimit(10359);
            RecUserNameInputLimit = Utility.CreateInputLimit(10360);
            RecPasswordInputLimit = Utility.CreateInputLimit(10361);
            OtherUserNameInputLimit = Utility.CreateInputLimit(10362);
            OtherPasswordInputLimit = Utility.CreateInputLimit(10363);
        }

        /// <summary>
        /// 画面文言初期化
        /// </summary>
        public override void SetWord()
        {
            // WordModel must already exist when this runs; the constructor guarantees this on the
            // first call.
            WordModel.SetWord();
            RaisePropertyChanged("WordModel");
        }

        /// <summary>
        /// マージン設定
        /// </summary>
        public void SetMargin()
        {
            // Each margin is given in left, top, right, bottom order.
            Margin_lblMessage = new Thickness(Margin12pxW, Margin16pxH, Margin12pxW, Margin20pxH);
            Margin_cdEditArea = new Thickness(Margin12pxW, 0, Margin12pxW, Margin20pxH);
            Margin_cdPanel = new Thickness(Margin2pxW, Margin2pxH, Margin2pxW, Margin2pxH);
            Margin_cdEditGrid = new Thickness(0, Margin8pxH, 0, Margin4pxH);
            Margin_pnCamera = new Thickness(Margin2pxW, Margin8pxH, 0, Margin8pxH);
            Margin_txtCamUserName = new Thickness(Margin12pxW, 0, Margin8pxW, 0);
            Margin_txtCamPassword = new Thickness(Margin12pxW, Margin8pxH, Margin8pxW, 0);
            Margin_pnRecorder = new Thickness(Margin2pxW, Margin8pxH, 0, Margin8pxH);
            Margin_txtRecUserName = new Thickness(Margin12pxW, 0, Margin8pxW, 0);
            Margin_txtRecPassword = new Thickness(Margin12pxW, Margin8pxH, Margin8pxW, 0);
            Margin_pnOther = new Thickness(Margin2pxW, Margin8pxH, 0, Margin8pxH);
            Margin_txtOtherUserName = new Thickness(Margin12pxW, 0, Margin8pxW, 0);
            // Only the last password box in the edit area gets a bottom margin; the other text
            // boxes have none.
            Margin_txtOtherPassword = new Thickness(Margin12pxW, Margin8pxH, Margin8pxW, Margin13pxH);
            Margin_pnCheckArea = new Thickness(Margin12pxW, 0, 0, Margin20pxH);
            Margin_chkPasswordDraw = new Thickness(Margin24pxW, 0, Margin12pxW, 0);

            Margin_chkUseContent = new Thickness(Margin24pxW, 0, Margin12pxW, 0);

            // The Next button gets a bottom margin only, with no side or top spacing.
            Margin_btnNext = new Thickness(0, 0, 0, Margin8pxH);
        }

        /// <summary>
        /// View用データ設定
        /// </summary>
        /// <param name="itemDataList">設定データリスト</param>
        public override void SetItemData(List<ViewItemData> itemDataList)
        {
            // Items are applied in list order, so a duplicated ID ends with its last value,
            // unknown IDs are skipped, and any ID missing from the list keeps its previous value;
            // a null list throws on the foreach.
            foreach (ViewItemData itemData in itemDataList)
            {
                // Each cast below throws InvalidCastException when Value has another type; the
                // string and SecureString casts accept null, but the bool cast throws when Value
                // is null.
                switch (itemData.ItemID)
                {
                    case 10317:
                        // Unlike the credential cases, this assignment does not re-run the button
                        // check.
                        UseContent = (bool)itemData.Value;
                        break;

                    case 10311:
                        CamUserName = (string)itemData.Value;
                        break;
                    case 10312:
                        // Each credential assignment re-runs the button check, so BtnEnabled
                        // passes through intermediate states while the list is applied; the value
                        // left after the last item is the one that counts.
                        CamPassword = (SecureString)itemData.Value;
                        break;
                    case 10313:
                        RecUserName = (string)itemData.Value;
                        break;
                    case 10314:
                        RecPassword = (SecureString)itemData.Value;
                        break;
                    case 10315:
                        OtherUserName = (string)itemData.Value;
                        break;
                    case 10316:
                        OtherPassword = (SecureString)itemData.Value;
                        break;
                }
            }
        }

        /// <summary>
        /// 画面情報返送設定
        /// </summary>
        public override List<ViewItemData> GetItemData()
        {
            // The returned list always holds seven entries in the fixed order 10311 to 10317: the
            // three user-name and password pairs, then UseContent.
            List<ViewItemData> returnItemData = new List<ViewItemData>();

            ViewItemData itemData = new ViewItemData();

            itemData.ItemID = 10311;
            itemData.Value = CamUserName;
            returnItemData.Add(itemData);

            // A fresh ViewItemData is needed for each entry; re-using the first object would make
            // every list slot refer to one item holding only the last ID and value, 10317.
            itemData = new ViewItemData();
            itemData.ItemID = 10312;
            itemData.Value = CamPassword;
            returnItemData.Add(itemData);

            itemData = new ViewItemData();
            itemData.ItemID = 10313;
            itemData.Value = RecUserName;
            returnItemData.Add(itemData);

            itemData = new ViewItemData();
            itemData.ItemID = 10314;
            itemData.Value = RecPassword;
            returnItemData.Add(itemData);

            itemData = new ViewItemData();
            itemData.ItemID = 10315;
            itemData.Value = OtherUserName;
            returnItemData.Add(itemData);

            itemData = new ViewItemData();
            itemData.ItemID = 10316;
            itemData.Value = OtherPassword;
            returnItemData.Add(itemData);

            itemData = new ViewItemData();
            itemData.ItemID = 10317;
            itemData.Value = UseContent;
            returnItemData.Add(itemData);

            return returnItemData;
        }

        /// <summary>
        /// 次へボタン有効化チェック
        /// </summary>
        private void ChangeEnableBtnNext()
        {
            // The button is enabled only if at least one user name is filled and each group has
            // either both fields filled or both empty. For example, a camera user "admin" with
            // password "x" and the other groups blank gives true. Camera user "admin" with an
            // empty password gives false. All user names empty with only a recorder password gives
            // false under both the first rule and the recorder rule.
            bool enabled = true;

            // すべてが未入力の場合は、無効化
            if (string.IsNullOrEmpty(CamUserName) &&
                string.IsNullOrEmpty(RecUserName) &&
                string.IsNullOrEmpty(OtherUserName))
            {
                enabled = false;
            }

            if (string.IsNullOrEmpty(CamUserName) == false)
            {
                // The null test comes first, and || short-circuits, so ConvertToString is never
                // called with a null SecureString; null and zero-length passwords are treated
                // alike as missing.
                if (null == CamPassword || SecureStringEx.ConvertToString(CamPassword) == "")
                {
                    enabled = false;
                }
            }

            // This is the reverse rule: a camera password with no camera user name also blocks
            // Next, so partial input in either field disables the button.
            if ((null != CamPassword && SecureStringEx.ConvertToString(CamPassword) != "")
                && string.IsNullOrEmpty(CamUserName))
            {
                enabled = false;
            }

            // The recorder group repeats the same two-sided rule as the camera group.
            if (string.IsNullOrEmpty(RecUserName) == false)
            {
                if (null == RecPassword || SecureStringEx.ConvertToString(RecPassword) == "")
                {
                    enabled = false;
                }
            }

            if (null != RecPassword && SecureStringEx.ConvertToString(RecPassword) != "" && string.IsNullOrEmpty(RecUserName))
            {
                enabled = false;
            }

            // The other group applies the same pair of checks as well; any group that fails forces
            // the result to false regardless of the other groups.
            if (string.IsNullOrEmpty(OtherUserName) == false)
            {
                if (null == OtherPassword || SecureStringEx.ConvertToString(OtherPassword) == "")
                {
                    enabled = false;
                }
            }

            if (null != OtherPassword && SecureStringEx.ConvertToString(OtherPassword) != "" && string.IsNullOrEmpty(OtherUserName))
            {
                enabled = false;
            }

            // The result is written once at the end, so the view receives a single BtnEnabled
            // notification per evaluation rather than one per failed rule.
            BtnEnabled = enabled;
        }

        /// <summary>
        /// 次へボタンクリック処理
        /// </summary>
        protected virtual void NextCommandProcess()
        {
            // Control passes on through GenerateAdminConsoleEvent with code 1082; the method is
            // protected virtual, so a derived view model can replace what Next does, and
            // NextCommand is bound to this method in the constructor.
            GenerateAdminConsoleEvent(1082);
        }
    }
}
