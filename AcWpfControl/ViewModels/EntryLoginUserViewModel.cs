using System.Collections.Generic;
using System.Security;
using System.Windows;

namespace Lorvolin.Bus.AdminConsole.AcWpfControl
{
    /// <summary>
    /// Login user page: the user names and passwords the console uses for cameras, recorders and
    /// other devices. Items use the same ids as the detection result page (10311-10316).
    /// </summary>
    public class EntryLoginUserViewModel : ViewModelBase
    {
        #region Enums

        /// <summary>ItemIDs of the page's items.</summary>
        public enum ItemID
        {
            /// <summary>Camera user name (string).</summary>
            CamUserName = 10311,
            /// <summary>Camera password (SecureString).</summary>
            CamPassword = 10312,
            /// <summary>Recorder user name (string).</summary>
            RecUserName = 10313,
            /// <summary>Recorder password (SecureString).</summary>
            RecPassword = 10314,
            /// <summary>Other device user name (string).</summary>
            OtherUserName = 10315,
            /// <summary>Other device password (SecureString).</summary>
            OtherPassword = 10316,
            /// <summary>Visibility of the Next button (Visibility).</summary>
            BtnNextVisible = 10318,
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Page of the given base size; the panel margins are the given base width and height.
        /// </summary>
        /// <param name="viewWidth">Base width of the page.</param>
        /// <param name="viewHeight">Base height of the page.</param>
        /// <param name="pnlBaseWidth">Horizontal margin of the panel.</param>
        /// <param name="pnlBaseHeight">Vertical margin of the panel.</param>
        /// <param name="isPasswordDraw">True: the passwords start unmasked.</param>
        public EntryLoginUserViewModel(int viewWidth, int viewHeight, double pnlBaseWidth, double pnlBaseHeight, bool isPasswordDraw)
        {
            this.NextCommand = new DelegateCommand(this.ExecutOKCommand);
            this.WordModel = new WordModel_EntryLoginUserView();
            this.SetWord();

            this.SetViewWidth(viewWidth);
            this.SetViewHeight(viewHeight);
            this.Margin_PnlBase = new Thickness(pnlBaseWidth, pnlBaseHeight, pnlBaseWidth, pnlBaseHeight);

            _camUserName = string.Empty;
            _recUserName = string.Empty;
            _otherUserName = string.Empty;
            _camPassword = new SecureString();
            _recPassword = new SecureString();
            _otherPassword = new SecureString();
            _passwordDraw = isPasswordDraw;
            _btnNextVisible = Visibility.Visible;
        }

        #endregion

        #region Properties

        /// <summary>Words of the page.</summary>
        public WordModel_EntryLoginUserView WordModel { get; private set; }

        /// <summary>Margin of the panel.</summary>
        public Thickness Margin_PnlBase { get; private set; }

        /// <summary>Next button: finishes the page with OK.</summary>
        public DelegateCommand NextCommand { get; private set; }

        private string _camUserName;
        /// <summary>Camera user name.</summary>
        public string CamUserName
        {
            get { return _camUserName; }
            set { _camUserName = value; this.RaisePropertyChanged(nameof(CamUserName)); }
        }

        private SecureString _camPassword;
        /// <summary>Camera password.</summary>
        public SecureString CamPassword
        {
            get { return _camPassword; }
            set { _camPassword = value; this.RaisePropertyChanged(nameof(CamPassword)); }
        }

        private string _recUserName;
        /// <summary>Recorder user name.</summary>
        public string RecUserName
        {
            get { return _recUserName; }
            set { _recUserName = value; this.RaisePropertyChanged(nameof(RecUserName)); }
        }

        private SecureString _recPassword;
        /// <summary>Recorder password.</summary>
        public SecureString RecPassword
        {
            get { return _recPassword; }
            set { _recPassword = value; this.RaisePropertyChanged(nameof(RecPassword)); }
        }

        private string _otherUserName;
        /// <summary>Other device user name.</summary>
        public string OtherUserName
        {
            get { return _otherUserName; }
            set { _otherUserName = value; this.RaisePropertyChanged(nameof(OtherUserName)); }
        }

        private SecureString _otherPassword;
        /// <summary>Other device password.</summary>
        public SecureString OtherPassword
        {
            get { return _otherPassword; }
            set { _otherPassword = value; this.RaisePropertyChanged(nameof(OtherPassword)); }
        }

