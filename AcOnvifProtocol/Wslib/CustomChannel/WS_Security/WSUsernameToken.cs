using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace Lorvolin.Bus.AdminConsole.AcOnvifProtocol.Wslib.CustomChannel.WS_Security
{
    /// <summary>
    /// WS-Security UsernameToken with a password digest
    /// (Base64(SHA-1(nonce + created + password))), as ONVIF devices expect it.
    /// </summary>
    public class WSUsernameToken
    {
        #region Constants
        private const string PasswordDigestType = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-username-token-profile-1.0#PasswordDigest";
        private const string Base64EncodingType = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-soap-message-security-1.0#Base64Binary";
        #endregion

        #region Fields
        private readonly string _password;
        #endregion

        #region Constructor
        /// <summary>
        /// Creates a token for a user and password.
        /// </summary>
        public WSUsernameToken(string user, string password)
        {
            UserName = user;
            _password = password ?? "";
        }
        #endregion

        #region Properties
        /// <summary>
        /// User name. While it is null no token is sent, so a request goes without credentials.
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// Device clock minus local clock (UTC). Added to the token's creation time so the
        /// device accepts the token although the clocks differ.
        /// </summary>
        public TimeSpan OffsetUtcTime { get; set; }
        #endregion

        #region Internal methods
        /// <summary>
        /// Writes the wsse:Security header element, or nothing while <see cref="UserName"/> is null.
        /// </summary>
        internal void WriteSecurityHeader(XmlWriter writer)
        {
            if (UserName == null)
            {
                return;
            }

            byte[] nonce = new byte[16];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(nonce);
            }
            string created = (DateTime.UtcNow + OffsetUtcTime).ToString("yyyy-MM-dd'T'HH:mm:ss.fff'Z'", CultureInfo.InvariantCulture);

            byte[] createdBytes = Encoding.UTF8.GetBytes(created);
            byte[] passwordBytes = Encoding.UTF8.GetBytes(_password);
            byte[] source = new byte[nonce.Length + createdBytes.Length + passwordBytes.Length];
            Buffer.BlockCopy(nonce, 0, source, 0, nonce.Length);
            Buffer.BlockCopy(createdBytes, 0, source, nonce.Length, createdBytes.Length);
            Buffer.BlockCopy(passwordBytes, 0, source, nonce.Length + createdBytes.Length, passwordBytes.Length);
            string digest;
            using (SHA1 sha1 = SHA1.Create())
            {
                digest = Convert.ToBase64String(sha1.ComputeHash(source));
            }

            writer.WriteStartElement("wsse", "Security", OnvifNamespace.WsseExt);
            writer.WriteAttributeString("s", "mustUnderstand", OnvifNamespace.Soap12, "1");
            writer.WriteStartElement("wsse", "UsernameToken", OnvifNamespace.WsseExt);
            writer.WriteElementString("wsse", "Username", OnvifNamespace.WsseExt, UserName);
            writer.WriteStartElement("wsse", "Password", OnvifNamespace.WsseExt);
            writer.WriteAttributeString("Type", PasswordDigestType);
            writer.WriteString(digest);
            writer.WriteEndElement();
            writer.WriteStartElement("wsse", "Nonce", OnvifNamespace.WsseExt);
            writer.WriteAttributeString("EncodingType", Base64EncodingType);
            writer.WriteString(Convert.ToBase64String(nonce));
            writer.WriteEndElement();
            writer.WriteElementString("wsu", "Created", OnvifNamespace.WsseUtil, created);
            writer.WriteEndElement();
            writer.WriteEndElement();
        }
        #endregion
    }
}
