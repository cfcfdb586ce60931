/*
 * Holds one set of settings values, such as login, connection, theme, save path and font size, as
 * plain settable properties with no checks or logic.
 */
using MaterialDesignThemes.Wpf;
using Lorvolin.Bus.AdminConsole.AcWpfControl;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    public class ParameterData
    {
        public int Lang { get; set; }

        public string UserName { get; set; }

        public string Password { get; set; }

        public string Url { get; set; }

        public bool NetworkTP { get; set; }

        public string Port { get; set; }

        public int ThemeColor { get; set; }

        public string SavePath { get; set; }

        /// <summary>
        /// Being a bool?, this can hold null as well as true and false.
        /// </summary>
        public bool? IsError { get; set; }

        public int DevListId { get; set; }

        public string IPEndPoint { get; set; }

        public IBaseTheme ThemeType { get; set; }

        public bool IsOnlineType { get; set; }

        public AcWpfDefine.ViewFontSize FontSize { get; set; }

        public ParameterData()
        {
        }
    }
}
