namespace Lorvolin.Bus.AdminConsole.AcSettingCtrl
{
    /// <summary>
    /// CGI kinds of the DB words "CgiKinds::Member" (t_cgi_kinds, t_cgiparamkinds_id): the key of
    /// CgiCreate.CgiKindTable, whose value is the CGI name under /cgi-bin/.
    /// </summary>
    public enum CgiKinds
    {
        /// <summary>Setting values (setdata).</summary>
        SETDATA = 0,

        /// <summary>Maintenance of the device (initialize, back focus, restart).</summary>
        INITIALIZE = 1,
    }
}
