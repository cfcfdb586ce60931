using System;

namespace Lorvolin.Bus.AdminConsole.AcOnvifProtocol.Wslib.ONVIF
{
    /// <summary>
    /// How a request made through an <see cref="ONVIFBinding"/> is secured. The flags combine.
    /// </summary>
    [Flags]
    public enum ONVIF_SecurityMode
    {
        /// <summary>No credentials are sent.</summary>
        None = 0,

        /// <summary>A WS-Security UsernameToken (password digest) goes in the SOAP header.</summary>
        Use_USERNAME_TOKEN = 1,

        /// <summary>The transport is HTTPS.</summary>
        Use_HTTPS = 2,

        /// <summary>HTTP digest authentication with the credentials of <see cref="ONVIFBinding.HTTPDigestInfomation"/>.</summary>
        HTTPDigest = 4
    }
}
