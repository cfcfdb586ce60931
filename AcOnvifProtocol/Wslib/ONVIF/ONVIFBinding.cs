using System.Net;
using System.ServiceModel.Channels;
using System.Text;
using Lorvolin.Bus.AdminConsole.AcOnvifProtocol.Wslib.CustomChannel.WS_Security;
using Lorvolin.Bus.AdminConsole.AcOnvifProtocol.Wslib.Spec.HTTPDigest;

namespace Lorvolin.Bus.AdminConsole.AcOnvifProtocol.Wslib.ONVIF
{
    /// <summary>
    /// Binding of the ONVIF clients: SOAP 1.2 text over HTTP(S), secured by a WS-Security
    /// UsernameToken and/or HTTP digest. The clients read these settings at every call, so a
    /// change (user name, clock offset) applies to every client built from the binding.
    /// </summary>
    public class ONVIFBinding : Binding
    {
        #region Constructor
        /// <summary>
        /// Creates a binding with no security and empty WS-Security settings.
        /// </summary>
        public ONVIFBinding()
        {
            SecurityMode = ONVIF_SecurityMode.None;
            WSSecurityInfomation = new WSSecurityInfo();
        }
        #endregion

        #region Properties
        /// <summary>
        /// How requests are secured.
        /// </summary>
        public ONVIF_SecurityMode SecurityMode { get; set; }

        /// <summary>
        /// WS-Security token settings, used with <see cref="ONVIF_SecurityMode.Use_USERNAME_TOKEN"/>.
        /// </summary>
        public WSSecurityInfo WSSecurityInfomation { get; private set; }

        /// <summary>
        /// HTTP digest settings, used with <see cref="ONVIF_SecurityMode.HTTPDigest"/>.
        /// </summary>
        public HTTPDigestInfo HTTPDigestInfomation { get; set; }

        /// <summary>
        /// URI scheme of the transport.
        /// </summary>
        public override string Scheme
        {
            get { return (SecurityMode & ONVIF_SecurityMode.Use_HTTPS) != 0 ? "https" : "http"; }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// The channel stack this binding describes: SOAP 1.2 text encoding over an HTTP or HTTPS
        /// transport, with digest authentication when that mode is on.
        /// </summary>
        public override BindingElementCollection CreateBindingElements()
        {
            BindingElementCollection elements = new BindingElementCollection();
            elements.Add(new TextMessageEncodingBindingElement(MessageVersion.Soap12, Encoding.UTF8));

            HttpTransportBindingElement transport = (SecurityMode & ONVIF_SecurityMode.Use_HTTPS) != 0
                ? new HttpsTransportBindingElement()
                : new HttpTransportBindingElement();
            if ((SecurityMode & ONVIF_SecurityMode.HTTPDigest) != 0)
            {
                transport.AuthenticationScheme = AuthenticationSchemes.Digest;
            }
            elements.Add(transport);
            return elements;
        }
        #endregion

        #region Internal methods
        /// <summary>
        /// The UsernameToken to send, or null when the mode is off or no token is set.
        /// </summary>
        internal WSUsernameToken GetUsernameToken()
        {
            if ((SecurityMode & ONVIF_SecurityMode.Use_USERNAME_TOKEN) == 0 || WSSecurityInfomation == null)
            {
                return null;
            }
            return WSSecurityInfomation.UsernameToken;
        }

        /// <summary>
        /// The digest credentials to answer with, or null when the mode is off or none are set.
        /// </summary>
        internal HTTPDigestRequest GetDigestRequest()
        {
            if ((SecurityMode & ONVIF_SecurityMode.HTTPDigest) == 0 || HTTPDigestInfomation == null || HTTPDigestInfomation.Request == null)
            {
                return null;
            }
            if (HTTPDigestInfomation.Request.Username == null)
            {
                return null;
            }
            return HTTPDigestInfomation.Request;
        }
        #endregion
    }
}
