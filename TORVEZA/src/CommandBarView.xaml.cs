/*
 * Builds a command bar whose title, filter box and six action buttons take their text, sizes,
 * margins, commands, dropdown items and enabled state from named source properties, each wired in
 * the constructor through AcWpfUtility.SetBindControl. The button icons are not bound; IconItemSet
 * builds them in code and colors them with the application's ForeColorBase brush. ColorChanged is
 * bound to IsColorChange, and its change callback reruns IconItemSet so the icons are rebuilt with
 * whatever brush the resource holds at that moment. InitializeComponent has to run before any
 * binding, because the named child controls only exist after it.
 */
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// CommandBarView.xaml の相互作用ロジック
    /// </summary>
    public partial class CommandBarView : UserControl
    {
        /// <summary>
        /// ColorChanged defaults to false and registers CtrlColorChanged as its change callback;
        /// WPF calls the callback only when the effective value differs from the old one, so a
        /// bound false after the default false triggers nothing.
        /// </summary>
        public static readonly DependencyProperty ColorChangedProperty =
            DependencyProperty.Register(
            "ColorChanged",
            typeof(bool),
            typeof(CommandBarView),
            new PropertyMetadata(false, CtrlColorChanged));

        /// <summary>
        /// カラーモード切替フラグ
        /// </summary>
        public bool ColorChanged
        {
            // The wrapper only forwards to GetValue and SetValue; bindings set the value through
            // the dependency property system and skip this wrapper, so any reaction to a change
            // belongs in CtrlColorChanged, not here.
            get { return (bool)this.GetValue(ColorChangedProperty); }
            set { this.SetValue(ColorChangedProperty, value); }
        }

        /// <summary>
        /// Each SetBindControl call passes a target control, the dependency property to fill, a
        /// source path string, a binding mode and the default update trigger; the path strings must
        /// match property names on the source, nested ones such as WordModel.SearchFilter included.
        /// </summary>
        public CommandBarView()
        {
            //ユーザーコントロールの初期化（おまじない）
            this.InitializeComponent();

            //タイトル文字
            AcWpfUtility.SetBindControl(this.txtTitleWord, TextBlock.TextProperty, "SelectTitleWord", BindingMode.TwoWay, UpdateSourceTrigger.Default);
            // Font size, font family and margin of the title are OneWay, so only the source drives
            // them, while the title text above is bound TwoWay.
            AcWpfUtility.SetBindControl(this.txtTitleWord, TextBlock.FontSizeProperty, "FontSize18px", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.txtTitleWord, TextBlock.FontFamilyProperty, "FontName", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.txtTitleWord, Control.MarginProperty, "Margin_TitleWord", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // 評価ボードの表示制御
            AcWpfUtility.SetBindControl(this.cdForEvaluat, VisibilityProperty, "VisibleForEvaluat", BindingMode.OneWay, UpdateSourceTrigger.Default);

            //フィルター
            AcWpfUtility.SetBindControl(this.filterCtrl, FilterCtrl.ItemListProperty, "FilterColItems", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The selected column ID and the filter text are TwoWay, so choices made in the filter
            // control flow back to FilterColId and FilterString, while the column list, hint text
            // and margin only flow in.
            AcWpfUtility.SetBindControl(this.filterCtrl, FilterCtrl.SelectItemIDProperty, "FilterColId", BindingMode.TwoWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.filterCtrl, FilterCtrl.FilterTextProperty, "FilterString", BindingMode.TwoWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.filterCtrl, FilterCtrl.HintTextProperty, "WordModel.SearchFilter", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.filterCtrl, Control.MarginProperty, "Margin_FilterCtrl", BindingMode.OneWay, UpdateSourceTrigger.Default);

            //自動検出ボタン
            AcWpfUtility.SetBindControl(this.btnDetect, ToolTipProperty, "WordModel.DetectTip", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // Width and Height both read BtnSize, keeping the button square; every action button
            // below repeats this pattern.
            AcWpfUtility.SetBindControl(this.btnDetect, WidthProperty, "BtnSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.btnDetect, HeightProperty, "BtnSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // IsCamSettingRestEnable gates IsEnabled on all six action buttons, so a false value
            // disables detect, add, update, user, delete and notification together; the filter
            // control is not tied to it.
            AcWpfUtility.SetBindControl(this.btnDetect, IsEnabledProperty, "IsCamSettingRestEnable", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // ドロップダウンの項目（機器検出 / IPアドレス範囲指定検出、各項目がコマンドを持つ）
            AcWpfUtility.SetBindControl(this.btnDetect, MahApps.Metro.Controls.DropDownButton.ItemsSourceProperty, "SelectListItemDetectDevice", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The icon host inside the button takes both sides from IconSize, separate from
            // BtnSize, so icon and button can be sized independently.
            AcWpfUtility.SetBindControl(this.contentDetect, HeightProperty, "IconSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.contentDetect, WidthProperty, "IconSize", BindingMode.OneWay, UpdateSourceTrigger.Default);

            //機器追加ボタン
            AcWpfUtility.SetBindControl(this.btnAdd, ToolTipProperty, "WordModel.AddTip", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.btnAdd, WidthProperty, "BtnSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.btnAdd, HeightProperty, "BtnSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // Add, user, delete and notification bind Command directly, whereas detect and update
            // bind ItemsSource and have no Command binding here.
            AcWpfUtility.SetBindControl(this.btnAdd, Button.CommandProperty, "DeviceAddCommand", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.btnAdd, IsEnabledProperty, "IsCamSettingRestEnable", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.contentAdd, HeightProperty, "IconSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.contentAdd, WidthProperty, "IconSize", BindingMode.OneWay, UpdateSourceTrigger.Default);

            //設定変更ボタン
            AcWpfUtility.SetBindControl(this.btnUpdate, ToolTipProperty, "WordModel.UpdateTip", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.btnUpdate, WidthProperty, "BtnSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.btnUpdate, HeightProperty, "BtnSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.btnUpdate, IsEnabledProperty, "IsCamSettingRestEnable", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // ドロップダウンの項目（機器情報の更新 / 画像の更新、各項目がコマンドを持つ）
            AcWpfUtility.SetBindControl(this.btnUpdate, MahApps.Metro.Controls.DropDownButton.ItemsSourceProperty, "SelectListItemUpdate", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.contentUpdate, HeightProperty, "IconSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.contentUpdate, WidthProperty, "IconSize", BindingMode.OneWay, UpdateSourceTrigger.Default);

            //ユーザー管理ボタン
            AcWpfUtility.SetBindControl(this.btnUser, ToolTipProperty, "WordModel.UserTip", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.btnUser, WidthProperty, "BtnSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.btnUser, HeightProperty, "BtnSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.btnUser, Button.CommandProperty, "UserMngCommand", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.btnUser, IsEnabledProperty, "IsCamSettingRestEnable", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.contentUser, HeightProperty, "IconSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.contentUser, WidthProperty, "IconSize", BindingMode.OneWay, UpdateSourceTrigger.Default);

            //削除ボタン
            AcWpfUtility.SetBindControl(this.btnDelete, ToolTipProperty, "WordModel.DeleteTip", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.btnDelete, WidthProperty, "BtnSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.btnDelete, HeightProperty, "BtnSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.btnDelete, Button.CommandProperty, "DeleteDataCommand", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.btnDelete, IsEnabledProperty, "IsCamSettingRestEnable", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.contentDelete, HeightProperty, "IconSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.contentDelete, WidthProperty, "IconSize", BindingMode.OneWay, UpdateSourceTrigger.Default);

            //お知らせボタン
            AcWpfUtility.SetBindControl(this.btnNotificate, ToolTipProperty, "WordModel.NotifyTip", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.btnNotificate, WidthProperty, "BtnSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.btnNotificate, HeightProperty, "BtnSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // Only the notification button takes its own margin from the source.
            AcWpfUtility.SetBindControl(this.btnNotificate, MarginProperty, "Margin_Notificate", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.btnNotificate, Button.CommandProperty, "NotificateCommand", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.btnNotificate, IsEnabledProperty, "IsCamSettingRestEnable", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.vbBadge, WidthProperty, "IconSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            AcWpfUtility.SetBindControl(this.vbBadge, HeightProperty, "IconSize", BindingMode.OneWay, UpdateSourceTrigger.Default);
            // The badge shows NotificateNum; its Content is the notification icon set in
            // IconItemSet, unlike the other buttons, which have a separate icon host.
            AcWpfUtility.SetBindControl(this.badgeNotificate, ControlzEx.BadgedEx.BadgeProperty, "NotificateNum", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // This binding targets the control itself, so the bound IsColorChange value lands in
            // ColorChanged and drives CtrlColorChanged.
            AcWpfUtility.SetBindControl(this, CommandBarView.ColorChangedProperty, "IsColorChange", BindingMode.OneWay, UpdateSourceTrigger.Default);

            // Called directly because the change callback does not fire while the bound value
            // stays at the default false; for example, with IsColorChange false at startup there
            // is no callback, and without this call the buttons would have no icons until the
            // color mode first switches.
            this.IconItemSet();
        }


        /// <summary>
        /// イベント
        /// カラーモード切替変更時
        /// </summary>
        /// <param name="d">DependencyObject</param>
        /// <param name="e">DependencyPropertyChangedEventArgs</param>
        private static void CtrlColorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // d is the object whose property changed; the as-cast yields null for any other type,
            // which the check below skips.
            CommandBarView ctrl = d as CommandBarView;
            if (ctrl != null)
            {
                // Constructs new IconItemData objects and reads the brush resource again, so the
                // icons pick up the resource as it stands after the mode switch.
                ctrl.IconItemSet();
            }
        }

        /// <summary>
        /// アイコン情報設定
        /// </summary>
        private void IconItemSet()
        {
            // FindResource throws if no ForeColorBase resource is reachable, and the cast throws
            // if that resource is not a SolidColorBrush.
            SolidColorBrush bsBrush = (SolidColorBrush)Application.Current.FindResource("ForeColorBase");

            // Each IconItemData gets an icon key and the same brush object read above.
            IconItemData idDetect = new IconItemData("autoDetect", bsBrush);
            IconItemData idAdd = new IconItemData("addDevice", bsBrush);
            IconItemData idUpdate = new IconItemData("updateDevice", bsBrush);
            IconItemData idUser = new IconItemData("userModification", bsBrush);
            IconItemData idDelete = new IconItemData("delete", bsBrush);
            IconItemData idNotificate = new IconItemData("displayInfo", bsBrush);

            // Assigning Content replaces the previous icon, so repeated calls leave one icon per
            // host.
            this.contentDetect.Content = idDetect.Icon;
            this.contentAdd.Content = idAdd.Icon;
            this.contentUpdate.Content = idUpdate.Icon;
            this.contentUser.Content = idUser.Icon;
            this.contentDelete.Content = idDelete.Icon;
            this.badgeNotificate.Content = idNotificate.Icon;
        }
    }
}
