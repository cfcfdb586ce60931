/*
 * Behavior for a ScrollViewer that caps its MaxHeight so it fits inside an area of height
 * WholeHeight, after subtracting up to four excluded heights and a fixed 40-unit allowance. Only a
 * change to WholeHeight triggers a recalculation; the other heights are read as they stand when
 * the queued work runs. That work is posted to the application dispatcher at Background priority.
 * It then either sets MaxHeight to the remaining space, floored at zero, or lifts the cap when the
 * content already fits.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows.Interactivity;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// 拡張ソフトインストールパートナーリスト用マージン調整動作
    /// </summary>
    public class ExtSoftInstallPartnerMarginAdjustBehavior : Behavior<ScrollViewer>
    {
        /// <summary>
        /// マージン調整対象外の高さ
        /// </summary>
        private const double ExceptMarginHetight = 40;

        /// <summary>
        /// 全体の高さ
        /// </summary>
        public double WholeHeight
        {
            // This is the only property registered with ScrollViewerCallBack, so setting it is
            // what starts a recalculation; set the Except heights before it or along with it.
            get { return (double)GetValue(WholeHeightProperty); }
            set { SetValue(WholeHeightProperty, value); }
        }

        /// <summary>
        /// マージン調整対象外の高さ
        /// </summary>
        public double ExceptHeight
        {
            // Must be above zero for a recalculation to run, but changing it alone does not
            // recalculate.
            get { return (double)GetValue(ExceptHeightProperty); }
            set { SetValue(ExceptHeightProperty, value); }
        }

        /// <summary>
        /// マージン調整対象外の高さ2
        /// </summary>
        public double Except2Height
        {
            // Also has to be above zero before any MaxHeight is applied.
            get { return (double)GetValue(Except2HeightProperty); }
            set { SetValue(Except2HeightProperty, value); }
        }

        /// <summary>
        /// マージン調整対象外の高さ3
        /// </summary>
        public double Except3Height
        {
            // May stay 0: it is subtracted but not checked, as is Except4Height.
            get { return (double)GetValue(Except3HeightProperty); }
            set { SetValue(Except3HeightProperty, value); }
        }

        /// <summary>
        /// マージン調整対象外の高さ4
        /// </summary>
        public double Except4Height
        {
            get { return (double)GetValue(Except4HeightProperty); }
            set { SetValue(Except4HeightProperty, value); }
        }

        /// <summary>
        /// ScrollViewer調整イベント
        /// </summary>
        private static void ScrollViewerCallBack(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The cast succeeds only for this behavior type, whose WholeHeight metadata is the
            // sole user of this callback.
            ExtSoftInstallPartnerMarginAdjustBehavior behavior = d as ExtSoftInstallPartnerMarginAdjustBehavior;
            if (behavior != null)
            {
                var _margin = behavior.AssociatedObject.Margin;

                // Nothing happens until the heights are known; while WholeHeight, ExceptHeight,
                // Except2Height or the ScrollViewer's ActualHeight is 0, as before the first
                // layout pass, MaxHeight keeps its previous value.
                if ((behavior.WholeHeight > 0)
                    && (behavior.ExceptHeight > 0)
                    && (behavior.Except2Height > 0)
                    && (behavior.AssociatedObject.ActualHeight > 0))
                {
                    // Background priority runs after pending layout and render work, and the
                    // lambda reads ActualHeight and every Except value when it runs, not when the
                    // property changed.
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        // Example: WholeHeight 800, ExceptHeight 100, Except2Height 200,
                        // Except3Height 50, Except4Height 0 and the 40 constant give 800 - 100 -
                        // 200 - 50 - 0 - 40 = 410.
                        double maxHeight = behavior.WholeHeight - behavior.ExceptHeight
                                                                - behavior.Except2Height
                                                                - behavior.Except3Height
                                                                - behavior.Except4Height
                                                                - ExceptMarginHetight;
                        // With 410 available, a viewer 500 tall is capped and one 300 tall is not.
                        if (maxHeight < behavior.AssociatedObject.ActualHeight)
                        {
                            // Math.Max keeps MaxHeight from going negative when the excluded
                            // heights exceed WholeHeight; for example 300 - 100 - 200 - 40 = -40
                            // becomes 0.
                            behavior.AssociatedObject.MaxHeight = Math.Max(0, maxHeight);
                        }
                        else
                        {
                            // double.MaxValue effectively removes the cap, so a viewer capped
                            // earlier can grow again once there is room.
                            behavior.AssociatedObject.MaxHeight = double.MaxValue;
                        }

                    }), DispatcherPriority.Background);
                }
            }
        }

        /// <summary>
        /// 全体高さ通知依存関係プロパティ
        /// </summary>
        public static readonly DependencyProperty WholeHeightProperty =
            DependencyProperty.Register("WholeHeight", typeof(double), typeof(ExtSoftInstallPartnerMarginAdjustBehavior), new PropertyMetadata(0.0, ScrollViewerCallBack));

        /// <summary>
        /// マージン調整対象外の高さ依存関係プロパティ
        /// </summary>
        public static readonly DependencyProperty ExceptHeightProperty =
            DependencyProperty.Register("ExceptHeight", typeof(double), typeof(ExtSoftInstallPartnerMarginAdjustBehavior), new PropertyMetadata(0.0));

        /// <summary>
        /// マージン調整対象外の高さ依存関係プロパティ
        /// </summary>
        public static readonly DependencyProperty Except2HeightProperty =
            DependencyProperty.Register("Except2Height", typeof(double), typeof(ExtSoftInstallPartnerMarginAdjustBehavior), new PropertyMetadata(0.0));

        /// <summary>
        /// マージン調整対象外の高さ依存関係プロパティ
        /// </summary>
        public static readonly DependencyProperty Except3HeightProperty =
            DependencyProperty.Register("Except3Height", typeof(double), typeof(ExtSoftInstallPartnerMarginAdjustBehavior), new PropertyMetadata(0.0));

        /// <summary>
        /// マージン調整対象外の高さ依存関係プロパティ
        /// </summary>
        public static readonly DependencyProperty Except4HeightProperty =
            DependencyProperty.Register("Except4Height", typeof(double), typeof(ExtSoftInstallPartnerMarginAdjustBehavior), new PropertyMetadata(0.0));
    }
}