        private bool _passwordDraw;
        /// <summary>True: the passwords are shown unmasked.</summary>
        public bool PasswordDraw
        {
            get { return _passwordDraw; }
            set { _passwordDraw = value; this.RaisePropertyChanged(nameof(PasswordDraw)); }
        }

        private Visibility _btnNextVisible;
        /// <summary>Visibility of the Next button.</summary>
        public Visibility BtnNextVisible
        {
            get { return _btnNextVisible; }
            set { _btnNextVisible = value; this.RaisePropertyChanged(nameof(BtnNextVisible)); }
        }

        #endregion

        #region ViewModelBase

        /// <summary>Sets the words of the current language.</summary>
        public override void SetWord()
        {
            this.WordModel.SetWord();
            this.RaisePropertyChanged(nameof(WordModel));
        }

        /// <summary>Applies the user names, passwords and the Next button visibility.</summary>
        public override void SetItemData(List<ViewItemData> itemDataList)
        {
            if (itemDataList == null)
            {
                return;
            }
            foreach (ViewItemData item in itemDataList)
            {
                switch ((ItemID)item.ItemID)
                {
                    case ItemID.CamUserName:
                        this.CamUserName = item.Value as string ?? string.Empty;
                        break;
                    case ItemID.CamPassword:
                        this.CamPassword = item.Value as SecureString ?? new SecureString();
                        break;
                    case ItemID.RecUserName:
                        this.RecUserName = item.Value as string ?? string.Empty;
                        break;
                    case ItemID.RecPassword:
                        this.RecPassword = item.Value as SecureString ?? new SecureString();
                        break;
                    case ItemID.OtherUserName:
                        this.OtherUserName = item.Value as string ?? string.Empty;
                        break;
                    case ItemID.OtherPassword:
                        this.OtherPassword = item.Value as SecureString ?? new SecureString();
                        break;
                    case ItemID.BtnNextVisible:
                        if (item.Value is Visibility visibility)
                        {
                            this.BtnNextVisible = visibility;
                        }
                        break;
                }
            }
        }

        /// <summary>Returns the user names and passwords (ids 10311-10316).</summary>
        public override List<ViewItemData> GetItemData()
        {
            return new List<ViewItemData>
            {
                new ViewItemData { ItemID = (int)ItemID.CamUserName, Value = this.CamUserName },
                new ViewItemData { ItemID = (int)ItemID.CamPassword, Value = this.CamPassword },
                new ViewItemData { ItemID = (int)ItemID.RecUserName, Value = this.RecUserName },
                new ViewItemData { ItemID = (int)ItemID.RecPassword, Value = this.RecPassword },
                new ViewItemData { ItemID = (int)ItemID.OtherUserName, Value = this.OtherUserName },
                new ViewItemData { ItemID = (int)ItemID.OtherPassword, Value = this.OtherPassword },
            };
        }

        #endregion

        #region Word model

        /// <summary>
        /// Words of the login user page.
        /// </summary>
        public class WordModel_EntryLoginUserView
        {
            /// <summary>Camera caption.</summary>
            public string Camera { get; set; }

            /// <summary>Recorder caption.</summary>
            public string Recorder { get; set; }

            /// <summary>Other devices caption.</summary>
            public string Other { get; set; }

            /// <summary>Hint of a user name box.</summary>
            public string UserName_hint { get; set; }

            /// <summary>Hint of a password box.</summary>
            public string Password_hint { get; set; }

            /// <summary>"Show passwords" caption.</summary>
            public string PasswordDraw { get; set; }

            /// <summary>Next button caption.</summary>
            public string Next { get; set; }

            /// <summary>Reads the words of the current language.</summary>
            public void SetWord()
            {
                this.Camera = AcWpfUtility.GetWord(11130005);
                this.Recorder = AcWpfUtility.GetWord(11130006);
                this.Other = AcWpfUtility.GetWord(11130007);
                this.UserName_hint = AcWpfUtility.GetWord(11130001);
                this.Password_hint = AcWpfUtility.GetWord(11130002);
                this.PasswordDraw = AcWpfUtility.GetWord(13020001);
                this.Next = AcWpfUtility.GetWord(11140005);
            }
        }

        #endregion
    }
}
