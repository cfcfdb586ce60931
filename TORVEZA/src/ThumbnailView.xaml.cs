/*
 * Builds a thumbnail strip of three identical pages of ThumbnailCtrl controls inside the flip view
 * flp_Thumbnail, binds them to a ThumbnailViewModel taken from DataContext, and passes user
 * actions back to that view model. Control i on every page binds to the same list index, so the
 * view model decides what each page shows by rewriting DispThumblDataList and DispImageList.
 * Clicks set the selected ID and redraw the selection frame on the visible page, while flipping
 * pages asks the view model to load the next or previous set. The scroll and color flags are bound
 * dependency properties whose change callbacks redraw frames or recolor text, and resizing
 * recomputes how many thumbnails fit.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using Lorvolin.Bus.AdminConsole.AcWpfControl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    public partial class ThumbnailView : UserControl
    {
        /// <summary>
        /// Registered under the name "ThumbnailScrollBindSetting" and bound to ScrollChangeEventFlg
        /// in the constructor; the callback runs only when the value actually changes and never
        /// reads it, so any toggle of the flag redraws the selection frame.
        /// </summary>
        public static readonly DependencyProperty ScrollBindSettingProperty =
            DependencyProperty.Register("ThumbnailScrollBindSetting", typeof(bool), typeof(ThumbnailView),
                new PropertyMetadata(false, new PropertyChangedCallback(ThumbnailScrollChanged)));

        /// <summary>
        /// Bound to IsColorChange; as with the scroll flag, any change of value (true to false or
        /// false to true) recolors the thumbnail text, and the value itself is not used.
        /// </summary>
        public static readonly DependencyProperty ColorChangedProperty =
            DependencyProperty.Register("ColorChanged", typeof(bool), typeof(ThumbnailView),
                new PropertyMetadata(false, new PropertyChangedCallback(CtrlColorChanged)));

        /// <summary>
        /// Last flip view index seen; the constructor sets it from the starting selection, and
        /// flp_Thumbnail_SelectionChanged compares it with the new index to infer the paging
        /// direction.
        /// </summary>
        public int SelectPageIndex;

        public bool ThumbnailScrollBindSetting
        {
            get => (bool)GetValue(ScrollBindSettingProperty);
            set => SetValue(ScrollBindSettingProperty, value);
        }

        public bool ColorChanged
        {
            get => (bool)GetValue(ColorChangedProperty);
            set => SetValue(ColorChangedProperty, value);
        }

        /// <summary>
        /// Fills each of the three page panels with Define.ThumbnailCtrlCnt controls that have the
        /// same handlers and bindings, so the panels always have equal child counts;
        /// CtrlColorChanged and the frame methods rely on that.
        /// </summary>
        public ThumbnailView()
        {
            InitializeComponent();

            // This instance is used only to read ThumbnailWidth; it is not assigned to DataContext
            // here, and the bindings resolve against whatever DataContext the control later has.
            var viewmodel = new ThumbnailViewModel();

            // Page 1 controls.
            for (var i = 0; i < Define.ThumbnailCtrlCnt; i++)
            {
                // 1ページ目
                var tctrl = new ThumbnailCtrl();
                tctrl.Width = viewmodel.ThumbnailWidth;
                tctrl.Margin = new Thickness(0, 0, AcWpfDefine.Margin4pxW, 0);
                stk_Thumbnail_Page1.Children.Add(tctrl);
                // Tag holds the control's position in its panel, and the same value i also indexes
                // the view model lists in the bindings below.
                tctrl.Tag = i;

                // A single click selects the thumbnail, while a double click and the zoom button
                // both go to the same zoom handler.
                tctrl.ThumbnailClick += stk_Thumbnail_MouseDown;
                tctrl.ThumbnailDoubleClick += thumbnail_ZoomClickEvent;
                tctrl.ZoomClickEvent += thumbnail_ZoomClickEvent;

                // The binding paths use index i, so control i on page 1, 2 and 3 all show the same
                // list entry; changing pages shows new data only after the view model rewrites
                // these lists.
                AcWpfUtility.SetBindControl(tctrl, ThumbnailCtrl.CtrlTitleProperty, $"DispThumblDataList[{i}].Title",
                    BindingMode.OneWay, UpdateSourceTrigger.Default);

                AcWpfUtility.SetBindControl(tctrl, ThumbnailCtrl.DispImageProperty, $"DispImageList[{i}]",
                    BindingMode.OneWay, UpdateSourceTrigger.Default);

                AcWpfUtility.SetBindControl(tctrl, ThumbnailCtrl.ThumbnailIdProperty, $"DispThumblDataList[{i}].ID",
                    BindingMode.OneWay, UpdateSourceTrigger.Default);

                AcWpfUtility.SetBindControl(tctrl, ThumbnailCtrl.TimeProperty,
                    $"DispThumblDataList[{i}].ImgGetTimeStr", BindingMode.OneWay, UpdateSourceTrigger.Default);

                AcWpfUtility.SetBindControl(tctrl, ThumbnailCtrl.ThumbnailToolTipProperty,
                    $"DispThumblDataList[{i}].ToolTip", BindingMode.OneWay, UpdateSourceTrigger.Default);

                // Font size and family come from shared view model properties, so every thumbnail
                // follows the same text style.
                AcWpfUtility.SetBindControl(tctrl, ThumbnailCtrl.TextFontSizeProperty, "FontSize12px",
                    BindingMode.OneWay, UpdateSourceTrigger.Default);

                AcWpfUtility.SetBindControl(tctrl, ThumbnailCtrl.TextFontFamilyProperty, "FontName",
                    BindingMode.OneWay, UpdateSourceTrigger.Default);

                AcWpfUtility.SetBindControl(tctrl, ThumbnailCtrl.IsIconTypeProperty,
                    $"DispThumblDataList[{i}].IsIconType", BindingMode.OneWay, UpdateSourceTrigger.Default);
            }

            // Binds the scroll flag so ThumbnailScrollChanged runs each time the view model
            // toggles ScrollChangeEventFlg.
            AcWpfUtility.SetBindControl(this, ThumbnailView.ScrollBindSettingProperty, "ScrollChangeEventFlg",
                BindingMode.OneWay, UpdateSourceTrigger.Default);
            // Page 2 controls, built and bound exactly like page 1.
            for (var i = 0; i < Define.ThumbnailCtrlCnt; i++)
            {
                // 2ページ目
                var tctrl = new ThumbnailCtrl();
                tctrl.Width = viewmodel.ThumbnailWidth;
                tctrl.Margin = new Thickness(0, 0, AcWpfDefine.Margin4pxW, 0);
                stk_Thumbnail_Page2.Children.Add(tctrl);
                tctrl.Tag = i;

                tctrl.ThumbnailClick += stk_Thumbnail_MouseDown;
                tctrl.ThumbnailDoubleClick += thumbnail_ZoomClickEvent;
                tctrl.ZoomClickEvent += thumbnail_ZoomClickEvent;

                AcWpfUtility.SetBindControl(tctrl, ThumbnailCtrl.CtrlTitleProperty, $"DispThumblDataList[{i}].Title",
                    BindingMode.OneWay, UpdateSourceTrigger.Default);

                AcWpfUtility.SetBindControl(tctrl, ThumbnailCtrl.DispImageProperty, $"DispImageList[{i}]",
                    BindingMode.OneWay, UpdateSourceTrigger.Default);

                AcWpfUtility.SetBindControl(tctrl, ThumbnailCtrl.ThumbnailIdProperty, $"DispThumblDataList[{i}].ID",
                    BindingMode.OneWay, UpdateSourceTrigger.Default);

                AcWpfUtility.SetBindControl(tctrl, ThumbnailCtrl.TimeProperty,
                    $"DispThumblDataList[{i}].ImgGetTimeStr", BindingMode.OneWay, UpdateSourceTrigger.Default);

                AcWpfUtility.SetBindControl(tctrl, ThumbnailCtrl.ThumbnailToolTipProperty,
                    $"DispThumblDataList[{i}].ToolTip", BindingMode.OneWay, UpdateSourceTrigger.Default);

                AcWpfUtility.SetBindControl(tctrl, ThumbnailCtrl.TextFontSizeProperty, "FontSize12px",
                    BindingMode.OneWay, UpdateSourceTrigger.Default);

                AcWpfUtility.SetBindControl(tctrl, ThumbnailCtrl.TextFontFamilyProperty, "FontName",
                    BindingMode.OneWay, UpdateSourceTrigger.Default);

                AcWpfUtility.SetBindControl(tctrl, ThumbnailCtrl.IsIconTypeProperty,
                    $"DispThumblDataList[{i}].IsIconType", BindingMode.OneWay, UpdateSourceTrigger.Default);
            }

            // Page 3 controls, built and bound exactly like page 1.
            for (var i = 0; i < Define.ThumbnailCtrlCnt; i++)
            {
                // 3ページ目
                var tctrl = new ThumbnailCtrl();
                tctrl.Width = viewmodel.ThumbnailWidth;
                tctrl.Margin = new Thickness(0, 0, AcWpfDefine.Margin4pxW, 0);
                stk_Thumbnail_Page3.Children.Add(tctrl);
                tctrl.Tag = i;

                tctrl.ThumbnailClick += stk_Thumbnail_MouseDown;
                tctrl.ThumbnailDoubleClick += thumbnail_ZoomClickEvent;
                tctrl.ZoomClickEvent += thumbnail_ZoomClickEvent;

                AcWpfUtility.SetBindControl(tctrl, ThumbnailCtrl.CtrlTitleProperty, $"DispThumblDataList[{i}].Title",
                    BindingMode.OneWay, UpdateSourceTrigger.Default);

                AcWpfUtility.SetBindControl(tctrl, ThumbnailCtrl.DispImageProperty, $"DispImageList[{i}]",
                    BindingMode.OneWay, UpdateSourceTrigger.Default);

                AcWpfUtility.SetBindControl(tctrl, ThumbnailCtrl.ThumbnailIdProperty, $"DispThumblDataList[{i}].ID",
                    BindingMode.OneWay, UpdateSourceTrigger.Default);

                AcWpfUtility.SetBindControl(tctrl, ThumbnailCtrl.TimeProperty,
                    $"DispThumblDataList[{i}].ImgGetTimeStr", BindingMode.OneWay, UpdateSourceTrigger.Default);

                AcWpfUtility.SetBindControl(tctrl, ThumbnailCtrl.ThumbnailToolTipProperty,
                    $"DispThumblDataList[{i}].ToolTip", BindingMode.OneWay, UpdateSourceTrigger.Default);

                AcWpfUtility.SetBindControl(tctrl, ThumbnailCtrl.TextFontSizeProperty, "FontSize12px",
                    BindingMode.OneWay, UpdateSourceTrigger.Default);

                AcWpfUtility.SetBindControl(tctrl, ThumbnailCtrl.TextFontFamilyProperty, "FontName",
                    BindingMode.OneWay, UpdateSourceTrigger.Default);

                AcWpfUtility.SetBindControl(tctrl, ThumbnailCtrl.IsIconTypeProperty,
                    $"DispThumblDataList[{i}].IsIconType", BindingMode.OneWay, UpdateSourceTrigger.Default);
            }

            //初期の状態でサムネイルを表示できる映像枚数をセットしておく
            GetDrawImageNum();
            //スタート時のFlipView位置を保持
            SelectPageIndex = flp_Thumbnail.SelectedIndex;

            // Binds the color flag so CtrlColorChanged reapplies the text color each time
            // IsColorChange changes.
            AcWpfUtility.SetBindControl(this, ThumbnailView.ColorChangedProperty, "IsColorChange",
                BindingMode.OneWay, UpdateSourceTrigger.Default);
        }

        /// <summary>
        /// The sender's ThumbnailId comes from its binding to DispThumblDataList[i].ID, not from
        /// Tag.
        /// </summary>
        private void stk_Thumbnail_MouseDown(object sender, MouseButtonEventArgs e)
        {
            //選択サムネイルIDを変更
            var selectThumbnailID = ((ThumbnailCtrl)sender).ThumbnailId;
            // With no view model set, the click does nothing.
            var viewModel = (ThumbnailViewModel)DataContext;

            if (viewModel != null)
            {
                // DataGridScroll receives the ID before SelectThumbnailID is updated; then the
                // frame is redrawn to match the new selection.
                viewModel.DataGridScroll(selectThumbnailID);
                viewModel.SelectThumbnailID = selectThumbnailID;
                SelectThumbnailFrame();
            }
        }

        //選択中のサムネイルに対してフレームを適応
        private void SelectThumbnailFrame()
        {
            // Uses the page 1 child count as the bound for whichever page is visible, which holds
            // because the constructor gives all three pages the same count.
            for (var i = 0; i < stk_Thumbnail_Page1.Children.Count; i++)
            {
                ThumbnailCtrl tctrl;
                // Index 0 maps to page 1, 1 to page 2, and any other value (2, or -1 with no
                // selection) to page 3.
                if (flp_Thumbnail.SelectedIndex == 0)
                {
                    tctrl = (ThumbnailCtrl)stk_Thumbnail_Page1.Children[i];
                }
                else if (flp_Thumbnail.SelectedIndex == 1)
                {
                    tctrl = (ThumbnailCtrl)stk_Thumbnail_Page2.Children[i];
                }
                else
                {
                    tctrl = (ThumbnailCtrl)stk_Thumbnail_Page3.Children[i];
                }

                var viewModel = (ThumbnailViewModel)DataContext;

                if (viewModel != null)
                {
                    // A negative ID is never framed, even when SelectThumbnailID holds the same
                    // negative value.
                    if (tctrl.ThumbnailId == viewModel.SelectThumbnailID && tctrl.ThumbnailId >= 0)
                    {
                        //フレーム付与
                        tctrl.BorderBrush =
                            (SolidColorBrush)Application.Current.FindResource("SelectThumbnailLine");
                        tctrl.BorderThickness = new Thickness(2);
                    }
                    else
                    {
                        // Only the thickness is reset; the brush stays, so a later frame only
                        // needs to set the thickness again.
                        tctrl.BorderThickness = new Thickness(0);
                    }
                }
            }
        }

        //サムネイルがスクロールすると、VMの情報が変化するため、選択フレームを再適用する
        private static void ThumbnailScrollChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            // Static callback, so the view and its DataContext come from the DependencyObject; the
            // frame logic matches SelectThumbnailFrame, repeated here because that method is an
            // instance method.
            var thumbnailCtrlBase = (ThumbnailView)obj;
            var viewModel = (ThumbnailViewModel)thumbnailCtrlBase.DataContext;

            if (viewModel != null)
            {
                for (var i = 0; i < thumbnailCtrlBase.stk_Thumbnail_Page1.Children.Count; i++)
                {
                    ThumbnailCtrl tctrl;
                    if (thumbnailCtrlBase.flp_Thumbnail.SelectedIndex == 0)
                    {
                        tctrl = (ThumbnailCtrl)thumbnailCtrlBase.stk_Thumbnail_Page1.Children[i];
                    }
                    else if (thumbnailCtrlBase.flp_Thumbnail.SelectedIndex == 1)
                    {
                        tctrl = (ThumbnailCtrl)thumbnailCtrlBase.stk_Thumbnail_Page2.Children[i];
                    }
                    else
                    {
                        tctrl = (ThumbnailCtrl)thumbnailCtrlBase.stk_Thumbnail_Page3.Children[i];
                    }

                    if (tctrl.ThumbnailId == viewModel.SelectThumbnailID && tctrl.ThumbnailId >= 0)
                    {
                        //フレーム付与
                        tctrl.BorderBrush =
                            (SolidColorBrush)Application.Current.FindResource("SelectThumbnailLine");
                        tctrl.BorderThickness = new Thickness(2);
                    }
                    else
                    {
                        tctrl.BorderThickness = new Thickness(0);
                    }
                }
            }
        }

        /// <summary>
        /// Infers whether the user paged forward or back and asks the view model to refill the
        /// lists from the first visible thumbnail's ID, then redraws the selection frame.
        /// </summary>
        private void flp_Thumbnail_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var isNext = true;

            //前のページと今のページを比較して更新方向を予測
            if (SelectPageIndex + 1 == flp_Thumbnail.SelectedIndex)
            {
                isNext = true;
            }
            else if (SelectPageIndex - 1 == flp_Thumbnail.SelectedIndex)
            {
                isNext = false;
            }
            else if (SelectPageIndex < flp_Thumbnail.SelectedIndex)
            {
                isNext = false;
            }
            else
            {
                isNext = true;
            }

            // Saved before the update so the next change is compared with this page.
            SelectPageIndex = flp_Thumbnail.SelectedIndex;

            if (isNext == false)
            {
                //先頭サムネイルを基準に前方向へ更新する
                if (this.stk_Thumbnail_Page1.Children.Count > 0)
                {
                    var viewModel = (ThumbnailViewModel)DataContext;
                    if (viewModel != null)
                    {
                        var tctrl = (ThumbnailCtrl)stk_Thumbnail_Page1.Children[0];

                        if (tctrl.ThumbnailId >= 0)
                        {
                            // Skipped when the first slot holds a negative ID, so the view model
                            // is only asked to move from a real thumbnail.
                            viewModel.ActiveThumbnailUpdate(false, tctrl.ThumbnailId);
                        }
                    }
                }
            }
            else
            {
                if (this.stk_Thumbnail_Page1.Children.Count > 0)
                {
                    //ページ更新
                    for (var i = 0; i < stk_Thumbnail_Page1.Children.Count; i++)
                    {
                        var tctrl = (ThumbnailCtrl)stk_Thumbnail_Page1.Children[i];
                        tctrl.BorderThickness = new Thickness(0);
                    }

                    var viewModel = (ThumbnailViewModel)DataContext;
                    if (viewModel != null)
                    {
                        var tctrl = (ThumbnailCtrl)stk_Thumbnail_Page1.Children[0];
                        if (tctrl.ThumbnailId >= 0)
                        {
                            // Same anchor and negative-ID rule as the backward branch, with the
                            // forward flag.
                            viewModel.ActiveThumbnailUpdate(true, tctrl.ThumbnailId);
                        }
                    }
                }
            }

            //ターゲットの更新
            SelectThumbnailFrame();
        }

        /// <summary>
        /// Shared by the double click and zoom button events; it ignores senders that are not
        /// ThumbnailCtrl and empty slots with a negative ID.
        /// </summary>
        private void thumbnail_ZoomClickEvent(object sender, EventArgs args)
        {
            var select = sender as ThumbnailCtrl;
            if (select is null || select.ThumbnailId < 0)
            {
                return;
            }

            var viewModel = (ThumbnailViewModel)DataContext;
            // ZoomSelectId is set before the command runs, so the command sees which thumbnail to
            // enlarge.
            viewModel.ZoomSelectId = select.ThumbnailId;
            viewModel.ImageZoomCommand.Execute();
        }

        //サムネイルがドローすべき映像数を返却
        private void GetDrawImageNum()
        {
            // Does nothing until a view model is set, so the call in the constructor may have no
            // effect and UserControl_SizeChanged recomputes the value later.
            var viewModel = (ThumbnailViewModel)DataContext;
            if (viewModel != null)
            {
                double drawImageFetchingNum = 0;

                if (stk_Thumbnail_Page1.Children.Count > 0)
                {
                    // Ratio of visible width to one thumbnail's measured width; it is fractional
                    // when the last thumbnail is only partly visible.
                    var drawImageNum =
                        flp_Thumbnail.ActualWidth / stk_Thumbnail_Page1.Children[0].DesiredSize.Width;

                    // Example: a width of 1000 and thumbnails of 240 give 4.1667, which floors to
                    // 4 and then becomes 3.1; for any finite ratio this is below the ratio, so the
                    // check passes and the stored value is 4.1, the whole count plus 0.1.
                    drawImageFetchingNum = Math.Floor(drawImageNum);
                    drawImageFetchingNum -= 0.9;

                    if (drawImageFetchingNum <= drawImageNum)
                    {
                        drawImageFetchingNum++;
                    }

                    // If both widths are 0 the ratio is NaN, every comparison is false, and 0 is
                    // stored here.
                    if (drawImageFetchingNum > 0)
                    {
                        viewModel.DrawImageNum = drawImageFetchingNum;
                    }
                    else
                    {
                        viewModel.DrawImageNum = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Recomputes the count on every resize, since the flip view width changes.
        /// </summary>
        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            GetDrawImageNum();
        }

        /// <summary>
        /// Reads ForeColorBase each time so the text picks up the current resource value, and
        /// writes it to every control on all three pages by the same index.
        /// </summary>
        private static void CtrlColorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var ctrl = d as ThumbnailView;
            if (ctrl != null)
            {
                var foreColorBase = (SolidColorBrush)Application.Current.FindResource("ForeColorBase");
                if (ctrl.stk_Thumbnail_Page1.Children.Count > 0)
                {
                    // Indexes pages 2 and 3 with the page 1 count, which depends on the equal
                    // panel sizes the constructor creates.
                    for (var i = 0; i < ctrl.stk_Thumbnail_Page1.Children.Count; i++)
                    {
                        ((ThumbnailCtrl)ctrl.stk_Thumbnail_Page1.Children[i]).TextFontColor = foreColorBase;
                        ((ThumbnailCtrl)ctrl.stk_Thumbnail_Page2.Children[i]).TextFontColor = foreColorBase;
                        ((ThumbnailCtrl)ctrl.stk_Thumbnail_Page3.Children[i]).TextFontColor = foreColorBase;
                    }
                }
            }
        }
    }
}
