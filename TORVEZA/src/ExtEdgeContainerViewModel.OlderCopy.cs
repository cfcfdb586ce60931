/*
 * Holds the bindable state of the edge container extension screen. That state covers the MPR-ID
 * text with its input limit and enabled flag, the RAM error message visibility and the description
 * label. It also covers the visibility of the use-set, install, specific-setting, setting,
 * key-entry and uninstall panels, the key number with its input limit and enabled flag, and the
 * start button's enabled flag. Each property reads its private field and writes through the base
 * SetProperty, passing its own name from nameof so the notified name matches the binding path. The
 * constructor hands the store and context to the base and only turns on the MPR-ID box; nothing in
 * this class switches panels or validates input.
 */
using AcCommon;
using MaterialDesignThemes.Wpf;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using Lorvolin.Bus.AdminConsole.TORVEZA.SPEXT;
using System;
using System.Windows;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// Fields not set in the constructor keep their type defaults: every Visibility field starts as
    /// Visible, the zero value of that enum, the key-number and start flags start false, the key
    /// number, label and input limits start null, and the MPR-ID starts as an empty string.
    /// </summary>
    public class ExtEdgeContainerViewModel : ExtensionSoftwareViewModel
    {
        /// <summary>
        /// MPR-ID
        /// </summary>
        private string _appMprId = String.Empty;

        /// <summary>
        /// MPR-IDテキストボックスの入力時の制限
        /// </summary>
        private TextBoxInputLimit _extMprId_InputLimit;

        /// <summary>
        /// MPR-IDテキストボックスの有効化
        /// </summary>
        private bool _appMprIdEnable;

        /// <summary>
        /// RAMエラーメッセージの表示
        /// </summary>
        private Visibility _appRamErrorMessageVisible;

        /// <summary>
        /// スプリッターの直下領域に表示する拡張機能説明ラベル
        /// </summary>
        private string _lblDescEdgeContainer;

        /// <summary>
        /// 利用設定ツールチップの表示
        /// </summary>
        private Visibility _pnlUseSetVisible;


        /// <summary>
        /// ダウンロードしてインストールツールチップの表示
        /// </summary>
        private Visibility _pnlInstallVisible;

        /// <summary>
        /// 特定設定規格データインストールツールチップの表示
        /// </summary>
        private Visibility _pnlSpecificSettingVisible;


        /// <summary>
        /// ダウンロードして設定ツールチップの表示
        /// </summary>
        private Visibility _pnlSettingVisible;

        /// <summary>
        /// キー入力ツールチップの表示
        /// </summary>
        private Visibility _pnlKeyEntryVisible;

        /// <summary>
        /// キー入力番号テキストボックス
        /// </summary>
        private string _keyNumber;

        /// <summary>
        /// キー入力番号テキストボックスの入力時の制限
        /// </summary>
        private TextBoxInputLimit _extKeyNumber_InputLimit;

        /// <summary>
        /// キー入力番号テキストボックスの制御
        /// </summary>
        private bool _isEnableKeyNumber;

        /// <summary>
        /// 設定解除ツールチップの表示
        /// </summary>
        private Visibility _pnlUnInstallVisible;

        /// <summary>
        /// スタートボタンの有効化
        /// </summary>
        private bool _isEnableStartBtn;


        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="store">ビューモデルストア</param>
        /// <param name="viewModelContext"></param>
        public ExtEdgeContainerViewModel(
            IViewModelStore store,
            ViewModelContext viewModelContext
        ) : base(store, viewModelContext)
        {
            // MPR-IDテキストボックスを操作可能にする
            this.AppMprIdEnable = true;
        }

        /// <summary>
        /// MprID
        /// </summary>
        public string AppMprId
        {
            get
            {
                return this._appMprId;
            }
            set
            {
                // The field is passed by ref so the base can assign it; nameof keeps the notified
                // name in step with the property if it is renamed.
                this.SetProperty(ref this._appMprId, value, nameof(this.AppMprId));
            }
        }

        /// <summary>
        /// MPR-IDテキストボックスの入力時の制限
        /// </summary>
        public TextBoxInputLimit ExtMprId_InputLimit
        {
            get
            {
                return _extMprId_InputLimit;
            }
            set
            {
                // The limit object is replaced as a whole; changes made inside an existing
                // TextBoxInputLimit pass through no setter here and raise nothing from this class.
                SetProperty(ref _extMprId_InputLimit, value, nameof(ExtMprId_InputLimit));
            }
        }

        /// <summary>
        /// MPR-IDテキストボックスの有効化
        /// </summary>
        public bool AppMprIdEnable
        {
            get
            {
                return this._appMprIdEnable;
            }
            set
            {
                // The constructor sets this through the property rather than the field, so the
                // initial true also goes through SetProperty.
                this.SetProperty(ref this._appMprIdEnable, value, nameof(this.AppMprIdEnable));
            }
        }

        /// <summary>
        /// RAMエラーメッセージの表示
        /// </summary>
        public Visibility AppRamErrorMessageVisible
        {
            get
            {
                return this._appRamErrorMessageVisible;
            }
            set
            {
                // Nothing in this class ties this flag to the MPR-ID box, so code that shows the
                // RAM error has to set AppMprIdEnable itself if the box should change too.
                this.SetProperty(ref this._appRamErrorMessageVisible, value, nameof(this.AppRamErrorMessageVisible));
            }
        }

        /// <summary>
        /// スプリッターの直下領域に表示する説明ラベル
        /// </summary>
        public string LblDescEdgeContainer
        {
            get
            {
                return this._lblDescEdgeContainer;
            }
            set
            {
                // Starts null, so a binding shows no text until something assigns it.
                this.SetProperty(ref this._lblDescEdgeContainer, value, nameof(this.LblDescEdgeContainer));
            }
        }

        /// <summary>
        /// 利用設定ツールチップの表示
        /// </summary>
        public Visibility PnlUseSetVisible
        {
            get
            {
                return this._pnlUseSetVisible;
            }

            set
            {
                // Each panel flag is independent: making one panel Visible does not collapse the
                // others, so callers must set every panel they want hidden.
                this.SetProperty(ref this._pnlUseSetVisible, value, nameof(this.PnlUseSetVisible));
            }
        }

        /// <summary>
        /// ダウンロードしてインストールツールチップの表示
        /// </summary>
        public Visibility PnlInstallVisible
        {
            get
            {
                return this._pnlInstallVisible;
            }

            set
            {
                this.SetProperty(ref this._pnlInstallVisible, value, nameof(this.PnlInstallVisible));
            }
        }

        /// <summary>
        /// 特定設定規格データインストールツールチップの表示
        /// </summary>
        public Visibility PnlSpecificSettingVisible
        {
            get
            {
                return this._pnlSpecificSettingVisible;
            }

            set
            {
                this.SetProperty(ref this._pnlSpecificSettingVisible, value, nameof(this.PnlSpecificSettingVisible));
            }
        }

        /// <summary>
        /// ダウンロードして設定ツールチップの表示
        /// </summary>
        public Visibility PnlSettingVisible
        {
            get
            {
                return this._pnlSettingVisible;
            }

            set
            {
                this.SetProperty(ref this._pnlSettingVisible, value, nameof(this.PnlSettingVisible));
            }
        }

        /// <summary>
        /// キー入力ツールチップの表示
        /// </summary>
        public Visibility PnlKeyEntryVisible
        {
            get
            {
                return this._pnlKeyEntryVisible;
            }

            set
            {
                this.SetProperty(ref this._pnlKeyEntryVisible, value, nameof(this.PnlKeyEntryVisible));
            }
        }

        /// <summary>
        /// キー入力番号テキストボックス
        /// </summary>
        public string KeyNumber
        {
            get
            {
                return this._keyNumber;
            }

            set
            {
                // Stores the key number text as given; this setter does no validation or
                // formatting.
                this.SetProperty(ref this._keyNumber, value, nameof(this.KeyNumber));
            }
        }

        /// <summary>
        /// キー入力番号テキストボックスの入力時の制限
        /// </summary>
        public TextBoxInputLimit ExtKeyNumber_InputLimit
        {
            get
            {
                return _extKeyNumber_InputLimit;
            }
            set
            {
                // Like the MPR-ID limit, only a whole new TextBoxInputLimit raises a notice here.
                SetProperty(ref _extKeyNumber_InputLimit, value, nameof(ExtKeyNumber_InputLimit));
            }
        }

        /// <summary>
        /// キー入力番号テキストボックスの制御
        /// </summary>
        public bool IsEnableKeyNumber
        {
            get
            {
                return this._isEnableKeyNumber;
            }

            set
            {
                // Starts false, so the key number box is disabled until something enables it.
                this.SetProperty(ref this._isEnableKeyNumber, value, nameof(this.IsEnableKeyNumber));
            }
        }

        /// <summary>
        /// 設定解除ツールチップの表示
        /// </summary>
        public Visibility PnlUnInstallVisible
        {
            get
            {
                return this._pnlUnInstallVisible;
            }

            set
            {
                // Like the other panels, this starts Visible because of the enum default, not
                // because of any setting here.
                this.SetProperty(ref this._pnlUnInstallVisible, value, nameof(this.PnlUnInstallVisible));
            }
        }

        /// <summary>
        /// スタートボタンの有効化
        /// </summary>
        public bool IsEnableStartBtn
        {
            get
            {
                return this._isEnableStartBtn;
            }

            set
            {
                // Starts false, so the start button stays disabled until this is assigned true.
                this.SetProperty(ref this._isEnableStartBtn, value, nameof(this.IsEnableStartBtn));
            }
        }
    }
}
