using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;
using Lorvolin.Bus.AdminConsole.AcCommon;
using MaterialDesignThemes.Wpf;

namespace Lorvolin.Bus.AdminConsole.AcWpfControl
{
    /// <summary>
    /// Helpers of the views: bindings, display scaling, simple windows and UI-thread posting.
    /// </summary>
    public static class AcWpfUtility
    {
        #region Native

        /// <summary>GetDeviceCaps index of the horizontal logical DPI.</summary>
        private const int LOGPIXELSX = 88;

        /// <summary>GetDeviceCaps index of the vertical logical DPI.</summary>
        private const int LOGPIXELSY = 90;

        /// <summary>DPI of 100 % display scaling.</summary>
        private const double BaseDpi = 96.0;

        [DllImport("user32.dll")]
        private static extern IntPtr GetDC(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        [DllImport("gdi32.dll")]
        private static extern int GetDeviceCaps(IntPtr hdc, int nIndex);

        #endregion

        #region Bindings

        /// <summary>
        /// Binds the target's property to the path of its DataContext. Without a mode the
        /// property's default binding mode applies.
        /// </summary>
        public static void SetBindControl(this DependencyObject target, DependencyProperty dp, string path,
            BindingMode mode = BindingMode.Default, UpdateSourceTrigger trigger = UpdateSourceTrigger.Default)
        {
            var binding = new Binding(path)
            {
                Mode = mode,
                UpdateSourceTrigger = trigger,
            };
            BindingOperations.SetBinding(target, dp, binding);
        }

        /// <summary>Binding to the path of an explicit source object.</summary>
        public static Binding CreateBindingBySource(string path, object source, BindingMode mode, UpdateSourceTrigger trigger)
        {
            return new Binding(path)
            {
                Source = source,
                Mode = mode,
                UpdateSourceTrigger = trigger,
            };
        }

        /// <summary>Multi binding of the given bindings through a converter.</summary>
        public static MultiBinding CreateMultiConverterBinding(IMultiValueConverter converter, List<Binding> bindings,
            object converterParameter, BindingMode mode, UpdateSourceTrigger trigger)
        {
            var multiBinding = new MultiBinding
            {
                Converter = converter,
                ConverterParameter = converterParameter,
                Mode = mode,
                UpdateSourceTrigger = trigger,
            };
            if (bindings != null)
            {
                foreach (Binding binding in bindings)
                {
                    multiBinding.Bindings.Add(binding);
                }
            }
            return multiBinding;
        }

        /// <summary>
        /// Name of the member the lambda reads, e.g. <c>GetPropertyName((Vm v) =&gt; v.Width)</c>
        /// gives "Width". Only the member name is taken from the lambda.
        /// </summary>
        public static string GetPropertyName<T>(Expression<Func<T, object>> expression)
        {
            if (expression == null)
            {
                throw new ArgumentNullException(nameof(expression));
            }

            System.Linq.Expressions.Expression body = expression.Body;
            // Value-type members come wrapped in a conversion to object.
            while (body is UnaryExpression unary &&
                (unary.NodeType == ExpressionType.Convert || unary.NodeType == ExpressionType.ConvertChecked))
            {
                body = unary.Operand;
            }

            if (body is MemberExpression member)
            {
                return member.Member.Name;
            }
            if (body is MethodCallExpression call)
            {
                return call.Method.Name;
            }
            throw new ArgumentException("The expression does not read a member.", nameof(expression));
        }

        #endregion

        #region Scaling

        /// <summary>Display width scaling ratio: the horizontal DPI over 96 (1.25 at 125 %).</summary>
        public static double CalculationWidthScalingRatio()
        {
            return GetDpiRatio(LOGPIXELSX);
        }

        /// <summary>Display height scaling ratio: the vertical DPI over 96 (1.25 at 125 %).</summary>
        public static double CalculationHeightScalingRatio()
        {
            return GetDpiRatio(LOGPIXELSY);
        }

        /// <summary>Logical DPI of the screen over 96; 1.0 when it cannot be read.</summary>
        private static double GetDpiRatio(int index)
        {
            try
            {
                IntPtr hdc = GetDC(IntPtr.Zero);
                if (hdc == IntPtr.Zero)
                {
                    return 1.0;
                }
                try
                {
                    int dpi = GetDeviceCaps(hdc, index);
                    return dpi > 0 ? dpi / BaseDpi : 1.0;
                }
                finally
                {
                    ReleaseDC(IntPtr.Zero, hdc);
                }
            }
            catch (DllNotFoundException)
            {
                return 1.0;
            }
            catch (EntryPointNotFoundException)
            {
                return 1.0;
            }
        }

        #endregion

        #region Windows

        /// <summary>
        /// Shows the view model's page in a modal window and returns how it closed: true when the
        /// page finished with OK (ExecutOKCommand), false otherwise.
        /// </summary>
        /// <param name="vm">Page shown in the window.</param>
        /// <param name="titleWordID">Word id of the window title.</param>
        /// <param name="icon">Window icon.</param>
        /// <param name="owner">Owner window (null: centred on the screen).</param>
        /// <param name="theme">Light or dark base scheme.</param>
        /// <param name="visibleButton">True: the window adds its own OK and Cancel buttons under the page.</param>
        /// <param name="showInTaskbar">True: the window has its own task bar entry.</param>
        public static bool OpenSimpleWindowView(ViewModelBase vm, int titleWordID, ImageSource icon, Window owner = null,
            IBaseTheme theme = null, bool visibleButton = true, bool showInTaskbar = false)
        {
            var window = new SimpleWindow(vm, GetWord(titleWordID), icon, owner, theme, visibleButton, false);
            window.ShowInTaskbar = showInTaskbar || owner == null;
            return window.ShowModal();
        }

        /// <summary>
        /// Shows the view model's page in a modeless window of the given width (for example a
        /// preview that stays open beside the main window).
        /// </summary>
        public static void OpenSimpleRemoveWindowView(ViewModelBase vm, string title, ImageSource icon, Window owner,
            IBaseTheme theme, int width)
        {
            var window = new SimpleWindow(vm, title, icon, owner, theme, false, false);
            if (width > 0)
            {
                window.SizeToContent = SizeToContent.Height;
                window.Width = width;
            }
            window.Show();
        }

        /// <summary>Shows an exception (message and details) in a modal window.</summary>
        public static void OpenExceptionWindowView(Exception ex)
        {
            var window = new ExceptionWindow(ex);
            window.ShowDialog();
        }

        /// <summary>
        /// Runs the callback on the UI context: posted to the captured context, or run at once
        /// when there is none.
        /// </summary>
        public static void SendEventToUI(SynchronizationContext context, SendOrPostCallback callback)
        {
            if (callback == null)
            {
                return;
            }
            if (context == null)
            {
                callback(null);
                return;
            }
            context.Post(callback, null);
        }

        #endregion

        #region Settings

        /// <summary>
        /// Language of the option's language id, for controls that format dates (DatePicker).
        /// </summary>
        public static XmlLanguage GetXmlLanguageFromOption(int language)
        {
            string tag;
            switch ((WordingCtrl.LanguageType)language)
            {
                case WordingCtrl.LanguageType.JAPANESE:
                    tag = "ja-JP";
                    break;
                case WordingCtrl.LanguageType.FRENCH:
                    tag = "fr-FR";
                    break;
                case WordingCtrl.LanguageType.ITALY:
                    tag = "it-IT";
                    break;
                case WordingCtrl.LanguageType.GERMAN:
                    tag = "de-DE";
                    break;
                case WordingCtrl.LanguageType.SPANISH:
                    tag = "es-ES";
                    break;
                case WordingCtrl.LanguageType.RUSSIAN:
                    tag = "ru-RU";
                    break;
                case WordingCtrl.LanguageType.S_CHINESE:
                    tag = "zh-CN";
                    break;
                case WordingCtrl.LanguageType.Portuguese:
                    tag = "pt-PT";
                    break;
                case WordingCtrl.LanguageType.THAI:
                    tag = "th-TH";
                    break;
                case WordingCtrl.LanguageType.VIETNAM:
                    tag = "vi-VN";
                    break;
                default:
                    tag = "en-US";
                    break;
            }
            return XmlLanguage.GetLanguage(tag);
        }

        /// <summary>
        /// Folder where the console keeps its certificate and policy files (the per-user data folder).
        /// </summary>
        public static string GetEdgePoliciesInfo()
        {
            return SharedInstance.AppDataPath ?? string.Empty;
        }

        #endregion

        #region Internal helpers

        /// <summary>Word of the current language; empty when the wording is not loaded.</summary>
        internal static string GetWord(int wordId)
        {
            return SharedInstance.Wording != null ? SharedInstance.Wording.GetWord(wordId) : string.Empty;
        }

        #endregion
    }
}
