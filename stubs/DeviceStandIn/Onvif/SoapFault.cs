// Stand-in plumbing for a network camera's ONVIF services: a SOAP 1.2 fault the camera stand-in answers
// with (env:Sender / env:Receiver with an ONVIF ter: subcode).
using System;
using System.Xml.Linq;

namespace Lorvolin.Bus.AdminConsole.DeviceStandIn.Onvif
{
    /// <summary>
    /// Thrown by an operation handler to answer with a SOAP fault.
    /// </summary>
    internal sealed class SoapFault : Exception
    {
        #region Constructor
        private SoapFault(string code, string subcode, string reason, int httpStatus)
            : base(reason)
        {
            Code = code;
            Subcode = subcode;
            HttpStatus = httpStatus;
        }
        #endregion

        #region Properties
        /// <summary>"Sender" or "Receiver".</summary>
        internal string Code { get; private set; }

        /// <summary>Local name of the ter: subcode (e.g. NotAuthorized, InvalidArgVal).</summary>
        internal string Subcode { get; private set; }

        /// <summary>HTTP status of the fault reply.</summary>
        internal int HttpStatus { get; private set; }
        #endregion

        #region Factories
        /// <summary>A fault caused by the request (HTTP 400).</summary>
        internal static SoapFault Sender(string subcode, string reason)
        {
            return new SoapFault("Sender", subcode, reason, 400);
        }

        /// <summary>A fault of the device (HTTP 500), e.g. an operation it does not support.</summary>
        internal static SoapFault Receiver(string subcode, string reason)
        {
            return new SoapFault("Receiver", subcode, reason, 500);
        }

        /// <summary>A refused login: env:Sender / ter:NotAuthorized with HTTP 401.</summary>
        internal static SoapFault NotAuthorized(string reason)
        {
            return new SoapFault("Sender", "NotAuthorized", reason, 401);
        }
        #endregion

        #region Public methods
        /// <summary>
        /// The env:Fault element (SOAP 1.2 form).
        /// </summary>
        internal XElement ToElement()
        {
            XNamespace env = OnvifXml.Soap12;
            return new XElement(env + "Fault",
                new XAttribute(XNamespace.Xmlns + "ter", OnvifXml.Ter.NamespaceName),
                new XElement(env + "Code",
                    new XElement(env + "Value", "env:" + Code),
                    new XElement(env + "Subcode",
                        new XElement(env + "Value", "ter:" + Subcode))),
                new XElement(env + "Reason",
                    new XElement(env + "Text", new XAttribute(XNamespace.Xml + "lang", "en"), Message)));
        }
        #endregion
    }
}
