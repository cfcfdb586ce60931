// Stand-in for the records a network camera/recorder keeps besides its settings: cameras connected to a
// recorder, installed extension applications, certificates and uploaded setting files.
using System;
using System.Collections.Generic;

namespace Lorvolin.Bus.AdminConsole.DeviceStandIn
{
    /// <summary>
    /// A camera connected to a recorder (getcaminfo).
    /// </summary>
    public class ConnectedCamera
    {
        #region Properties
        /// <summary>Model name.</summary>
        public string Model { get; set; }

        /// <summary>IP address.</summary>
        public string IpAddress { get; set; }
        #endregion
    }

    /// <summary>
    /// An extension application installed on the device (adam.cgi, httpget.cgi, httppost.cgi, lpr.cgi).
    /// </summary>
    public class ExtensionApp
    {
        #region Constructor
        /// <summary>Creates an application record (version 1.00, no licence key, not running).</summary>
        public ExtensionApp(string installId, string name)
        {
            InstallId = installId;
            Name = name;
            FuncId = name;
            Version = "1.00";
            ExtKind = "";
            RegistrationKey = "";
            Data = new Dictionary<string, string>(StringComparer.Ordinal);
            ReceivedData = new List<string>();
            Files = new Dictionary<string, byte[]>(StringComparer.Ordinal);
        }
        #endregion

        #region Properties
        /// <summary>Install id the application is addressed by.</summary>
        public string InstallId { get; private set; }

        /// <summary>Application name (the id of httpget.cgi/httppost.cgi requests).</summary>
        public string Name { get; set; }

        /// <summary>Function id (licence and install requests).</summary>
        public string FuncId { get; set; }

        /// <summary>Installed version.</summary>
        public string Version { get; set; }

        /// <summary>Extension kind.</summary>
        public string ExtKind { get; set; }

        /// <summary>Remaining trial time (0: no trial left).</summary>
        public int RemainTrialTime { get; set; }

        /// <summary>Licence key state (0: no key registered).</summary>
        public int RegKeyState { get; set; }

        /// <summary>Registered licence key (empty: none).</summary>
        public string RegistrationKey { get; set; }

        /// <summary>Whether the application is AI-capable.</summary>
        public bool AiCapable { get; set; }

        /// <summary>Whether the application runs.</summary>
        public bool Running { get; set; }

        /// <summary>Values the application holds; data sent to it updates them.</summary>
        public Dictionary<string, string> Data { get; private set; }

        /// <summary>Every data payload sent to the application, decoded, in arrival order.</summary>
        public List<string> ReceivedData { get; private set; }

        /// <summary>Files the application offers and receives, by relative path ('/' separated).</summary>
        public Dictionary<string, byte[]> Files { get; private set; }

        /// <summary>JSON the application answers to httpget.cgi?mode=data (null: none).</summary>
        public string JsonData { get; set; }

        /// <summary>Whether a file import (httppost.cgi mode=start type=import) is open.</summary>
        public bool ImportActive { get; set; }

        /// <summary>Whether a file export (httppost.cgi mode=start type=export) is open.</summary>
        public bool ExportActive { get; set; }

        /// <summary>Start of the learning run (adam.cgi learn mode=start; null: none, or stopped).</summary>
        public DateTime? LearnStart { get; set; }

        /// <summary>When that learning run is done.</summary>
        public DateTime LearnEnd { get; set; }
        #endregion
    }

    /// <summary>
    /// The extension (edge-container) module installed on the device (adam.cgi module methods).
    /// </summary>
    public class ExtensionModule
    {
        #region Properties
        /// <summary>Module name.</summary>
        public string Name { get; set; }

        /// <summary>Module status (1: installed).</summary>
        public int Status { get; set; }

        /// <summary>Container mode.</summary>
        public int ContainerMode { get; set; }

        /// <summary>The setting file sent last (null: none).</summary>
        public byte[] Setting { get; set; }
        #endregion
    }

    /// <summary>
    /// Certificates and HTTPS settings of the device (certificate and https CGIs).
    /// </summary>
    public class CertificateStore
    {
        #region Constructor
        /// <summary>Creates an empty store (HTTP only, no key).</summary>
        public CertificateStore()
        {
            Installed = new Dictionary<string, byte[]>(StringComparer.Ordinal);
            Status = new Dictionary<string, string>(StringComparer.Ordinal);
            HttpsLive = "HTTP";
            HttpsCertType = "m2m_factory";
        }
        #endregion

        #region Properties
        /// <summary>Whether a private key and self-signed certificate were created.</summary>
        public bool KeyCreated { get; set; }

        /// <summary>The certificate signing request created last (null before any).</summary>
        public string Csr { get; set; }

        /// <summary>Subject of <see cref="Csr"/> (common name, country, ... as sent).</summary>
        public string CsrSubject { get; set; }

        /// <summary>Installed files by type (ca, ieee802_ca, ieee802_client, ieee802_key).</summary>
        public Dictionary<string, byte[]> Installed { get; private set; }

        /// <summary>Password sent with the IEEE 802.1X private key.</summary>
        public string Ieee802KeyPassword { get; set; }

        /// <summary>Processing status by type: complete or error (missing means none).</summary>
        public Dictionary<string, string> Status { get; private set; }

        /// <summary>Connection the device offers: HTTP or HTTPS.</summary>
        public string HttpsLive { get; set; }

        /// <summary>Certificate used for HTTPS: m2m_factory or ca.</summary>
        public string HttpsCertType { get; set; }

        /// <summary>Device time (UTC) when the key and self-signed certificate were created.</summary>
        public DateTime KeyCreatedUtc { get; set; }

        /// <summary>Whether IEEE 802.1X port authentication is on.</summary>
        public bool Ieee8021xEnabled { get; set; }

        /// <summary>EAP method of IEEE 802.1X (0 EAP-TLS, 1 PEAPv0-MSCHAPv2, 3 EAP-TTLS-PAP).</summary>
        public int EapMethod { get; set; }

        /// <summary>User of the EAP authentication.</summary>
        public string Ieee8021xUser { get; set; }

        /// <summary>Password of the EAP authentication.</summary>
        public string Ieee8021xPassword { get; set; }
        #endregion
    }

    /// <summary>
    /// A setting file uploaded to the device (upload CGI).
    /// </summary>
    public class UploadedFile
    {
        #region Properties
        /// <summary>File name sent in the query.</summary>
        public string FileName { get; set; }

        /// <summary>Upload category.</summary>
        public int Category { get; set; }

        /// <summary>The flags camtitle, h264add and recnetwork as sent ("0"/"1").</summary>
        public string Flags { get; set; }

        /// <summary>File contents.</summary>
        public byte[] Data { get; set; }
        #endregion
    }
}
