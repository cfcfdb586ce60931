/*
 * Drives a three-step panel for choosing cameras, applications and a save folder. The constructor
 * binds the control's own dependency properties and the static wizard controls. A new
 * ExtAppSupportDatas builds one check box per distinct non-relay application. Changing
 * GetAiRelaySelectedListFlag gathers the relay entries for the checked cameras 2 to 4, plus the
 * matching application entries, into AiRelaySelectedList. Changing IsLanguageFlag refreshes the
 * generated check box texts, and the converter enables the second step's Continue button once any
 * generated box is checked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Lorvolin.Bus.AdminConsole.AcWpfControl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// Interaction logic for ExtSoftInstallAiRelayEditArea.xaml
    /// </summary>
    public partial class ExtSoftInstallAiRelayEditArea : UserControl
    {
        #region ExtAppSupportDatas

        /// <summary>
        /// ExtAppSupportDatas Dependency property
        /// </summary>
        public static readonly DependencyProperty ExtAppSupportDatasProperty =
            DependencyProperty.Register("ExtAppSupportDatas", typeof(List<ExtAppSupportData>),
                typeof(ExtSoftInstallAiRelayEditArea),
                new PropertyMetadata(null, ExtAppSupportDatasCallBack));

        /// <summary>
        /// ExtAppSupportDatas (get,set)
        /// </summary>
        public List<ExtAppSupportData> ExtAppSupportDatas
        {
            get { return (List<ExtAppSupportData>)GetValue(ExtAppSupportDatasProperty); }
            set { SetValue(ExtAppSupportDatasProperty, value); }
        }

        /// <summary>
        /// ExtAppSupportDatasの変更時処理
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        private static void ExtAppSupportDatasCallBack(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // WPF calls this only when the stored value changes, so assigning the same list
            // instance again rebuilds nothing; the pattern check skips any other owner type.
            if (d is ExtSoftInstallAiRelayEditArea area)
            {
                // Runs for each new list, but MakeCheckBoxes only builds check boxes while the
                // panel is still empty.
                area.MakeCheckBoxes();
            }
        }

        #endregion

        #region AiRelayOtherExceptDuplicateList

        /// <summary>
        /// AiRelayOtherExceptDuplicateList Dependency property
        /// </summary>
        public static readonly DependencyProperty AiRelayOtherExceptDuplicateListProperty =
            DependencyProperty.Register("AiRelayOtherExceptDuplicateList", typeof(List<ExtAppSupportData>),
                typeof(ExtSoftInstallAiRelayEditArea),
                new PropertyMetadata(null));

        /// <summary>
        /// AiRelayOtherExceptDuplicateList (get,set)
        /// </summary>
        public List<ExtAppSupportData> AiRelayOtherExceptDuplicateList
        {
            // Has no change callback; in this class it is written only by MakeCheckBoxes and
            // passed out through its TwoWay binding.
            get { return (List<ExtAppSupportData>)GetValue(AiRelayOtherExceptDuplicateListProperty); }
            set { SetValue(AiRelayOtherExceptDuplicateListProperty, value); }
        }

        #endregion

        #region AiRelaySelectedList

        /// <summary>
        /// AiRelaySelectedList Dependency property
        /// </summary>
        public static readonly DependencyProperty AiRelaySelectedListProperty =
            DependencyProperty.Register("AiRelaySelectedList", typeof(List<ExtAppSupportData>),
                typeof(ExtSoftInstallAiRelayEditArea),
                new PropertyMetadata(null));

        /// <summary>
        /// AiRelaySelectedList (get,set)
        /// </summary>
        public List<ExtAppSupportData> AiRelaySelectedList
        {
            // MakeAiRelaySelectedList replaces it with a new list on each run rather than editing
            // it in place.
            get { return (List<ExtAppSupportData>)GetValue(AiRelaySelectedListProperty); }
            set { SetValue(AiRelaySelectedListProperty, value); }
        }

        #endregion

        #region GetAiRelaySelectedListFlag

        /// <summary>
        /// GetAiRelaySelectedListFlag Dependency property
        /// </summary>
        public static readonly DependencyProperty GetAiRelaySelectedListFlagProperty =
            DependencyProperty.Register("GetAiRelaySelectedListFlag", typeof(bool),
                typeof(ExtSoftInstallAiRelayEditArea),
                new PropertyMetadata(false, GetAiRelaySelectedListFlagCallBack));

        /// <summary>
        /// GetAiRelaySelectedListFlag (get,set)
        /// </summary>
        public bool GetAiRelaySelectedListFlag
        {
            // The callback ignores the old and new values, so only the change itself matters.
            get { return (bool)GetValue(GetAiRelaySelectedListFlagProperty); }
            set { SetValue(GetAiRelaySelectedListFlagProperty, value); }
        }

        /// <summary>
        /// GetAiRelaySelectedListFlagの変更時処理
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        private static void GetAiRelaySelectedListFlagCallBack(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Fires on every change of the flag, in either direction, so flipping the value asks
            // for a fresh AiRelaySelectedList; setting the value it already holds does nothing.
            if (d is ExtSoftInstallAiRelayEditArea area)
            {
                area.MakeAiRelaySelectedList();
            }
        }

        #endregion

        #region IsLanguageFlag

        /// <summary>
        /// IsLanguageFlag Dependency property
        /// </summary>
        public static readonly DependencyProperty IsLanguageFlagProperty =
            DependencyProperty.Register("IsLanguageFlag", typeof(bool),
                typeof(ExtSoftInstallAiRelayEditArea),
                new PropertyMetadata(false, IsLanguageFlagCallBack));

        /// <summary>
        /// IsLanguageFlag (get,set)
        /// </summary>
        public bool IsLanguageFlag
        {
            // As with GetAiRelaySelectedListFlag, only a change of value matters, not whether it
            // is true or false.
            get { return (bool)GetValue(IsLanguageFlagProperty); }
            set { SetValue(IsLanguageFlagProperty, value); }
        }

        /// <summary>
        /// IsLanguageFlagの変更時処理
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        private static void IsLanguageFlagCallBack(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is ExtSoftInstallAiRelayEditArea area)
            {
                // The generated application check boxes get their text once, from code, and are
                // not bound to WordModel, so a language change needs this explicit refresh.
                area.SetWord();
            }
        }

        #endregion


        /// <summary>
        /// The flags and ExtAppSupportDatas are bound OneWay so that changes from the binding
        /// source reach the callbacks. The two lists are bound TwoWay so that the values this
        /// control assigns are written back.
        /// </summary>
        public ExtSoftInstallAiRelayEditArea()
        {
            // Must run before the bindings below, because it creates the named controls, such as
            // lblCameraNo and chkAplCamera2, that they are set on.
            InitializeComponent();

            // ここから画面コントロールにバインドするもの
            // 画面表示
            this.SetBindControl(UIElement.VisibilityProperty, "AiRelayExtEditVisible", BindingMode.OneWay);
            // 選択したカメラのAppSupport
            this.SetBindControl(AiRelaySelectedListProperty, "AiRelaySelectedList", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);
            // AiRelayとそれ以外のAppSupportが重複しないAppSupport
            this.SetBindControl(AiRelayOtherExceptDuplicateListProperty, "AiRelayOtherExceptDuplicateList", BindingMode.TwoWay, UpdateSourceTrigger.PropertyChanged);
            // ユーザリソースから対象のリストを作成する契機
            this.SetBindControl(GetAiRelaySelectedListFlagProperty, "GetAiRelaySelectedListFlag", BindingMode.OneWay);
            // ユーザリソースから読み込んだリスト
            this.SetBindControl(ExtAppSupportDatasProperty, "ExtAppSupportDatas", BindingMode.OneWay);
            // 言語反映用
            this.SetBindControl(IsLanguageFlagProperty, "IsLanguageFlag", BindingMode.OneWay);

            // ここから画面の文言反映用
            // カメラ登録(デリゲート削除)
            this.lblCameraNo.SetBindControl(TextBlock.TextProperty, "WordModel.lblSelectAiRelayCamNo");
            this.lblExtStepper1Desc.SetBindControl(TextBlock.TextProperty, "WordModel.lblSelectAiRelayCamNoDisp");
            // The camera check states are bound TwoWay, and MakeAiRelaySelectedList also reads
            // these three controls directly.
            this.chkAplCamera2.SetBindControl(CheckBoxCustom.IsCheckedProperty, "ChkAiRelayCamera2Check", BindingMode.TwoWay);
            this.chkAplCamera2.SetBindControl(CheckBoxCustom.DispTextProperty, "WordModel.chkAplCamera2");
            this.chkAplCamera3.SetBindControl(CheckBoxCustom.IsCheckedProperty, "ChkAiRelayCamera3Check", BindingMode.TwoWay);
            this.chkAplCamera3.SetBindControl(CheckBoxCustom.DispTextProperty, "WordModel.chkAplCamera3");
            this.chkAplCamera4.SetBindControl(CheckBoxCustom.IsCheckedProperty, "ChkAiRelayCamera4Check", BindingMode.TwoWay);
            this.chkAplCamera4.SetBindControl(CheckBoxCustom.DispTextProperty, "WordModel.chkAplCamera4");
            // First step: pick cameras. Only the Continue text is bound here.
            this.steperNext1.SetBindControl(MaterialDesignExtensions.Controls.StepButtonBar.ContinueProperty, "WordModel.lblContinue", BindingMode.TwoWay);
            // アプリケーション選択(デリゲート削除)
            this.lblAplCheck.SetBindControl(TextBlock.TextProperty, "WordModel.lblAplCheck");
            // Second step: pick applications. Its IsContinueEnabled is bound later, in
            // MakeCheckBoxes, once the check boxes exist.
            this.steperNext2.SetBindControl(MaterialDesignExtensions.Controls.StepButtonBar.ContinueProperty, "WordModel.lblContinue", BindingMode.TwoWay);
            this.steperNext2.SetBindControl(MaterialDesignExtensions.Controls.StepButtonBar.BackProperty, "WordModel.lblBack", BindingMode.TwoWay);
            // ファイルパスの指定(デリゲート削除)
            this.lblFilePathSelected.SetBindControl(TextBlock.TextProperty, "WordModel.lblFilePathSelected");
            this.lblFilePathSelectedDisp.SetBindControl(TextBlock.TextProperty, "WordModel.lblFilePathSelectedDisp");
            // The chosen folder path travels through this TwoWay binding; btnSelect only triggers
            // FolderSelectCommand.
            this.txtSelect.SetBindControl(TextBox.TextProperty, "AiRelaySelectFolderPath", BindingMode.TwoWay);
            this.txtSelect.SetBindControl(MaterialDesignThemes.Wpf.HintAssist.HintProperty, "WordModel.SavedFolder");
            this.txtSelect.SetBindControl(Control.FontSizeProperty, "FontSize");
            this.btnSelect.SetBindControl(Button.MarginProperty, "Margin_common");
            this.btnSelect.SetBindControl(Button.CommandProperty, "FolderSelectCommand");
            this.btnSelect.SetBindControl(Button.WidthProperty, "FileIconSize");
            this.btnSelect.SetBindControl(Button.HeightProperty, "FileIconSize");
            this.btnSelect.SetBindControl(Button.ToolTipProperty, "WordModel.FolderSelect");
            // Third step: its Continue button shows the confirm text and runs
            // ConfirmContinueCommand.
            this.steperNext3.SetBindControl(MaterialDesignExtensions.Controls.StepButtonBar.ContinueProperty, "WordModel.btnConfirm", BindingMode.TwoWay);
            this.steperNext3.SetBindControl(MaterialDesignExtensions.Controls.StepButtonBar.ContinueCommandProperty, "ConfirmContinueCommand", BindingMode.TwoWay);
            this.steperNext3.SetBindControl(MaterialDesignExtensions.Controls.StepButtonBar.BackProperty, "WordModel.lblBack", BindingMode.TwoWay);
        }

        /// <summary>
        /// チェックボックスを作成する
        /// </summary>
        private void MakeCheckBoxes()
        {
            // Nothing is built until a non-null list arrives. Because of the empty-panel guard,
            // check boxes are created only once, so a later list with other entries keeps the old
            // boxes and does not reassign AiRelayOtherExceptDuplicateList.
            if (this.ExtAppSupportDatas != null)
            {
                // 二重起動防止用
                if (this.stk_CheckApls.Children == null ||
                    this.stk_CheckApls.Children.Count == 0)
                {
                    // AiRelay利用しないそれ以外
                    var AppSupportList = this.ExtAppSupportDatas.FindAll(data =>
                    {
                        // Keeps only entries for which IsRelayAppOnlyOthers is true; relay entries
                        // are used later in MakeAiRelaySelectedList.
                        return data.IsRelayAppOnlyOthers();
                    });

                    // 重複除去
                    var AppSupportExceptDuplicateList = new List<ExtAppSupportData>();
                    // Keeps the first entry for each WordId in list order. For example, WordIds A
                    // (camera 2), A (camera 3) and B give boxes A and B, and A's Tag holds the
                    // camera 2 entry.
                    foreach (var data in AppSupportList)
                    {
                        // 同じWordIdがまだ無いなら
                        if (!AppSupportExceptDuplicateList.Any(d => d.WordId.Equals(data.WordId)))
                        {
                            AppSupportExceptDuplicateList.Add(data);
                        }
                    }

                    // 表示データが無い場合は作成しない
                    if (AppSupportExceptDuplicateList.Count > 0)
                    {
                        // 次へバインド用
                        var chkBindList = new List<Binding>();

                        // If no entry survives the filter, neither boxes nor the Continue binding
                        // are created, and the empty-panel guard lets a later list try again.
                        foreach (var app in AppSupportExceptDuplicateList)
                        {
                            var senChk = new CheckBoxCustom()
                            {
                                DispText = app.GetDispWord(),
                                Tag = app,
                                IsChecked = false,
                            };
                            // The Tag keeps the source entry, which MakeAiRelaySelectedList and
                            // SetWord both read back.
                            this.stk_CheckApls.Children.Add(senChk);

                            // Adds one OneWay binding per box, on its IsChecked, as an input to
                            // the converter below.
                            chkBindList.Add(AcWpfUtility.CreateBindingBySource("IsChecked", senChk, BindingMode.OneWay, UpdateSourceTrigger.PropertyChanged));
                        }

                        // The converter merges all IsChecked values into one bool, so Continue is
                        // enabled as soon as any application box is checked.
                        var multiBinding = AcWpfUtility.CreateMultiConverterBinding(new ExtSoftInstallAiRelayNextBtnEnableConvert(), chkBindList, null, BindingMode.TwoWay, UpdateSourceTrigger.Default);
                        // SetBinding replaces any binding already set on IsContinueEnabled for
                        // steperNext2.
                        this.steperNext2.SetBinding(MaterialDesignExtensions.Controls.StepButtonBar.IsContinueEnabledProperty, multiBinding);

                        // バインドのため
                        this.AiRelayOtherExceptDuplicateList = AppSupportExceptDuplicateList;
                    }
                }
            }
        }

        /// <summary>
        /// AiRelaySelectedListを作成する
        /// </summary>
        private void MakeAiRelaySelectedList()
        {
            // Starts empty on each run so the result reflects only the current check states; if
            // ExtAppSupportDatas is null, an empty list is still published.
            var outList = new List<ExtAppSupportData>();
            if (this.ExtAppSupportDatas != null)
            {
                // AiRelay利用するAppSupportリスト
                var AppSupportList = this.ExtAppSupportDatas.FindAll(data =>
                {
                    // Only relay entries are candidates for the camera match below.
                    return data.IsRelayAppOnlyRelay();
                });
                // The order of this list fixes the output order, camera 2 first.
                var chkBoxList = new List<CheckBoxCustom>
                {
                    this.chkAplCamera2,
                    this.chkAplCamera3,
                    this.chkAplCamera4
                };

                // For each checked camera, adds the first matching relay entry, then every checked
                // application's entry for that camera. With cameras 2 and 3 and application A
                // checked, the output is relay(2), A(2), relay(3), A(3).
                foreach (var chk in chkBoxList)
                {
                    // 選択されているかどうか
                    if (chk.IsChecked == true)
                    {
                        // チェックされているカメラ番号
                        string cameraNo = string.Empty;

                        // AiRelayの選択済みのリストから
                        foreach (var data in AppSupportList)
                        {
                            // 名前に該当のカメラ番号が含まれるなら
                            if (chk.Name.Contains(data.GetCameraNo()))
                            {
                                // The match tests whether the check box Name contains the entry's
                                // camera number, so "chkAplCamera3" matches camera number "3". The
                                // number is kept so that the application entries below are taken
                                // for this camera only.
                                cameraNo = data.GetCameraNo();
                                outList.Add(data);
                                // Only the first matching relay entry per camera is used.
                                break;
                            }
                        }
                        // If no relay entry matched this camera, cameraNo stays empty and no
                        // application entries are added for it.
                        if (!string.IsNullOrEmpty(cameraNo) &&
                            this.stk_CheckApls.Children != null &&
                            this.stk_CheckApls.Children.Count >= 0)
                        {
                            // コントロールのチェック対象のチェックボックスから
                            foreach (var senKb in this.stk_CheckApls.Children)
                            {
                                // Only CheckBoxCustom children whose Tag holds an entry are
                                // considered.
                                if (senKb is CheckBoxCustom senChk &&
                                    senChk.Tag is ExtAppSupportData data)
                                {
                                    // 選択されているかどうか
                                    if (senChk.IsChecked == true)
                                    {
                                        // userResourceのAppSupportリストから
                                        foreach (var appSupport in this.ExtAppSupportDatas)
                                        {
                                            // IDとカメラ番号をみて
                                            if (appSupport.WordId == data.WordId &&
                                                appSupport.GetCameraNo() == cameraNo)
                                            {
                                                // Takes the entry from the full ExtAppSupportDatas
                                                // list, not the Tag. The Tag holds only the first
                                                // occurrence of the WordId, which may belong to
                                                // another camera.
                                                outList.Add(appSupport);
                                                // Adds at most one entry per application and camera;
                                                // an application with no entry for this camera adds
                                                // nothing.
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // バインドのため
            this.AiRelaySelectedList = outList;
        }

        /// <summary>
        /// wordの再設定を行います。
        /// </summary>
        private void SetWord()
        {
            // Updates each generated box's text in place from its Tag's GetDispWord; check states
            // stay as they are.
            if (this.stk_CheckApls.Children != null &&
                this.stk_CheckApls.Children.Count >= 0)
            {
                foreach (var senKb in this.stk_CheckApls.Children)
                {
                    if (senKb is CheckBoxCustom senChk &&
                        senChk.Tag is ExtAppSupportData data)
                    {
                        senChk.DispText = data.GetDispWord();
                    }
                }
            }
        }
    }

    /// <summary>
    /// ExtSoftInstallAiRelayEditAreaのコンバーター
    /// </summary>
    public class ExtSoftInstallAiRelayNextBtnEnableConvert : IMultiValueConverter
    {
        /// <summary>
        /// Returns true when any bound value counts as set: a non-empty string,
        /// Visibility.Collapsed, or a true bool. Here the values are the generated boxes' IsChecked
        /// states, so one checked box is enough, and an empty array gives false.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (values != null)
            {
                bool flag = false;
                foreach (object obj in values)
                {
                    if ((obj is string && !string.IsNullOrEmpty((string)obj)) ||
                        (obj is Visibility && (Visibility)obj == Visibility.Collapsed) ||
                        (obj is bool && (bool)obj))
                    {
                        flag = true;
                        break;
                    }
                }
                return flag;
            }
            // A null values array leaves the target unchanged rather than forcing false.
            return Binding.DoNothing;
        }
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            // Conversion back is not supported, and calling it throws.
            throw new NotSupportedException();
        }
    }
}
