namespace Lorvolin.Bus.AdminConsole.AcOnvifProtocol.Wslib.Spec.HTTPDigest
{
    /// <summary>
    /// HTTP digest authentication settings of a binding.
    /// </summary>
    public class HTTPDigestInfo
    {
        #region Constructor
        /// <summary>
        /// Creates the settings with empty request credentials.
        /// </summary>
        public HTTPDigestInfo()
        {
            Request = new HTTPDigestRequest();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Credentials answered to the device's digest challenge.
        /// </summary>
        public HTTPDigestRequest Request { get; private set; }
        #endregion
    }
}
