/*
 * Drives a WPF form for a report's cover fields: the constructor links each named control's
 * properties to property paths, and five text boxes share handlers that cap their content. Each
 * control, a dependency property and a path string are passed to AcWpfUtility.SetBindControl, and
 * the text boxes' Text uses TwoWay mode. The text boxes are limited to TEXTBOX_MAXLINE lines, each
 * no longer than the number typed in txtReportStrInputLimit. The shared _imeFlag is set when text
 * composition starts and cleared when composed text arrives, and TextChanged does no trimming
 * while it is set.
 */
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace Lorvolin.Bus.AdminConsole.TORVEZA {

    /// <summary>
    /// ReportCoverView.xaml の相互作用ロジック
    /// </summary>
    public partial class ReportCoverView : UserControl {

        //--------------------------------------------------------
        // 定数の定義
        //--------------------------------------------------------
        private const int TEXTBOX_MAXLINE = 3;

        //--------------------------------------------------------
        // メンバ変数の定義
        //--------------------------------------------------------
        bool _imeFlag = false;

        //--
        //--初期化処理
        //--
        public ReportCoverView() {
            // InitializeComponent creates the named controls, so it has to run before any of the
            // calls below use them.
            this.InitializeComponent();
            AcWpfUtility.SetBindControl(pnlBaseLayer, MarginProperty, "Margin_BaseLayer");
            // lblIndexAddInfo gets two Margin calls here, one to "Margin_TextBlock" and one
            // further down to "Margin_lblIndexAddInfo".
            AcWpfUtility.SetBindControl(lblIndexAddInfo, MarginProperty, "Margin_TextBlock");
            AcWpfUtility.SetBindControl(lblIndexAddInfo, TextBlock.FontSizeProperty, "FontSize");
            AcWpfUtility.SetBindControl(lblIndexAddInfo, TextBlock.TextProperty, "WordModel.IndexAddInfo");
            AcWpfUtility.SetBindControl(lblIndexAddInfo, MarginProperty, "Margin_lblIndexAddInfo");
            AcWpfUtility.SetBindControl(lblReportInputLimit, TextBlock.FontSizeProperty, "FontSize");
            AcWpfUtility.SetBindControl(lblReportInputLimit, TextBlock.TextProperty, "WordModel.ReportInputLimit");
            AcWpfUtility.SetBindControl(lblReportInputLimit, MarginProperty, "Margin_lblReportInputLimit");

            AcWpfUtility.SetBindControl(cdReportStrInputLimit, MarginProperty, "Margin_cdArea");
            AcWpfUtility.SetBindControl(txtReportStrInputLimit, MarginProperty, "Margin_txtArea");
            // TwoWay mode lets what the user types flow back to the ReportStrLimit path, and the
            // text handlers read this box's Text as the per-line character count.
            AcWpfUtility.SetBindControl(txtReportStrInputLimit, TextBox.TextProperty, "ReportStrLimit", BindingMode.TwoWay);
            AcWpfUtility.SetBindControl(txtReportStrInputLimit, TextBoxCustom.InputLimitProperty, "InputLimitReportStr");
            AcWpfUtility.SetBindControl(txtReportStrInputLimit, MaterialDesignThemes.Wpf.HintAssist.HintProperty, "WordModel.ReportInputLimit_hint");

            AcWpfUtility.SetBindControl(cdDateInfo, MarginProperty, "Margin_cdArea");
            AcWpfUtility.SetBindControl(cmbDateInfo, ComboBoxCustom.FontSizeProperty, "FontSize");
            AcWpfUtility.SetBindControl(cmbDateInfo, WidthProperty, "ComboBoxWidth");
            AcWpfUtility.SetBindControl(cmbDateInfo, ComboBoxCustom.ItemListProperty, "DayDispItem");
            // The selected ID is bound TwoWay, so a choice made in the combo box is written back
            // to SelectDayDisp.
            AcWpfUtility.SetBindControl(cmbDateInfo, ComboBoxCustom.SelectedIDProperty, "SelectDayDisp", BindingMode.TwoWay);
            AcWpfUtility.SetBindControl(cmbDateInfo, MaterialDesignThemes.Wpf.HintAssist.HintProperty, "WordModel.DayDisp");
            AcWpfUtility.SetBindControl(cmbDateInfo, MarginProperty, "Margin_txtArea");

            AcWpfUtility.SetBindControl(cdRecipient, MarginProperty, "Margin_cdArea");
            AcWpfUtility.SetBindControl(txtRecipient, TextBoxCustom.FontSizeProperty, "FontSize");
            AcWpfUtility.SetBindControl(txtRecipient, HeightProperty, "TxtBox3LineHeight");
            AcWpfUtility.SetBindControl(txtRecipient, TextBox.TextProperty, "Recipient", BindingMode.TwoWay);
            AcWpfUtility.SetBindControl(txtRecipient, MaterialDesignThemes.Wpf.HintAssist.HintProperty, "WordModel.Recipient");
            AcWpfUtility.SetBindControl(txtRecipient, MarginProperty, "Margin_txtArea");
            // Each of the five limited text boxes (recipient, title, site name, installer,
            // approval) gets the same three hooks. The preview-text and composition-start handlers
            // keep _imeFlag current, and TextChanged trims the text.
            TextCompositionManager.AddPreviewTextInputHandler(txtRecipient, OnPreviewTextInput);
            TextCompositionManager.AddPreviewTextInputStartHandler(txtRecipient, OnPreviewTextInputStart);
            txtRecipient.TextChanged += TextBox_TextChanged;

            AcWpfUtility.SetBindControl(cdReportTitle, MarginProperty, "Margin_cdArea");
            AcWpfUtility.SetBindControl(txtReportTitle, TextBoxCustom.FontSizeProperty, "FontSize");
            AcWpfUtility.SetBindControl(txtReportTitle, TextBox.TextProperty, "ReportTitle", BindingMode.TwoWay);
            AcWpfUtility.SetBindControl(txtReportTitle, MaterialDesignThemes.Wpf.HintAssist.HintProperty, "WordModel.ReportTitle");
            AcWpfUtility.SetBindControl(txtReportTitle, MarginProperty, "Margin_txtArea");
            TextCompositionManager.AddPreviewTextInputHandler(txtReportTitle, OnPreviewTextInput);
            TextCompositionManager.AddPreviewTextInputStartHandler(txtReportTitle, OnPreviewTextInputStart);
            txtReportTitle.TextChanged += TextBox_TextChanged;

            AcWpfUtility.SetBindControl(cdSiteName, MarginProperty, "Margin_cdArea");
            AcWpfUtility.SetBindControl(txtSiteName, TextBoxCustom.FontSizeProperty, "FontSize");
            AcWpfUtility.SetBindControl(txtSiteName, HeightProperty, "TxtBox3LineHeight");
            AcWpfUtility.SetBindControl(txtSiteName, TextBox.TextProperty, "SiteName", BindingMode.TwoWay);
            AcWpfUtility.SetBindControl(txtSiteName, MaterialDesignThemes.Wpf.HintAssist.HintProperty, "WordModel.SiteName");
            AcWpfUtility.SetBindControl(txtSiteName, MarginProperty, "Margin_txtArea");
            TextCompositionManager.AddPreviewTextInputHandler(txtSiteName, OnPreviewTextInput);
            TextCompositionManager.AddPreviewTextInputStartHandler(txtSiteName, OnPreviewTextInputStart);
            txtSiteName.TextChanged += TextBox_TextChanged;

            AcWpfUtility.SetBindControl(cdInstaller, MarginProperty, "Margin_cdArea");
            AcWpfUtility.SetBindControl(txtInstaller, TextBoxCustom.FontSizeProperty, "FontSize");
            AcWpfUtility.SetBindControl(txtInstaller, HeightProperty, "TxtBox3LineHeight");
            AcWpfUtility.SetBindControl(txtInstaller, TextBox.TextProperty, "Installer", BindingMode.TwoWay);
            AcWpfUtility.SetBindControl(txtInstaller, MaterialDesignThemes.Wpf.HintAssist.HintProperty, "WordModel.Installer");
            AcWpfUtility.SetBindControl(txtInstaller, MarginProperty, "Margin_txtArea");
            TextCompositionManager.AddPreviewTextInputHandler(txtInstaller, OnPreviewTextInput);
            TextCompositionManager.AddPreviewTextInputStartHandler(txtInstaller, OnPreviewTextInputStart);
            txtInstaller.TextChanged += TextBox_TextChanged;

            AcWpfUtility.SetBindControl(cdApproval, MarginProperty, "Margin_cdArea");
            AcWpfUtility.SetBindControl(txtApproval, TextBoxCustom.FontSizeProperty, "FontSize");
            AcWpfUtility.SetBindControl(txtApproval, TextBox.TextProperty, "Approval", BindingMode.TwoWay);
            AcWpfUtility.SetBindControl(txtApproval, MaterialDesignThemes.Wpf.HintAssist.HintProperty, "WordModel.Approval");
            // The approval box also takes its MaxLength from the same path that sets the input
            // limit of txtReportStrInputLimit.
            AcWpfUtility.SetBindControl(txtApproval, TextBox.MaxLengthProperty, "InputLimitReportStr");
            AcWpfUtility.SetBindControl(txtApproval, MarginProperty, "Margin_txtArea");
            TextCompositionManager.AddPreviewTextInputHandler(txtApproval, OnPreviewTextInput);
            TextCompositionManager.AddPreviewTextInputStartHandler(txtApproval, OnPreviewTextInputStart);
            txtApproval.TextChanged += TextBox_TextChanged;

            AcWpfUtility.SetBindControl(lblReportGuide, ContentProperty, "ReportGuide");
            AcWpfUtility.SetBindControl(lblReportGuide, WidthProperty, "ReportGuideWidth");
            AcWpfUtility.SetBindControl(lblReportGuide, MarginProperty, "Margin_lblReportGuide");

            // The start button takes both its command and its tooltip from the bound source.
            AcWpfUtility.SetBindControl(btnStart, Button.CommandProperty, "StartButtonCommand");
            AcWpfUtility.SetBindControl(btnStart, ContentProperty, "WordModel.Start");
            AcWpfUtility.SetBindControl(btnStart, MarginProperty, "Margin_btnStart");
            AcWpfUtility.SetBindControl(btnStart, WidthProperty, "ButtonWidth");
            AcWpfUtility.SetBindControl(btnStart, ToolTipProperty, "WordModel.MakeReportStartTooltip");
        }

        //--
        //--行数と横の文字数を制限する
        //--
        private void TextBox_TextChanged(object sender, EventArgs e) {
            // The handler is shared by several boxes, so it works on whichever TextBox raised the
            // event.
            var txtBox = sender as TextBox;
            if (txtBox == null) { return; }
            // An empty limit box turns limiting off completely.
            if (txtReportStrInputLimit.Text == "") { return; }

            var newStrLine = string.Empty;
            var lastLineNum = 0;
            var anyOverFlag = false;
            int charCount = int.Parse(txtReportStrInputLimit.Text);

            // While composition is in progress (_imeFlag true), the text is left alone so
            // unfinished composed text is not cut.
            if (_imeFlag) { return; }

            // The caret position is saved because assigning Text below moves the caret.
            var tempCaretIndex = txtBox.CaretIndex;

            // A box with more lines than the maximum is always rebuilt, even when no single line
            // is too long, so the extra lines get dropped.
            if (txtBox.LineCount > TEXTBOX_MAXLINE) { anyOverFlag = true; }

            var lineList = new List<string>(txtBox.LineCount);
            // With the maximum number of lines or more, only the first three lines are kept.
            // lastLineNum ends as the index of the last kept line, and that line gets no line
            // break when the text is rebuilt.
            if (txtBox.LineCount >= TEXTBOX_MAXLINE) {

                for (int i = 0; i <= TEXTBOX_MAXLINE - 1; i++) {
                    lineList.Add(txtBox.GetLineText(i));
                    lastLineNum = i;
                }
            } else {
                for (int i = 0; i < txtBox.LineCount; i++) {
                    lineList.Add(txtBox.GetLineText(i).Replace("\r", "").Replace("\n", ""));
                    lastLineNum = i;
                }
            }
            var newLineList = new List<string>();
            foreach (var line in lineList) {
                // Line breaks are stripped before measuring, so only visible characters count
                // toward charCount.
                var _line = line.Replace("\r", "").Replace("\n", "");
                if (_line.Length > charCount) {
                    anyOverFlag = true;

                    // For example, with charCount 10, a 14-character line is cut back to its first
                    // 10 characters.
                    var newLine = _line.Remove(charCount);

                    newLineList.Add(newLine);
                } else {
                    newLineList.Add(_line);
                }
            }

            if (anyOverFlag) {
                var ii = 0;
                foreach (string str in newLineList) {
                    // Every kept line except the last gets "\r\n" after it. For example, three
                    // lines "abc", "def", "ghi" become "abc\r\ndef\r\nghi".
                    if (lastLineNum != ii) {
                        newStrLine = newStrLine + str + "\r\n";
                    } else {
                        newStrLine = newStrLine + str;
                    }
                    ii++;
                }

                // Assigning Text raises TextChanged again, and this handler then runs on the
                // rebuilt text.
                txtBox.Text = newStrLine;

                for (int i = 0; i <= txtBox.LineCount - 1; i++) {
                    var strLength = txtBox.GetLineLength(i);
                    // Line lengths here include the line-break characters, which is why the test
                    // allows charCount + 2. For a line that passes the test, the caret target is
                    // charCount + i * charCount; with charCount 10 and i = 1 that gives 20.
                    if (txtBox.GetLineLength(i) > charCount + 2) {
                        tempCaretIndex = (charCount) + (i * charCount);
                    }
                }
                // When the caret index is 0, the selection start is not set. Any other index moves
                // it back by one position, so 20 becomes 19.
                if (tempCaretIndex != 0) {
                    txtBox.SelectionStart = tempCaretIndex - 1;
                }
            }
        }
        private void OnPreviewTextInput(object sender, TextCompositionEventArgs e) {
            // Text arriving here means composition has ended, so the flag is cleared and
            // TextChanged trims again.
            _imeFlag = false;
            var txtBox = sender as TextBox;
            if (txtReportStrInputLimit.Text == "") { return; }
            int charCount = int.Parse(txtReportStrInputLimit.Text);

            var tempStr = txtBox.Text;
            var tempLineNum = txtBox.LineCount;
            var tempCaretIndex = txtBox.CaretIndex;
            // For every line except the last, a line longer than charCount + 2 moves the caret
            // target to charCount + i * (charCount + 2). For example, with charCount 10 and a long
            // line at i = 1, that is 10 + 1 * 12 = 22.
            if (txtBox.LineCount > 1) {
                for (int i = 0; i < txtBox.LineCount - 1; i++) {
                    if (txtBox.GetLineLength(i) > charCount + 2) {
                        tempCaretIndex = charCount + (i * (charCount + 2));
                    }
                }
            }

            // Clearing and then restoring the text raises TextChanged twice with _imeFlag false.
            // On the second pass the restored string is trimmed to the limits, even though the
            // string itself has not changed.
            txtBox.Text = "";

            txtBox.Text = tempStr;

            // The caret goes back to the saved or adjusted position. e.Handled is never set, so
            // the typed input still continues on to the text box after this handler.
            txtBox.SelectionStart = tempCaretIndex;

        }
        private void OnPreviewTextInputStart(object sender, TextCompositionEventArgs e) {
            // Setting the flag here pauses trimming in TextBox_TextChanged until
            // OnPreviewTextInput clears it.
            _imeFlag = true;
        }

    }
}
