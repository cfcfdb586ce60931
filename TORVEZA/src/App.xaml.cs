/*
 * WordModel_MainView holds the display strings for the main view's title, tool name, five commands
 * and their tooltips, which SetWord fills from the shared wording table by fixed numeric ids.
 * App's startup handler sets the working directory to the executable's folder, creates the static
 * MainController and runs it. If that throws, it shows the exception window instead. Either way it
 * then shuts the application down.
 */
using System;
using System.Windows;
using Lorvolin.Bus.AdminConsole.AcWpfControl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    public class WordModel_MainView
    {
        /// <summary>
        /// SetWord never assigns WinTitle, so it keeps whatever a caller set, or null.
        /// </summary>
        public string WinTitle { get; set; }
        public string ToolName { get; set; }

        public string New { get; set; }
        public string Open { get; set; }
        public string Save { get; set; }
        public string Munual { get; set; }
        public string Option { get; set; }

        public string NewTooltip { get; set; }
        public string OpenTooltip { get; set; }
        public string SaveTooltip { get; set; }
        public string MunualTooltip { get; set; }
        public string OptionTooltip { get; set; }

        /// <summary>
        /// Every other property stays null until this runs, so call it before the strings are
        /// shown; each value is whatever the shared Wording returns for its id.
        /// </summary>
        public void SetWord()
        {
            ToolName = AcCommon.SharedInstance.Wording.GetWord(11100002);

            New = AcCommon.SharedInstance.Wording.GetWord(11140020);
            Open = AcCommon.SharedInstance.Wording.GetWord(11140021);
            Save = AcCommon.SharedInstance.Wording.GetWord(11140022);
            Munual = AcCommon.SharedInstance.Wording.GetWord(11140023);
            Option = AcCommon.SharedInstance.Wording.GetWord(11140024);

            NewTooltip = AcCommon.SharedInstance.Wording.GetWord(13050018);
            OpenTooltip = AcCommon.SharedInstance.Wording.GetWord(13050019);
            SaveTooltip = AcCommon.SharedInstance.Wording.GetWord(13050020);
            MunualTooltip = AcCommon.SharedInstance.Wording.GetWord(13050021);
            OptionTooltip = AcCommon.SharedInstance.Wording.GetWord(13050022);


        }
    }
    public partial class App : Application
    {
        /// <summary>
        /// Static so other code can reach the running controller as App.Controller; it is assigned
        /// only in Application_Startup.
        /// </summary>
        public static MainController Controller;

        /// <summary>
        /// アプリケーション起動時処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            // Because Shutdown sits in finally, the application ends as soon as Run returns or
            // throws, so its lifetime is that of Run.
            try
            {
                // 作業フォルダを実行ファイルのフォルダにする: データフォルダ（SharedInstance.DataPath）と
                // 画像の相対 URI、同梱ツールのパスは作業フォルダから解決される（別のフォルダから起動されても同じ）
                Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;

                // MainControllerの初期化
                Controller = new MainController();

                // MainControllerの処理开始
                Controller.Run();
            }
            catch (Exception ex)
            {
                // 例外画面
                AcWpfUtility.OpenExceptionWindowView(ex);
            }
            finally
            {
                // アプリケーションの终了
                Current.Shutdown();
            }
        }
    }
}
