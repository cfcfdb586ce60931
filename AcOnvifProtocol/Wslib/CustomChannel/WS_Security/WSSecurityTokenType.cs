namespace Lorvolin.Bus.AdminConsole.AcOnvifProtocol.Wslib.CustomChannel.WS_Security
{
    /// <summary>
    /// Kind of WS-Security token placed in the SOAP header.
    /// </summary>
    public enum WSSecurityTokenType
    {
        /// <summary>UsernameToken with a password digest.</summary>
        USERNAME_TOKEN = 0
    }
}
