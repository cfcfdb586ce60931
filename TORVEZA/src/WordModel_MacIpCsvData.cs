/*
 * Holds display text fetched from SharedInstance.Wording by numeric ID. Each property is a plain
 * string slot that stays null until SetWord runs, so callers must call SetWord before reading any
 * of them.
 */
using Lorvolin.Bus.AdminConsole.AcCommon;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    public class WordModel_MacIpCsvData
    {
        public string Title_Item { get; set; }
        public string Title_Setting { get; set; }
        public string Item_IpAddress { get; set; }
        public string Item_MacAddress { get; set; }
        public string Msg_Completed { get; set; }
        public string Msg_ErrOpenFile { get; set; }
        public string Msg_ErrFileFormat { get; set; }
        public string Msg_ErrDupAnother { get; set; }
        public string Msg_ErrInvalidValue { get; set; }

        /// <summary>
        /// Fills all nine properties, one lookup per property. Each call repeats every lookup and
        /// overwrites earlier values, so calling it again picks up whatever the wording source
        /// returns at that time.
        /// </summary>
        public void SetWord()
        {
            this.Title_Item = SharedInstance.Wording.GetWord(11150103);
            this.Title_Setting = SharedInstance.Wording.GetWord(11150104);
            this.Item_IpAddress = SharedInstance.Wording.GetWord(11130031);
            this.Item_MacAddress = SharedInstance.Wording.GetWord(11140026);
            this.Msg_Completed = SharedInstance.Wording.GetWord(11150001);
            this.Msg_ErrOpenFile = SharedInstance.Wording.GetWord(11150065);
            this.Msg_ErrFileFormat = SharedInstance.Wording.GetWord(11150061);
            this.Msg_ErrDupAnother = SharedInstance.Wording.GetWord(13070010);
            this.Msg_ErrInvalidValue = SharedInstance.Wording.GetWord(13070035);
        }
    }
}
