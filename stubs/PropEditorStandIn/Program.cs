// Stand-in for PropEditor.exe, the maker's recorder setting editor. The console starts it beside
// TORVEZA.exe and waits for it to end (MainController.RunPropEditor → MainModel.LaunchPropEditorExe),
// with the eight arguments MainModel.MakePropEditorParam builds. It writes them out, says whether the
// setting table it is handed exists, and exits 0, so the console's awaited launch returns.
using System;
using System.IO;

namespace Lorvolin.Bus.AdminConsole.PropEditorStandIn
{
    /// <summary>
    /// Reports the editor's command line.
    /// </summary>
    internal static class Program
    {
        #region Fields
        /// <summary>The arguments in the order MakePropEditorParam gives them (its slots 1 to 8).</summary>
        private static readonly string[] ArgumentNames =
        {
            "Log", "Language", "Destination", "Access key", "Editor version", "Setting table", "UX model", "Theme",
        };

        /// <summary>Index of the access key, which is not written out (the console's log masks it too).</summary>
        private const int AccessKeyIndex = 3;

        /// <summary>Index of the setting table's path.</summary>
        private const int TableIndex = 5;
        #endregion

        #region Entry point
        private static int Main(string[] args)
        {
            for (int i = 0; i < args.Length; i++)
            {
                string name = i < ArgumentNames.Length ? ArgumentNames[i] : "Argument " + (i + 1);
                Console.WriteLine("{0}: {1}", name, i == AccessKeyIndex ? "********" : args[i]);
            }
            if (args.Length > TableIndex)
            {
                // A relative path resolves in the console's working folder, the folder of TORVEZA.exe.
                Console.WriteLine(File.Exists(args[TableIndex]) ? "Setting table found." : "Setting table not found.");
            }
            return 0;
        }
        #endregion
    }
}
