/*
 * Wraps the ONVIF Media service as typed calls. Each public method names one SOAP operation, hands
 * its arguments to the shared invoker as named parameters, and turns the response element back
 * into schema objects through Read or ReadArray, using the child element name that operation
 * returns. The get methods return those objects, while the set and add methods drop the response.
 * The five add operations take the same two tokens, so they share one helper. Calls don't depend
 * on each other's order, since the client keeps no state besides the invoker.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;
using Lorvolin.Bus.AdminConsole.AcOnvifProtocol.ONVIF_Schema;
using Lorvolin.Bus.AdminConsole.AcOnvifProtocol.Wslib.ONVIF;

namespace Lorvolin.Bus.AdminConsole.AcOnvifProtocol.MediaService
{
    /// <summary>
    /// Client of the ONVIF media service (http://www.onvif.org/ver10/media/wsdl). Each call is
    /// one SOAP 1.2 request; failures are thrown as a WCF client throws them.
    /// </summary>
    public class MediaClient
    {
        #region Fields
        /// <summary>
        /// One invoker is built per client and reused for every call, so all requests go to the
        /// same endpoint with the same binding.
        /// </summary>
        private readonly OnvifSoapInvoker _invoker;
        #endregion

        #region Constructor
        /// <summary>
        /// Creates a client for the media service at <paramref name="remoteAddress"/>.
        /// </summary>
        public MediaClient(Binding binding, EndpointAddress remoteAddress)
        {
            // Media2Client uses the same invoker type with the Media2 namespace. Operation names
            // such as GetProfiles exist in both services, so this namespace is what routes them to
            // the version 1 media service.
            _invoker = new OnvifSoapInvoker(binding, remoteAddress, OnvifNamespace.Media);
        }
        #endregion

        #region Profiles
        /// <summary>GetProfiles.</summary>
        public Profile[] GetProfiles()
        {
            // This takes no parameters, so it has no token or type filter like the Media2 version.
            // The list is read from the Profiles element of the response.
            return OnvifSoapInvoker.ReadArray<Profile>(_invoker.Invoke("GetProfiles"), "Profiles");
        }

        /// <summary>GetProfile by token.</summary>
        public Profile GetProfile(string ProfileToken)
        {
            // Read takes a single Profile element, whereas ReadArray is used for the lists.
            return OnvifSoapInvoker.Read<Profile>(_invoker.Invoke("GetProfile", new OnvifParameter("ProfileToken", ProfileToken)), "Profile");
        }

        /// <summary>CreateProfile with a name and an optional token.</summary>
        public Profile CreateProfile(string Name, string Token)
        {
            // The new profile comes back under a Profile element, which is returned so the caller
            // learns the token the device assigned or accepted.
            return OnvifSoapInvoker.Read<Profile>(_invoker.Invoke("CreateProfile",
                new OnvifParameter("Name", Name),
                new OnvifParameter("Token", Token)), "Profile");
        }

        /// <summary>AddVideoSourceConfiguration to a profile.</summary>
        public void AddVideoSourceConfiguration(string ProfileToken, string ConfigurationToken)
        {
            // The five add methods differ only in the operation name passed to AddConfiguration.
            AddConfiguration("AddVideoSourceConfiguration", ProfileToken, ConfigurationToken);
        }

        /// <summary>AddVideoEncoderConfiguration to a profile.</summary>
        public void AddVideoEncoderConfiguration(string ProfileToken, string ConfigurationToken)
        {
            AddConfiguration("AddVideoEncoderConfiguration", ProfileToken, ConfigurationToken);
        }

        /// <summary>AddAudioSourceConfiguration to a profile.</summary>
        public void AddAudioSourceConfiguration(string ProfileToken, string ConfigurationToken)
        {
            AddConfiguration("AddAudioSourceConfiguration", ProfileToken, ConfigurationToken);
        }

        /// <summary>AddAudioEncoderConfiguration to a profile.</summary>
        public void AddAudioEncoderConfiguration(string ProfileToken, string ConfigurationToken)
        {
            AddConfiguration("AddAudioEncoderConfiguration", ProfileToken, ConfigurationToken);
        }

        /// <summary>AddPTZConfiguration to a profile.</summary>
        public void AddPTZConfiguration(string ProfileToken, string ConfigurationToken)
        {
            AddConfiguration("AddPTZConfiguration", ProfileToken, ConfigurationToken);
        }
        #endregion

        #region Video
        /// <summary>GetVideoSourceConfigurations.</summary>
        public VideoSourceConfiguration[] GetVideoSourceConfigurations()
        {
            // Source configurations and encoder configurations both come back under
            // Configurations. The type argument alone decides which schema class is built.
            return OnvifSoapInvoker.ReadArray<VideoSourceConfiguration>(_invoker.Invoke("GetVideoSourceConfigurations"), "Configurations");
        }

        /// <summary>GetVideoSources.</summary>
        public VideoSource[] GetVideoSources()
        {
            // Sources come back under VideoSources, not Configurations.
            return OnvifSoapInvoker.ReadArray<VideoSource>(_invoker.Invoke("GetVideoSources"), "VideoSources");
        }

        /// <summary>GetVideoEncoderConfigurations.</summary>
        public VideoEncoderConfiguration[] GetVideoEncoderConfigurations()
        {
            return OnvifSoapInvoker.ReadArray<VideoEncoderConfiguration>(_invoker.Invoke("GetVideoEncoderConfigurations"), "Configurations");
        }

        /// <summary>
        /// GetVideoEncoderConfigurationOptions; either token may be null for the device-wide options.
        /// </summary>
        public VideoEncoderConfigurationOptions GetVideoEncoderConfigurationOptions(string ConfigurationToken, string ProfileToken)
        {
            // The result sits in an Options element. Both tokens are always passed, and either may
            // be null.
            return OnvifSoapInvoker.Read<VideoEncoderConfigurationOptions>(_invoker.Invoke("GetVideoEncoderConfigurationOptions",
                new OnvifParameter("ConfigurationToken", ConfigurationToken),
                new OnvifParameter("ProfileToken", ProfileToken)), "Options");
        }

        /// <summary>SetVideoEncoderConfiguration.</summary>
        public void SetVideoEncoderConfiguration(VideoEncoderConfiguration Configuration, bool ForcePersistence)
        {
            // The response element is ignored, so success shows only as the absence of an
            // exception.
            _invoker.Invoke("SetVideoEncoderConfiguration",
                new OnvifParameter("Configuration", Configuration),
                new OnvifParameter("ForcePersistence", ForcePersistence));
        }

        /// <summary>GetSnapshotUri of a profile.</summary>
        public MediaUri GetSnapshotUri(string ProfileToken)
        {
            // The snapshot address is read from the MediaUri element; its Uri property holds the
            // text.
            return OnvifSoapInvoker.Read<MediaUri>(_invoker.Invoke("GetSnapshotUri", new OnvifParameter("ProfileToken", ProfileToken)), "MediaUri");
        }
        #endregion

        #region Audio
        /// <summary>GetAudioSourceConfigurations.</summary>
        public AudioSourceConfiguration[] GetAudioSourceConfigurations()
        {
            return OnvifSoapInvoker.ReadArray<AudioSourceConfiguration>(_invoker.Invoke("GetAudioSourceConfigurations"), "Configurations");
        }

        /// <summary>GetAudioSources.</summary>
        public AudioSource[] GetAudioSources()
        {
            // Audio sources come back under AudioSources, which mirrors the video source call.
            return OnvifSoapInvoker.ReadArray<AudioSource>(_invoker.Invoke("GetAudioSources"), "AudioSources");
        }

        /// <summary>GetAudioEncoderConfigurations.</summary>
        public AudioEncoderConfiguration[] GetAudioEncoderConfigurations()
        {
            return OnvifSoapInvoker.ReadArray<AudioEncoderConfiguration>(_invoker.Invoke("GetAudioEncoderConfigurations"), "Configurations");
        }

        /// <summary>SetAudioEncoderConfiguration.</summary>
        public void SetAudioEncoderConfiguration(AudioEncoderConfiguration Configuration, bool ForcePersistence)
        {
            // The configuration is sent back whole, so it should be one read from
            // GetAudioEncoderConfigurations and then edited.
            _invoker.Invoke("SetAudioEncoderConfiguration",
                new OnvifParameter("Configuration", Configuration),
                new OnvifParameter("ForcePersistence", ForcePersistence));
        }
        #endregion

        #region Private methods
        /// <summary>
        /// The single request shape behind all five add methods. It returns nothing, and failures
        /// reach the caller from Invoke.
        /// </summary>
        private void AddConfiguration(string operation, string profileToken, string configurationToken)
        {
            // ProfileToken is passed before ConfigurationToken, which matches the element order of
            // these ONVIF add requests.
            _invoker.Invoke(operation,
                new OnvifParameter("ProfileToken", profileToken),
                new OnvifParameter("ConfigurationToken", configurationToken));
        }
        #endregion
    }
}
