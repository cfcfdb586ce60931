namespace Lorvolin.Bus.AdminConsole.AcSettingCtrl
{
    public partial class DevSettingData
    {
        /// <summary>
        /// IEEE 802.1X settings of a device, filled from the certificate management screen and
        /// turned into CGI by CgiCreate.CreateCgiIEEE802_1x.
        /// </summary>
        public class Ieee8021xSetting
        {
            #region プロパティ

            /// <summary>Certificate operation chosen on the screen (1 = with a CA certificate file).</summary>
            public int ExecutionType { get; set; }

            /// <summary>IEEE 802.1X on (1) or off (0).</summary>
            public int IEEE802_1x_Setting { get; set; }

            /// <summary>EAP method number.</summary>
            public int EAPMethods { get; set; }

            /// <summary>User id of the EAP authentication.</summary>
            public string UserId { get; set; } = string.Empty;

            /// <summary>Password of the EAP authentication.</summary>
            public string Password { get; set; } = string.Empty;

            /// <summary>Password typed again for confirmation.</summary>
            public string RePassword { get; set; } = string.Empty;

            /// <summary>Path of the CA certificate file to install.</summary>
            public string CaCertificatePath { get; set; } = string.Empty;

            #endregion

            #region メソッド

            /// <summary>Copy of the settings.</summary>
            public Ieee8021xSetting Clone()
            {
                return (Ieee8021xSetting)MemberwiseClone();
            }

            #endregion
        }
    }
}
