namespace Lorvolin.Bus.AdminConsole.AcOnvifProtocol
{
    /// <summary>
    /// XML namespaces of the ONVIF services and of the protocols around them.
    /// </summary>
    internal static class OnvifNamespace
    {
        #region ONVIF
        /// <summary>ONVIF schema types (tt).</summary>
        internal const string Schema = "http://www.onvif.org/ver10/schema";

        /// <summary>Device service (tds).</summary>
        internal const string Device = "http://www.onvif.org/ver10/device/wsdl";

        /// <summary>Media service (trt).</summary>
        internal const string Media = "http://www.onvif.org/ver10/media/wsdl";

        /// <summary>Media2 service (tr2).</summary>
        internal const string Media2 = "http://www.onvif.org/ver20/media/wsdl";

        /// <summary>PTZ service (tptz).</summary>
        internal const string PTZ = "http://www.onvif.org/ver20/ptz/wsdl";

        /// <summary>Device types used by WS-Discovery (dn).</summary>
        internal const string Network = "http://www.onvif.org/ver10/network/wsdl";
        #endregion

        #region SOAP / WS-*
        /// <summary>SOAP 1.2 envelope.</summary>
        internal const string Soap12 = "http://www.w3.org/2003/05/soap-envelope";

        /// <summary>SOAP 1.1 envelope (accepted in replies only).</summary>
        internal const string Soap11 = "http://schemas.xmlsoap.org/soap/envelope/";

        /// <summary>WS-Security extension (wsse).</summary>
        internal const string WsseExt = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd";

        /// <summary>WS-Security utility (wsu).</summary>
        internal const string WsseUtil = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd";

        /// <summary>WS-Addressing 2004/08 used by WS-Discovery.</summary>
        internal const string Addressing = "http://schemas.xmlsoap.org/ws/2004/08/addressing";

        /// <summary>WS-Discovery 2005/04.</summary>
        internal const string Discovery = "http://schemas.xmlsoap.org/ws/2005/04/discovery";
        #endregion
    }
}
