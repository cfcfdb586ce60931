/*
 * Wires the page's labels, check boxes, borders, buttons and frame image to properties by path
 * through AcWpfUtility.SetBindControl, all from the constructor. The paths match members of
 * NumberRecognitionConfirmationViewModel: WordModel.* supplies texts and tooltips,
 * MiddleTitleFontSize one shared font size, Margin_* the spacing of each element, SnapshotCommand
 * and NextCommand the two buttons, and FrameImage the captured picture. Every binding is one-way
 * except the image, so the elements only read their values. Button presses reach the view model
 * only through the two commands.
 */
using System.Windows.Controls;


namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// NumberRecognitionConfirmationView.xaml の相互作用ロジック
    /// </summary>
    public partial class NumberRecognitionConfirmationView : UserControl
    {
        /// <summary>
        /// All bindings are created once here. The calls do not depend on each other, so their
        /// order matters only relative to InitializeComponent.
        /// </summary>
        public NumberRecognitionConfirmationView()
        {
            // InitializeComponent must run first. It loads the XAML and assigns the named fields
            // such as lblTopText and btnSnapshot, which are still null before it. Any
            // SetBindControl call moved above it would be handed a null target element.
            InitializeComponent();

            // TopText is reached through the WordModel object. WordModel's own string properties
            // raise no change notification, so the text refreshes only when the view model raises
            // PropertyChanged for WordModel, which its SetWord does after reloading the strings.
            AcWpfControl.AcWpfUtility.SetBindControl(
                                                     this.lblTopText,
                                                     TextBlock.TextProperty,
                                                     "WordModel.TopText",
                                                     System.Windows.Data.BindingMode.OneWay,
                                                     System.Windows.Data.UpdateSourceTrigger.Default);

            // MiddleTitleFontSize is shared by every label, check box and button below, so
            // changing that one view model property resizes all of them together. Its setter
            // raises PropertyChanged, so a change made after construction also reaches the view.
            AcWpfControl.AcWpfUtility.SetBindControl(
                                         this.lblTopText,
                                         TextBlock.FontSizeProperty,
                                         "MiddleTitleFontSize",
                                         System.Windows.Data.BindingMode.OneWay,
                                         System.Windows.Data.UpdateSourceTrigger.Default);

            // The Margin_* properties are plain auto-properties without change notification. The
            // value picked up here is whatever SetMargin stored in the view model constructor, and
            // a later assignment reaches the element only if PropertyChanged is raised for that
            // name.
            AcWpfControl.AcWpfUtility.SetBindControl(
                                        this.lblTopText,
                                        TextBlock.MarginProperty,
                                        "Margin_TopText",
                                        System.Windows.Data.BindingMode.OneWay,
                                        System.Windows.Data.UpdateSourceTrigger.Default);


            // In SetMargin this button's right margin is the literal 5, while its other sides,
            // like all the other margins, come from base-class values.
            AcWpfControl.AcWpfUtility.SetBindControl(
                                       this.btnSnapshot,
                                       Button.MarginProperty,
                                       "Margin_BtnSnapshot",
                                       System.Windows.Data.BindingMode.OneWay,
                                       System.Windows.Data.UpdateSourceTrigger.Default);

            AcWpfControl.AcWpfUtility.SetBindControl(
                                       this.btnSnapshot,
                                       Button.FontSizeProperty,
                                       "MiddleTitleFontSize",
                                       System.Windows.Data.BindingMode.OneWay,
                                       System.Windows.Data.UpdateSourceTrigger.Default);

            // The tooltip text is a wording string, looked up when the view model is constructed
            // by WordModel.SetWord.
            AcWpfControl.AcWpfUtility.SetBindControl(
                                        this.btnSnapshot,
                                        Button.ToolTipProperty,
                                        "WordModel.BtnSnapshotTooltip",
                                        System.Windows.Data.BindingMode.OneWay,
                                        System.Windows.Data.UpdateSourceTrigger.Default);

            // A click runs the view model's Snapshot through its DelegateCommand. No
            // CommandParameter is bound, and Snapshot takes no argument.
            AcWpfControl.AcWpfUtility.SetBindControl(
                                        this.btnSnapshot,
                                        Button.CommandProperty,
                                        "SnapshotCommand",
                                        System.Windows.Data.BindingMode.OneWay,
                                        System.Windows.Data.UpdateSourceTrigger.Default);

            // The check item heading gets text, font size and margin through the same
            // three-binding pattern used for the top text.
            AcWpfControl.AcWpfUtility.SetBindControl(
                                        this.lblCheckItem,
                                        TextBlock.TextProperty,
                                        "WordModel.CheckItem",
                                        System.Windows.Data.BindingMode.OneWay,
                                        System.Windows.Data.UpdateSourceTrigger.Default);

            AcWpfControl.AcWpfUtility.SetBindControl(
                                      this.lblCheckItem,
                                      TextBlock.FontSizeProperty,
                                      "MiddleTitleFontSize",
                                      System.Windows.Data.BindingMode.OneWay,
                                      System.Windows.Data.UpdateSourceTrigger.Default);


            AcWpfControl.AcWpfUtility.SetBindControl(
                                       this.lblCheckItem,
                                       TextBlock.MarginProperty,
                                       "Margin_CheckItem",
                                       System.Windows.Data.BindingMode.OneWay,
                                       System.Windows.Data.UpdateSourceTrigger.Default);

            // For conditions 1 and 2 the text lives in a separate TextBlock, and only the margin
            // is bound on the matching CheckBox. Condition 3 instead puts its text in the CheckBox
            // Content, so its font size and margin are bound on the CheckBox itself.
            AcWpfControl.AcWpfUtility.SetBindControl(
                                        this.lblCondition1,
                                        TextBlock.TextProperty,
                                        "WordModel.CheckCondition1",
                                        System.Windows.Data.BindingMode.OneWay,
                                        System.Windows.Data.UpdateSourceTrigger.Default);

            AcWpfControl.AcWpfUtility.SetBindControl(
                                      this.lblCondition1,
                                      TextBlock.FontSizeProperty,
                                      "MiddleTitleFontSize",
                                      System.Windows.Data.BindingMode.OneWay,
                                      System.Windows.Data.UpdateSourceTrigger.Default);


            // Only Margin is bound on these check boxes, and IsChecked has no binding here.
            // Ticking a condition therefore changes no view model property.
            AcWpfControl.AcWpfUtility.SetBindControl(
                                       this.cheCondition1,
                                       CheckBox.MarginProperty,
                                       "Margin_CheckCondition1",
                                       System.Windows.Data.BindingMode.OneWay,
                                       System.Windows.Data.UpdateSourceTrigger.Default);

            AcWpfControl.AcWpfUtility.SetBindControl(
                                        this.lblCondition2,
                                        TextBlock.TextProperty,
                                        "WordModel.CheckCondition2",
                                        System.Windows.Data.BindingMode.OneWay,
                                        System.Windows.Data.UpdateSourceTrigger.Default);

            AcWpfControl.AcWpfUtility.SetBindControl(
                                      this.lblCondition2,
                                      TextBlock.FontSizeProperty,
                                      "MiddleTitleFontSize",
                                      System.Windows.Data.BindingMode.OneWay,
                                      System.Windows.Data.UpdateSourceTrigger.Default);


            AcWpfControl.AcWpfUtility.SetBindControl(
                                       this.cheCondition2,
                                       CheckBox.MarginProperty,
                                       "Margin_CheckCondition2",
                                       System.Windows.Data.BindingMode.OneWay,
                                       System.Windows.Data.UpdateSourceTrigger.Default);

            // CheckBox.ContentProperty is the inherited ContentControl.ContentProperty, so the
            // wording string becomes the check box's own label.
            AcWpfControl.AcWpfUtility.SetBindControl(
                                        this.cheCondition3,
                                        CheckBox.ContentProperty,
                                        "WordModel.CheckCondition3",
                                        System.Windows.Data.BindingMode.OneWay,
                                        System.Windows.Data.UpdateSourceTrigger.Default);

            AcWpfControl.AcWpfUtility.SetBindControl(
                                      this.cheCondition3,
                                      CheckBox.FontSizeProperty,
                                      "MiddleTitleFontSize",
                                      System.Windows.Data.BindingMode.OneWay,
                                      System.Windows.Data.UpdateSourceTrigger.Default);


            AcWpfControl.AcWpfUtility.SetBindControl(
                                       this.cheCondition3,
                                       CheckBox.MarginProperty,
                                       "Margin_CheckCondition3",
                                       System.Windows.Data.BindingMode.OneWay,
                                       System.Windows.Data.UpdateSourceTrigger.Default);

            // TextBlock.MarginProperty, Button.MarginProperty, CheckBox.MarginProperty and
            // StackPanel.MarginProperty all resolve to the same inherited static
            // FrameworkElement.MarginProperty. The type used as qualifier therefore does not limit
            // which element can take the binding.
            AcWpfControl.AcWpfUtility.SetBindControl(
                                      this.border1,
                                      StackPanel.MarginProperty,
                                      "Margin_Border1",
                                      System.Windows.Data.BindingMode.OneWay,
                                      System.Windows.Data.UpdateSourceTrigger.Default);

            AcWpfControl.AcWpfUtility.SetBindControl(
                                     this.border2,
                                     StackPanel.MarginProperty,
                                     "Margin_Border2",
                                     System.Windows.Data.BindingMode.OneWay,
                                     System.Windows.Data.UpdateSourceTrigger.Default);

            AcWpfControl.AcWpfUtility.SetBindControl(
                                     this.border3,
                                     StackPanel.MarginProperty,
                                     "Margin_Border3",
                                     System.Windows.Data.BindingMode.OneWay,
                                     System.Windows.Data.UpdateSourceTrigger.Default);

            // The Next button's label and tooltip come from WordModel. Its NextCommand calls the
            // view model's Next, which runs the same OkCommandProcess used for the page's OK
            // event.
            AcWpfControl.AcWpfUtility.SetBindControl(
                                     this.btnNext,
                                     Button.ContentProperty,
                                     "WordModel.BtnNext",
                                     System.Windows.Data.BindingMode.OneWay,
                                     System.Windows.Data.UpdateSourceTrigger.Default);

            AcWpfControl.AcWpfUtility.SetBindControl(
                                     this.btnNext,
                                     Button.FontSizeProperty,
                                     "MiddleTitleFontSize",
                                     System.Windows.Data.BindingMode.OneWay,
                                     System.Windows.Data.UpdateSourceTrigger.Default);

            AcWpfControl.AcWpfUtility.SetBindControl(
                                      this.btnNext,
                                      Button.MarginProperty,
                                      "Margin_BtnNext",
                                      System.Windows.Data.BindingMode.OneWay,
                                      System.Windows.Data.UpdateSourceTrigger.Default);

            AcWpfControl.AcWpfUtility.SetBindControl(
                                      this.btnNext,
                                      Button.ToolTipProperty,
                                      "WordModel.BtnNextTooltip",
                                      System.Windows.Data.BindingMode.OneWay,
                                      System.Windows.Data.UpdateSourceTrigger.Default);

            AcWpfControl.AcWpfUtility.SetBindControl(
                                        this.btnNext,
                                        Button.CommandProperty,
                                        "NextCommand",
                                        System.Windows.Data.BindingMode.OneWay,
                                        System.Windows.Data.UpdateSourceTrigger.Default);

            // FrameImage is the only TwoWay binding and the only one with a PropertyChanged
            // trigger. The view model fills it in SetItemData when an area image item arrives, and
            // its setter raises PropertyChanged, so the Image shows the new frame as soon as it is
            // assigned. Until then Source is null and nothing is drawn.
            AcWpfControl.AcWpfUtility.SetBindControl(
                                      this.imgFrameImage,
                                      Image.SourceProperty,
                                      "FrameImage",
                                      System.Windows.Data.BindingMode.TwoWay,
                                      System.Windows.Data.UpdateSourceTrigger.PropertyChanged);
        }
    }
}
