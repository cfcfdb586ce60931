using System.Net;

namespace Lorvolin.Bus.AdminConsole.AcOnvifProtocol.Wslib.ONVIF
{
    /// <summary>
    /// Process-wide set-up of the ONVIF library.
    /// </summary>
    public static class WSLIB_Utility
    {
        #region Public methods
        /// <summary>
        /// Initialises the library once at application start: SOAP requests are posted in one go,
        /// without waiting for an "Expect: 100-continue" answer that many cameras never give.
        /// </summary>
        public static void WSLIB_Init()
        {
            ServicePointManager.Expect100Continue = false;
        }
        #endregion
    }
}
