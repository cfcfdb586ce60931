namespace Lorvolin.Bus.AdminConsole.AcOnvifProtocol.Discovery
{
    /// <summary>
    /// Raised by <see cref="DiscoveryMgr"/> once per ProbeMatch, and once with null when the
    /// search window ends.
    /// </summary>
    /// <param name="pminfo">The match, or null at the end of the search.</param>
    public delegate void getProbeMatchEventHandler(ProbeMatchInfo pminfo);
}
