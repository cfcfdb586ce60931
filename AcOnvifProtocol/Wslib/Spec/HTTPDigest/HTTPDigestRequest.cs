namespace Lorvolin.Bus.AdminConsole.AcOnvifProtocol.Wslib.Spec.HTTPDigest
{
    /// <summary>
    /// Client side of HTTP digest authentication.
    /// </summary>
    public class HTTPDigestRequest
    {
        #region Properties
        /// <summary>User name.</summary>
        public string Username { get; set; }

        /// <summary>Password.</summary>
        public string Password { get; set; }

        /// <summary>
        /// True sends the Authorization header with a request as soon as a challenge of that
        /// address is known, instead of first waiting for the device's 401 each time.
        /// </summary>
        public bool UseBeforeResponse { get; set; }
        #endregion
    }
}
