namespace Lorvolin.Bus.AdminConsole.AcOnvifProtocol.Wslib.CustomChannel.WS_Security
{
    /// <summary>
    /// WS-Security settings of a binding: which token and its credentials.
    /// </summary>
    public class WSSecurityInfo
    {
        #region Properties
        /// <summary>
        /// Kind of token sent.
        /// </summary>
        public WSSecurityTokenType TokenType { get; set; }

        /// <summary>
        /// The UsernameToken; null sends no token.
        /// </summary>
        public WSUsernameToken UsernameToken { get; set; }
        #endregion
    }
}
