/*
 * Builds a summer-time settings panel with paired start and end combo boxes for month, week,
 * weekday, hour and AM/PM. The constructor fills each pair from one word table, built by
 * MakeSummerTimeCmbList from the ItemWordCtrl it is given. SetComboSelItem then selects the saved
 * start and end values. It should only be called after construction, once the item lists exist. A
 * dependency property lets the owner rescale the two hint labels.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcWpfControl;
using Lorvolin.Bus.AdminConsole.AcSettingCtrl;
using System.Windows.Media;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// SummerTimeCtrl.xaml
    /// サマータイム設定
    /// </summary>
    public partial class SummerTimeCtrl : UserControl
    {
        #region 依存プロパティ
        /// <summary>ヒントメッセージ用フォントサイズ</summary>
        public float HintMesssageFontSize
        {
            get { return (float)GetValue(HintMessageFontSizeProperty); }
            set { SetValue(HintMessageFontSizeProperty, value); }
        }
        /// <summary>
        /// Registered as an attached property with a default of SharedInstance.FontSize13px, and
        /// HintMessageFontSizeChange as its change callback.
        /// </summary>
        public static readonly DependencyProperty HintMessageFontSizeProperty =
                   DependencyProperty.RegisterAttached("HintMessageFontSize", typeof(float), typeof(SummerTimeCtrl),
                    new PropertyMetadata(SharedInstance.FontSize13px, new PropertyChangedCallback(HintMessageFontSizeChange)));
        /// <summary>
        /// Runs only when the value actually changes, not for the default, so until then the hints
        /// keep the size set in the constructor.
        /// </summary>
        private static void HintMessageFontSizeChange(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            SummerTimeCtrl thisControl = (SummerTimeCtrl)obj;
            float val = (float)e.NewValue;
            // Hints are drawn at 85% of the given size, so a value of 20 gives labels of 17.
            thisControl.lblStartHint.FontSize = val * 0.85;
            thisControl.lblEndHint.FontSize = val * 0.85;
        }
        #endregion

        /// <summary>
        /// 初期作成
        /// </summary>
        /// <param name="devData"></param>
        public SummerTimeCtrl(DevSettingData devData, ItemWordCtrl itemWordCtrl)
        {
            InitializeComponent();
            this.lblStartHint.Text = SharedInstance.Wording.GetWord(11210015);
            this.lblEndHint.Text = SharedInstance.Wording.GetWord(11210016);
            FontFamily fontFamily = new FontFamily(SharedInstance.StdFontFaceName);
            this.lblStartHint.FontFamily = fontFamily;
            this.lblEndHint.FontFamily = fontFamily;
            // Initial hint size is 95% of the 14px standard size, which holds until
            // HintMessageFontSize is changed.
            this.lblStartHint.FontSize = SharedInstance.FontSize14px * 0.95;
            this.lblEndHint.FontSize = SharedInstance.FontSize14px * 0.95;

            // One list instance is shared by the start and end combo of each pair. If the word
            // table is unavailable, both combos receive null.
            List<ComboItemInfo> strTable = MakeSummerTimeCmbList(devData, DevSettingData.DateTimeProperty.Month, itemWordCtrl);
            cmbStartMonth.ItemList = strTable;
            cmbEndMonth.ItemList = strTable;

            strTable = MakeSummerTimeCmbList(devData, DevSettingData.DateTimeProperty.Week, itemWordCtrl);
            cmbStartWeek.ItemList = strTable;
            cmbEndWeek.ItemList = strTable;

            strTable = MakeSummerTimeCmbList(devData, DevSettingData.DateTimeProperty.Weekday, itemWordCtrl);
            cmbStartWeekDay.ItemList = strTable;
            cmbEndWeekDay.ItemList = strTable;

            strTable = MakeSummerTimeCmbList(devData, DevSettingData.DateTimeProperty.Hour, itemWordCtrl);
            cmbStartHour.ItemList = strTable;
            cmbEndHour.ItemList = strTable;

            strTable = MakeSummerTimeCmbList(devData, DevSettingData.DateTimeProperty.AmPm, itemWordCtrl);
            cmbStartAmPm.ItemList = strTable;
            cmbEndAmPm.ItemList = strTable;
        }
        /// <summary>
        /// コンボリストの作成
        /// 表示時刻、表示区切り文字の設定
        /// </summary>
        /// <param name="devData"></param>
        /// <param name="propTyp">時刻 </param>
        /// <returns></returns>
        public List<ComboItemInfo> MakeSummerTimeCmbList(DevSettingData devData, DevSettingData.DateTimeProperty propTyp, ItemWordCtrl objItemWordCtrl)
        {
            List<ComboItemInfo> strTable = new List<ComboItemInfo>();
            ComboItemInfo cmbInfo = new ComboItemInfo();
            string viewStr = null;
            List<LanguageItemInfo> outCmbItemList = null;

            // The word table is returned through the ref argument, and a null result makes this
            // method return null rather than an empty list.
            objItemWordCtrl.GetDateTimeStringTable(propTyp, ref outCmbItemList);
            if (outCmbItemList == null) { return null; }

            int cnt = outCmbItemList.Count;
            for (int idx = 0; idx < cnt; idx++)
            {
                viewStr = outCmbItemList[idx].ValueStr;
                // Entries whose Value is -1 are left out of the combo list entirely.
                if (outCmbItemList[idx].Value == -1)
                {
                    viewStr = "";
                }
                else
                {
                    // A new ComboItemInfo is created for each kept entry so that list items are
                    // not shared.
                    cmbInfo = new ComboItemInfo();
                    cmbInfo.Value = outCmbItemList[idx].Value;
                    cmbInfo.ValueString = viewStr;
                    strTable.Add(cmbInfo);
                }
            }

            if (strTable.Count > 0)
            {
                // Items are ordered by ascending Value, so values 3, 1, 2 become 1, 2, 3 whatever
                // order the word table used. An empty list is returned as is.
                strTable.Sort((ComboItemInfo x, ComboItemInfo y) => x.Value - y.Value);
            }
            return strTable;
        }
        /// <summary>
        /// 現在設定されているサマータイムの両端の時刻情報をコンボに反映させる。
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        public void SetComboSelItem(DayTimeInfo startTime, DayTimeInfo endTime)
        {
            // Each start field goes to its start combo and each end field to its end combo. The
            // item lists must already have been filled by the constructor.
            cmbStartMonth.SelectedID = startTime.Month;
            cmbEndMonth.SelectedID = endTime.Month;
            cmbStartWeek.SelectedID = startTime.Week;
            cmbEndWeek.SelectedID = endTime.Week;
            cmbStartWeekDay.SelectedID = startTime.Weekday;
            cmbEndWeekDay.SelectedID = endTime.Weekday;
            cmbStartHour.SelectedID = startTime.Hour;
            cmbEndHour.SelectedID = endTime.Hour;
            cmbStartAmPm.SelectedID = startTime.AmPm;
            cmbEndAmPm.SelectedID = endTime.AmPm;
        }

    }// End of Class SummerTimeCtrl
}// End of Namespace
