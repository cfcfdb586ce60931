using System.ServiceModel;
using System.ServiceModel.Channels;
using Lorvolin.Bus.AdminConsole.AcOnvifProtocol.ONVIF_Schema;
using Lorvolin.Bus.AdminConsole.AcOnvifProtocol.Wslib.ONVIF;

namespace Lorvolin.Bus.AdminConsole.AcOnvifProtocol.PTZ
{
    /// <summary>
    /// Client of the ONVIF PTZ service (http://www.onvif.org/ver20/ptz/wsdl). Each call is one
    /// SOAP 1.2 request; failures are thrown as a WCF client throws them.
    /// </summary>
    public class PTZClient
    {
        #region Fields
        private readonly OnvifSoapInvoker _invoker;
        #endregion

        #region Constructor
        /// <summary>
        /// Creates a client for the PTZ service at <paramref name="remoteAddress"/>.
        /// </summary>
        public PTZClient(Binding binding, EndpointAddress remoteAddress)
        {
            _invoker = new OnvifSoapInvoker(binding, remoteAddress, OnvifNamespace.PTZ);
        }
        #endregion

        #region Public methods
        /// <summary>GetConfigurations: the PTZ configurations.</summary>
        public PTZConfiguration[] GetConfigurations()
        {
            return OnvifSoapInvoker.ReadArray<PTZConfiguration>(_invoker.Invoke("GetConfigurations"), "PTZConfiguration");
        }

        /// <summary>GetNodes: the PTZ nodes.</summary>
        public PTZNode[] GetNodes()
        {
            return OnvifSoapInvoker.ReadArray<PTZNode>(_invoker.Invoke("GetNodes"), "PTZNode");
        }
        #endregion
    }
}
