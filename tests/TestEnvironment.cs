using System;
using System.IO;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.TORVEZA;
using Xunit;

// The program keeps its settings in static state (SharedInstance), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Lorvolin.Bus.AdminConsole.Tests
{
    /// <summary>
    /// Points the program's folders at a fresh temporary folder and starts MainModel the way the
    /// MainController constructor and Initialize do (options, font size, database, word table,
    /// start-up data, then the database's tables), in their order.
    /// </summary>
    internal static class TestEnvironment
    {
        /// <summary>
        /// Makes a new empty working folder (app data, output) and points SharedInstance at it;
        /// the data folder is the one shipped beside the test assembly.
        /// </summary>
        public static string Prepare()
        {
            string root = Path.Combine(Path.GetTempPath(), "AdminConsoleTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(root);
            // DPAPI under Mono keeps its key below HOME.
            Environment.SetEnvironmentVariable("HOME", Path.Combine(Path.GetTempPath(), "AdminConsoleTests", "home"));
            SharedInstance.DataPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data");
            SharedInstance.AppDataPath = Path.Combine(root, "app");
            Directory.CreateDirectory(SharedInstance.AppDataPath);
            return root;
        }

        /// <summary>
        /// MainModel after the start-up steps of MainController (without its windows); the output
        /// folder of the options is set below the working folder.
        /// </summary>
        public static MainModel StartMainModel()
        {
            string root = Prepare();
            // The model table is static: a start begins without it, as the program's process does.
            DeviceInfoBasic.DeviceModelNames = null;
            MainModel model = new MainModel();
            string err = string.Empty;
            model.LoadOption(ref err);
            model.AdjustFontSize();
            model.CreateDb_IfDbNotExist();
            SetupWords(model.OptionData.Language);
            model.Initialize();
            model.InitializeDB();
            model.OptionData.OutputDirPath = Path.Combine(root, "Output");
            return model;
        }

        /// <summary>
        /// MainModel.SetupWordEnvironment's word table for a language. That method also makes a
        /// WPF FontSizeConverter, which Mono lacks: the table is loaded here the way it loads it.
        /// </summary>
        public static void SetupWords(int language)
        {
            SharedInstance.Wording = new WordingCtrl();
            SharedInstance.Language = (WordingCtrl.LanguageType)language;
            SharedInstance.Wording.LoadFile(language, new[]
            {
                Path.Combine(SharedInstance.DataPath, "words_TORVEZA.csv"),
                Path.Combine(SharedInstance.DataPath, "words_Common.csv"),
                Path.Combine(SharedInstance.DataPath, "words_SendCameraCGI.csv"),
                Path.Combine(SharedInstance.DataPath, "words_NumberCatch.csv"),
                Path.Combine(SharedInstance.DataPath, "words_IProSetting.csv"),
            });
        }
    }
}
