using System.ServiceModel;
using System.ServiceModel.Channels;
using Lorvolin.Bus.AdminConsole.AcOnvifProtocol.ONVIF_Schema;
using Lorvolin.Bus.AdminConsole.AcOnvifProtocol.Wslib.ONVIF;

namespace Lorvolin.Bus.AdminConsole.AcOnvifProtocol.Media2Service
{
    /// <summary>
    /// Client of the ONVIF Media2 service (http://www.onvif.org/ver20/media/wsdl). Each call is
    /// one SOAP 1.2 request; failures are thrown as a WCF client throws them.
    /// </summary>
    public class Media2Client
    {
        #region Fields
        private readonly OnvifSoapInvoker _invoker;
        #endregion

        #region Constructor
        /// <summary>
        /// Creates a client for the Media2 service at <paramref name="remoteAddress"/>.
        /// </summary>
        public Media2Client(Binding binding, EndpointAddress remoteAddress)
        {
            _invoker = new OnvifSoapInvoker(binding, remoteAddress, OnvifNamespace.Media2);
        }
        #endregion

        #region Public methods
        /// <summary>GetProfiles: a profile by token (null for all) with the given configuration types.</summary>
        public MediaProfile[] GetProfiles(string Token, string[] Type)
        {
            return OnvifSoapInvoker.ReadArray<MediaProfile>(_invoker.Invoke("GetProfiles",
                new OnvifParameter("Token", Token),
                new OnvifParameter("Type", Type)), "Profiles");
        }

        /// <summary>GetVideoSourceConfigurations, optionally by configuration or profile token.</summary>
        public VideoSourceConfiguration[] GetVideoSourceConfigurations(string ConfigurationToken, string ProfileToken)
        {
            return OnvifSoapInvoker.ReadArray<VideoSourceConfiguration>(InvokeConfigurations("GetVideoSourceConfigurations", ConfigurationToken, ProfileToken), "Configurations");
        }

        /// <summary>GetVideoEncoderConfigurations, optionally by configuration or profile token.</summary>
        public VideoEncoder2Configuration[] GetVideoEncoderConfigurations(string ConfigurationToken, string ProfileToken)
        {
            return OnvifSoapInvoker.ReadArray<VideoEncoder2Configuration>(InvokeConfigurations("GetVideoEncoderConfigurations", ConfigurationToken, ProfileToken), "Configurations");
        }

        /// <summary>GetAudioSourceConfigurations, optionally by configuration or profile token.</summary>
        public AudioSourceConfiguration[] GetAudioSourceConfigurations(string ConfigurationToken, string ProfileToken)
        {
            return OnvifSoapInvoker.ReadArray<AudioSourceConfiguration>(InvokeConfigurations("GetAudioSourceConfigurations", ConfigurationToken, ProfileToken), "Configurations");
        }

        /// <summary>GetAudioEncoderConfigurations, optionally by configuration or profile token.</summary>
        public AudioEncoder2Configuration[] GetAudioEncoderConfigurations(string ConfigurationToken, string ProfileToken)
        {
            return OnvifSoapInvoker.ReadArray<AudioEncoder2Configuration>(InvokeConfigurations("GetAudioEncoderConfigurations", ConfigurationToken, ProfileToken), "Configurations");
        }
        #endregion

        #region Private methods
        private System.Xml.XmlElement InvokeConfigurations(string operation, string configurationToken, string profileToken)
        {
            return _invoker.Invoke(operation,
                new OnvifParameter("ConfigurationToken", configurationToken),
                new OnvifParameter("ProfileToken", profileToken));
        }
        #endregion
    }
}
