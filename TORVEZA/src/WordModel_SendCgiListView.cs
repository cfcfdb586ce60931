/*
 * Holds the display strings for the CGI list send page, each read from SharedInstance.Wording by a
 * WordID when SetWord runs. Property names match the "WordModel." binding paths in the view, and
 * the class raises no change notifications itself.
 */
using Lorvolin.Bus.AdminConsole.AcCommon;
using System.Resources;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    public class WordModel_SendCgiListView
    {
        #region Property

        /// <summary>
        /// Every string is null until SetWord is first called.
        /// </summary>
        public string SelectSendCgiList { get; set; }
        public string HTTPRequestMethod { get; set; }
        public string SaveCgiResponceData { get; set; }
        public string OpenFile { get; set; }
        public string Start { get; set; }

        public string txtFilter { get; set; }
        public string tbCgiListFile { get; set; }
        public string ErrMes_NotExistsFile { get; set; }
        public string CgiSendStartTooltip { get; set; }

        #endregion Property

        /// <summary>
        /// The view model calls this from its own SetWord and then raises the WordModel change, so
        /// bindings only see new text after that.
        /// </summary>
        public void SetWord()
        {
            this.SelectSendCgiList = SharedInstance.Wording.GetWord(WordID.SelectSendCgiListText);
            this.HTTPRequestMethod = SharedInstance.Wording.GetWord(WordID.HttpRequestMethodText);
            this.SaveCgiResponceData = SharedInstance.Wording.GetWord(WordID.SaveCgiResponceData);
            this.OpenFile = SharedInstance.Wording.GetWord(WordID.OpenFile);
            this.Start = SharedInstance.Wording.GetWord(WordID.Start);

            // Used as the file dialog's filter, not shown as a label.
            this.txtFilter = SharedInstance.Wording.GetWord(WordID.FilterName);
            this.tbCgiListFile = SharedInstance.Wording.GetWord(WordID.TbCgiListFileHint);
            this.ErrMes_NotExistsFile = SharedInstance.Wording.GetWord(WordID.ErrMesNotExistsFile);
            this.CgiSendStartTooltip = SharedInstance.Wording.GetWord(WordID.CgiSendStartTooltip);
        }

    }
}
