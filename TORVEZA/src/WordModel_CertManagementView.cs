/*
 * Holds the display text for a certificate management screen: each public string property is
 * filled by SetWord from the shared wording lookup, keyed by a numeric word ID. Until SetWord
 * runs, every property keeps its default value of null. Callers are expected to invoke SetWord
 * before binding the properties to the view. Calling it again re-reads every entry, so it can
 * refresh the text after the lookup's contents change.
 */
using Lorvolin.Bus.AdminConsole.AcCommon;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    //*---  WordModel
    public class WordModel_CertManagementView
    {
        /// <summary>
        /// Labels and tooltips for the 802.1X authentication settings and for choosing the CA
        /// certificate file. Each is a plain string that SetWord overwrites on every call.
        /// </summary>
        public string IEEE8021x { get; set; }
        public string CaCertificate { get; set; }
        public string AuthLANSwitch { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string RePassword { get; set; }
        public string VisiblePasswd { get; set; }
        public string EAPMethods { get; set; }
        public string SelectCaCertFile { get; set; }
        public string OpenFile { get; set; }
        public string FileFilter { get; set; }
        public string Start { get; set; }
        public string SendConfigStartTooltip { get; set; }
        public string InstallCAStartTooltip { get; set; }


        /// <summary>
        /// Text for the certificate creation, signing request, install, delete and confirmation
        /// steps, plus the HTTPS connection and certificate selection labels.
        /// </summary>
        public string Creat { get; set; }
        public string CaKeyCreat { get; set; }
        public string CaKeyCreatMsg { get; set; }
        public string SigningRequestByCsr { get; set; }
        public string CaInstall { get; set; }
        public string CertificationBodyMsg { get; set; }
        public string Delete { get; set; }
        public string DeleteMsg { get; set; }
        public string Confirmation { get; set; }
        public string ConfirmationMsg { get; set; }
        public string HttpsSet { get; set; }
        public string ConnectionMethod { get; set; }
        public string CertificateSelection { get; set; }
        public string HostNo { get; set; }


        /// <summary>
        /// Validation messages. SetWord assigns them either as ready text or as templates already
        /// filled by string.Format, so they hold final text rather than placeholders.
        /// </summary>
        public string ErrMsg_UserUnderLen { get; set; }
        public string ErrMsg_PasswdUnderLen { get; set; }
        public string ErrMsg_PasswdCharType { get; set; }
        public string ErrMsg_PasswdUserName { get; set; }
        public string ErrMsg_MatchRePasswd { get; set; }


        /// <summary>
        /// Further labels for the secret, certificate, request and subject name fields, and three
        /// top-level headings.
        /// </summary>
        public string IeeeSecret { get; set; }
        public string IeeeDown { get; set; }
        public string Ieee { get; set; }
        public string Crt { get; set; }
        public string Csr { get; set; }
        public string Install { get; set; }
        public string HostNm { get; set; }
        public string CountryNm { get; set; }
        public string PrefecturesNm { get; set; }
        public string CityNm { get; set; }
        public string OrganizationNm { get; set; }
        public string DepartmentNm { get; set; }
        public string Https { get; set; }
        public string ErrMsg_SecretPasswd { get; set; }
        public string PasswordSecret { get; set; }
        public string TopFrist { get; set; }
        public string TopSecond { get; set; }
        public string TopThird { get; set; }

        /// <summary>
        /// Assigns every property in sequence from SharedInstance.Wording.GetWord. If any lookup or
        /// format step throws, the properties after it keep their earlier values.
        /// </summary>
        public void SetWord()
        {
            // Each word ID is passed to GetWord unchanged, and the returned string is stored as it
            // comes back.
            this.IEEE8021x = SharedInstance.Wording.GetWord(13130005);
            this.CaCertificate = SharedInstance.Wording.GetWord(13130002);
            this.Start = SharedInstance.Wording.GetWord(11140005);
            this.AuthLANSwitch = SharedInstance.Wording.GetWord(13130003);
            this.UserName = SharedInstance.Wording.GetWord(11130001);
            this.Password = SharedInstance.Wording.GetWord(11130002);
            this.RePassword = SharedInstance.Wording.GetWord(11150048);
            this.VisiblePasswd = SharedInstance.Wording.GetWord(11150049);
            this.EAPMethods = SharedInstance.Wording.GetWord(13130006);
            this.SelectCaCertFile = SharedInstance.Wording.GetWord(13130004);
            this.OpenFile = SharedInstance.Wording.GetWord(11140016);
            this.FileFilter = SharedInstance.Wording.GetWord(11160010);
            this.SendConfigStartTooltip = SharedInstance.Wording.GetWord(13130009);
            this.InstallCAStartTooltip = SharedInstance.Wording.GetWord(13130010);


            // Same pattern for the creation and HTTPS group. Properties are set one by one in the
            // order written, with no dependency between them.
            this.Creat = SharedInstance.Wording.GetWord(13130030);
            this.CaKeyCreat = SharedInstance.Wording.GetWord(13130031);
            this.CaKeyCreatMsg = SharedInstance.Wording.GetWord(13130032);
            this.SigningRequestByCsr = SharedInstance.Wording.GetWord(13130033);
            this.CaInstall = SharedInstance.Wording.GetWord(13130034);
            this.CertificationBodyMsg = SharedInstance.Wording.GetWord(13130035);
            this.Delete = SharedInstance.Wording.GetWord(13130036);
            this.DeleteMsg = SharedInstance.Wording.GetWord(13130037);
            this.Confirmation = SharedInstance.Wording.GetWord(13130038);
            this.ConfirmationMsg = SharedInstance.Wording.GetWord(13130039);
            this.HttpsSet = SharedInstance.Wording.GetWord(13130040);
            this.ConnectionMethod = SharedInstance.Wording.GetWord(13130041);
            this.CertificateSelection = SharedInstance.Wording.GetWord(13130042);
            this.HostNo = SharedInstance.Wording.GetWord(13130043);

            // string.Format puts "0" into the first placeholder of the looked-up template. If the
            // template names a placeholder index above {0}, Format throws FormatException and the
            // remaining assignments are skipped.
            this.ErrMsg_UserUnderLen = string.Format(SharedInstance.Wording.GetWord(11150041), "0");
            // "4" is fixed into the message text at this point. The stored string does not change
            // unless SetWord runs again.
            this.ErrMsg_PasswdUnderLen = string.Format(SharedInstance.Wording.GetWord(11150042), "4");
            this.ErrMsg_PasswdCharType = SharedInstance.Wording.GetWord(11150051);
            this.ErrMsg_PasswdUserName = SharedInstance.Wording.GetWord(11150052);
            this.ErrMsg_MatchRePasswd = SharedInstance.Wording.GetWord(11150050);

            this.IeeeSecret = SharedInstance.Wording.GetWord(13130021);
            this.IeeeDown = SharedInstance.Wording.GetWord(13130022);
            this.Ieee = SharedInstance.Wording.GetWord(13130023);
            this.Crt = SharedInstance.Wording.GetWord(13130011);
            this.Csr = SharedInstance.Wording.GetWord(13130012);
            this.Install = SharedInstance.Wording.GetWord(13130019);
            this.HostNm = SharedInstance.Wording.GetWord(13130013);
            this.CountryNm = SharedInstance.Wording.GetWord(13130014);
            this.PrefecturesNm = SharedInstance.Wording.GetWord(13130015);
            this.CityNm = SharedInstance.Wording.GetWord(13130016);
            this.OrganizationNm = SharedInstance.Wording.GetWord(13130017);
            this.DepartmentNm = SharedInstance.Wording.GetWord(13130018);
            this.Https = SharedInstance.Wording.GetWord(13130026);
            this.PasswordSecret = SharedInstance.Wording.GetWord(13130027);
            // Two arguments are supplied here: "0" fills {0} and "30" fills {1}. For example, a
            // template reading "from {0} to {1}" becomes "from 0 to 30".
            this.ErrMsg_SecretPasswd = string.Format(SharedInstance.Wording.GetWord(13130028), "0", "30");
            // These three headings are plain lookups, and they are the last assignments that
            // SetWord makes.
            this.TopFrist = SharedInstance.Wording.GetWord(13130059);
            this.TopSecond = SharedInstance.Wording.GetWord(13130060);
            this.TopThird = SharedInstance.Wording.GetWord(13130061);
        }
    }
    /*---  WordModel ---*/
}
