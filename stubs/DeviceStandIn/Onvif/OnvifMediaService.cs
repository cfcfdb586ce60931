// Stand-in for a network camera's ONVIF media service (http://www.onvif.org/ver10/media/wsdl): profiles,
// video/audio sources and encoders, encoder options and the snapshot URI, answered from and applied to the
// device state.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml.Linq;

namespace Lorvolin.Bus.AdminConsole.DeviceStandIn.Onvif
{
    /// <summary>
    /// Operations of the media service, by name.
    /// </summary>
    internal static class OnvifMediaService
    {
        #region Constants
        private const int MaxProfiles = 8;
        private const string VideoSourceToken = "VideoSource_1";
        private const string AudioSourceToken = "AudioSource_1";
        private static readonly string[] H264Profiles = { "Baseline", "Main", "Extended", "High" };
        private static readonly string[] AudioEncodings = { "G711", "G726", "AAC" };
        #endregion

        #region Fields
        private static readonly XNamespace Trt = OnvifXml.Trt;
        private static readonly XNamespace Tt = OnvifXml.Tt;

        /// <summary>The operations this service answers.</summary>
        internal static readonly Dictionary<string, OnvifOperation> Operations = new Dictionary<string, OnvifOperation>
        {
            { "GetProfiles", GetProfiles },
            { "GetProfile", GetProfile },
            { "CreateProfile", CreateProfile },
            { "AddVideoSourceConfiguration", (d, r) => AddConfiguration(d, r, "VideoSource") },
            { "AddVideoEncoderConfiguration", (d, r) => AddConfiguration(d, r, "VideoEncoder") },
            { "AddAudioSourceConfiguration", (d, r) => AddConfiguration(d, r, "AudioSource") },
            { "AddAudioEncoderConfiguration", (d, r) => AddConfiguration(d, r, "AudioEncoder") },
            { "AddPTZConfiguration", (d, r) => AddConfiguration(d, r, "PTZ") },
            { "GetVideoSources", GetVideoSources },
            { "GetVideoSourceConfigurations", GetVideoSourceConfigurations },
            { "GetVideoEncoderConfigurations", GetVideoEncoderConfigurations },
            { "GetVideoEncoderConfigurationOptions", GetVideoEncoderConfigurationOptions },
            { "SetVideoEncoderConfiguration", SetVideoEncoderConfiguration },
            { "GetAudioSources", GetAudioSources },
            { "GetAudioSourceConfigurations", GetAudioSourceConfigurations },
            { "GetAudioEncoderConfigurations", GetAudioEncoderConfigurations },
            { "SetAudioEncoderConfiguration", SetAudioEncoderConfiguration },
            { "GetSnapshotUri", GetSnapshotUri },
        };
        #endregion

        #region Profiles
        private static XElement GetProfiles(StandInDevice device, XElement request)
        {
            XElement response = new XElement(Trt + "GetProfilesResponse");
            foreach (MediaProfileSetting profile in device.Settings.Profiles)
            {
                response.Add(ProfileElement(device, profile, "Profiles"));
            }
            return response;
        }

        private static XElement GetProfile(StandInDevice device, XElement request)
        {
            MediaProfileSetting profile = FindProfile(device, OnvifXml.RequiredText(request, "ProfileToken"));
            return new XElement(Trt + "GetProfileResponse", ProfileElement(device, profile, "Profile"));
        }

        /// <summary>
        /// Creates an empty, not fixed profile; its token is the requested one (or a new one).
        /// </summary>
        private static XElement CreateProfile(StandInDevice device, XElement request)
        {
            DeviceSettings s = device.Settings;
            string name = OnvifXml.RequiredText(request, "Name");
            string token = OnvifXml.Text(request, "Token");
            if (string.IsNullOrEmpty(token))
            {
                int number = s.Profiles.Count + 1;
                while (s.FindProfile("Profile_" + number) != null)
                {
                    number++;
                }
                token = "Profile_" + number;
            }
            if (s.FindProfile(token) != null)
            {
                throw SoapFault.Sender("ProfileExists", "A profile with token " + token + " exists.");
            }
            if (s.Profiles.Count >= MaxProfiles)
            {
                throw SoapFault.Receiver("MaxNVTProfiles", "The device holds at most " + MaxProfiles + " profiles.");
            }
            MediaProfileSetting profile = new MediaProfileSetting { Token = token, Name = name, Fixed = false };
            s.Profiles.Add(profile);
            return new XElement(Trt + "CreateProfileResponse", ProfileElement(device, profile, "Profile"));
        }

        /// <summary>
        /// Adds a configuration of <paramref name="kind"/> to a profile (again adding the same one succeeds).
        /// </summary>
        private static XElement AddConfiguration(StandInDevice device, XElement request, string kind)
        {
            DeviceSettings s = device.Settings;
            MediaProfileSetting profile = FindProfile(device, OnvifXml.RequiredText(request, "ProfileToken"));
            string token = OnvifXml.RequiredText(request, "ConfigurationToken");
            switch (kind)
            {
                case "VideoSource":
                    RequireToken(token, s.VideoSourceToken);
                    profile.VideoSourceToken = token;
                    break;
                case "VideoEncoder":
                    FindVideoEncoder(device, token);
                    profile.VideoEncoderToken = token;
                    break;
                case "AudioSource":
                    RequireAudio(device);
                    RequireToken(token, s.AudioSourceToken);
                    profile.AudioSourceToken = token;
                    break;
                case "AudioEncoder":
                    RequireAudio(device);
                    FindAudioEncoder(device, token);
                    profile.AudioEncoderToken = token;
                    break;
                default:
                    if (!device.HasPtz)
                    {
                        throw SoapFault.Receiver("ActionNotSupported", "The device has no PTZ.");
                    }
                    RequireToken(token, s.PtzConfigurationToken);
                    profile.PtzToken = token;
                    break;
            }
            return new XElement(Trt + request.Name.LocalName + "Response");
        }

        private static XElement ProfileElement(StandInDevice device, MediaProfileSetting profile, string localName)
        {
            DeviceSettings s = device.Settings;
            XElement element = new XElement(Trt + localName,
                new XAttribute("token", profile.Token),
                new XAttribute("fixed", OnvifXml.ToXml(profile.Fixed)),
                new XElement(Tt + "Name", profile.Name));
            if (profile.VideoSourceToken != null)
            {
                element.Add(VideoSourceConfigurationElement(device, Tt + "VideoSourceConfiguration"));
            }
            if (profile.AudioSourceToken != null)
            {
                element.Add(AudioSourceConfigurationElement(device, Tt + "AudioSourceConfiguration"));
            }
            VideoEncoderSetting video = profile.VideoEncoderToken == null ? null : s.FindVideoEncoder(profile.VideoEncoderToken);
            if (video != null)
            {
                element.Add(VideoEncoderElement(device, video, Tt + "VideoEncoderConfiguration"));
            }
            AudioEncoderSetting audio = profile.AudioEncoderToken == null ? null : s.FindAudioEncoder(profile.AudioEncoderToken);
            if (audio != null)
            {
                element.Add(AudioEncoderElement(device, audio, Tt + "AudioEncoderConfiguration"));
            }
            if (profile.PtzToken != null)
            {
                element.Add(OnvifPtzService.ConfigurationElement(device, Tt + "PTZConfiguration"));
            }
            return element;
        }
        #endregion

        #region Video
        private static XElement GetVideoSources(StandInDevice device, XElement request)
        {
            Size size = LargestResolution(device);
            return new XElement(Trt + "GetVideoSourcesResponse",
                new XElement(Trt + "VideoSources", new XAttribute("token", VideoSourceToken),
                    new XElement(Tt + "Framerate", OnvifXml.ToXml((float)device.Settings.FrameRateMax)),
                    new XElement(Tt + "Resolution", new XElement(Tt + "Width", OnvifXml.ToXml(size.Width)), new XElement(Tt + "Height", OnvifXml.ToXml(size.Height)))));
        }

        private static XElement GetVideoSourceConfigurations(StandInDevice device, XElement request)
        {
            return new XElement(Trt + "GetVideoSourceConfigurationsResponse", VideoSourceConfigurationElement(device, Trt + "Configurations"));
        }

        private static XElement VideoSourceConfigurationElement(StandInDevice device, XName name)
        {
            Size size = LargestResolution(device);
            string token = device.Settings.VideoSourceToken;
            return new XElement(name, new XAttribute("token", token),
                new XElement(Tt + "Name", token),
                new XElement(Tt + "UseCount", OnvifXml.ToXml(device.Settings.Profiles.Count(p => p.VideoSourceToken == token))),
                new XElement(Tt + "SourceToken", VideoSourceToken),
                new XElement(Tt + "Bounds", new XAttribute("x", "0"), new XAttribute("y", "0"), new XAttribute("width", OnvifXml.ToXml(size.Width)), new XAttribute("height", OnvifXml.ToXml(size.Height))));
        }

        private static XElement GetVideoEncoderConfigurations(StandInDevice device, XElement request)
        {
            XElement response = new XElement(Trt + "GetVideoEncoderConfigurationsResponse");
            foreach (VideoEncoderSetting encoder in device.Settings.VideoEncoders)
            {
                response.Add(VideoEncoderElement(device, encoder, Trt + "Configurations"));
            }
            return response;
        }

        private static XElement VideoEncoderElement(StandInDevice device, VideoEncoderSetting encoder, XName name)
        {
            XElement element = new XElement(name, new XAttribute("token", encoder.Token),
                new XElement(Tt + "Name", encoder.Name),
                new XElement(Tt + "UseCount", OnvifXml.ToXml(device.Settings.Profiles.Count(p => p.VideoEncoderToken == encoder.Token))),
                new XElement(Tt + "Encoding", encoder.Encoding),
                new XElement(Tt + "Resolution", new XElement(Tt + "Width", OnvifXml.ToXml(encoder.Width)), new XElement(Tt + "Height", OnvifXml.ToXml(encoder.Height))),
                new XElement(Tt + "Quality", OnvifXml.ToXml(encoder.Quality)),
                new XElement(Tt + "RateControl",
                    new XElement(Tt + "FrameRateLimit", OnvifXml.ToXml(encoder.FrameRateLimit)),
                    new XElement(Tt + "EncodingInterval", OnvifXml.ToXml(encoder.EncodingInterval)),
                    new XElement(Tt + "BitrateLimit", OnvifXml.ToXml(encoder.BitrateLimit))));
            if (encoder.Encoding == "H264")
            {
                element.Add(new XElement(Tt + "H264", new XElement(Tt + "GovLength", OnvifXml.ToXml(encoder.GovLength)), new XElement(Tt + "H264Profile", encoder.H264Profile)));
            }
            element.Add(MulticastElement(), new XElement(Tt + "SessionTimeout", "PT60S"));
            return element;
        }

        /// <summary>
        /// Options of all encoders, or of one configuration and/or profile (which must exist).
        /// </summary>
        private static XElement GetVideoEncoderConfigurationOptions(StandInDevice device, XElement request)
        {
            DeviceSettings s = device.Settings;
            string configurationToken = OnvifXml.Text(request, "ConfigurationToken");
            string profileToken = OnvifXml.Text(request, "ProfileToken");
            if (!string.IsNullOrEmpty(configurationToken))
            {
                FindVideoEncoder(device, configurationToken);
            }
            if (!string.IsNullOrEmpty(profileToken))
            {
                FindProfile(device, profileToken);
            }

            XElement jpeg = new XElement(Tt + "JPEG");
            foreach (Size size in s.JpegResolutions)
            {
                jpeg.Add(ResolutionElement(size));
            }
            // The encoding interval range is fixed at 1..1 and, below, the GOV length range at
            // 1..150 and the H.264 profiles at the four listed names, whatever the device settings
            // hold; an ONVIF device reports the ranges its own encoder supports.
            jpeg.Add(OnvifXml.Range(Tt, "FrameRateRange", s.FrameRateMin, s.FrameRateMax), OnvifXml.Range(Tt, "EncodingIntervalRange", 1, 1));

            XElement h264 = new XElement(Tt + "H264");
            foreach (Size size in s.H264Resolutions)
            {
                h264.Add(ResolutionElement(size));
            }
            h264.Add(OnvifXml.Range(Tt, "GovLengthRange", 1, 150), OnvifXml.Range(Tt, "FrameRateRange", s.FrameRateMin, s.FrameRateMax), OnvifXml.Range(Tt, "EncodingIntervalRange", 1, 1));
            foreach (string profile in H264Profiles)
            {
                h264.Add(new XElement(Tt + "H264ProfilesSupported", profile));
            }

            return new XElement(Trt + "GetVideoEncoderConfigurationOptionsResponse",
                new XElement(Trt + "Options", OnvifXml.Range(Tt, "QualityRange", s.QualityMin, s.QualityMax), jpeg, h264));
        }

        /// <summary>
        /// Changes an encoder; every value is checked against the options, and a bad one changes nothing.
        /// </summary>
        private static XElement SetVideoEncoderConfiguration(StandInDevice device, XElement request)
        {
            DeviceSettings s = device.Settings;
            XElement configuration = OnvifXml.Required(request, "Configuration");
            // ForcePersistence must be present but its value is never read, and the change always
            // goes into the device settings. The ONVIF media service treats this element as
            // obsolete and to be assumed true.
            OnvifXml.Required(request, "ForcePersistence");
            VideoEncoderSetting current = FindVideoEncoder(device, (string)configuration.Attribute("token"));
            VideoEncoderSetting changed = current.Clone();

            changed.Name = OnvifXml.Text(configuration, "Name") ?? changed.Name;
            changed.Encoding = OnvifXml.Text(configuration, "Encoding") ?? changed.Encoding;
            if (changed.Encoding != "JPEG" && changed.Encoding != "H264")
            {
                throw SoapFault.Sender("ConfigModify", "Encoding not supported: " + changed.Encoding);
            }
            XElement resolution = OnvifXml.Child(configuration, "Resolution");
            if (resolution != null)
            {
                changed.Width = OnvifXml.Int(resolution, "Width", 0);
                changed.Height = OnvifXml.Int(resolution, "Height", 0);
            }
            List<Size> allowed = changed.Encoding == "JPEG" ? s.JpegResolutions : s.H264Resolutions;
            if (!allowed.Contains(new Size(changed.Width, changed.Height)))
            {
                throw SoapFault.Sender("ConfigModify", "Resolution " + changed.Width + "x" + changed.Height + " not supported for " + changed.Encoding + ".");
            }
            changed.Quality = OnvifXml.Float(configuration, "Quality", changed.Quality);
            if (changed.Quality < s.QualityMin || changed.Quality > s.QualityMax)
            {
                throw SoapFault.Sender("ConfigModify", "Quality " + changed.Quality + " is outside " + s.QualityMin + ".." + s.QualityMax + ".");
            }
            XElement rateControl = OnvifXml.Child(configuration, "RateControl");
            if (rateControl != null)
            {
                changed.FrameRateLimit = OnvifXml.Int(rateControl, "FrameRateLimit", changed.FrameRateLimit);
                changed.EncodingInterval = OnvifXml.Int(rateControl, "EncodingInterval", changed.EncodingInterval);
                changed.BitrateLimit = OnvifXml.Int(rateControl, "BitrateLimit", changed.BitrateLimit);
            }
            if (changed.FrameRateLimit < s.FrameRateMin || changed.FrameRateLimit > s.FrameRateMax)
            {
                throw SoapFault.Sender("ConfigModify", "Frame rate " + changed.FrameRateLimit + " is outside " + s.FrameRateMin + ".." + s.FrameRateMax + ".");
            }
            if (changed.EncodingInterval < 1 || changed.BitrateLimit < 1)
            {
                throw SoapFault.Sender("ConfigModify", "Encoding interval and bitrate must be positive.");
            }
            XElement h264 = OnvifXml.Child(configuration, "H264");
            if (h264 != null && changed.Encoding == "H264")
            {
                changed.GovLength = OnvifXml.Int(h264, "GovLength", changed.GovLength);
                changed.H264Profile = OnvifXml.Text(h264, "H264Profile") ?? changed.H264Profile;
            }
            // An out-of-range GovLength or an unknown H264Profile does not fault here but is
            // quietly replaced. For example, GovLength 0 with FrameRateLimit 25 becomes 25, and a
            // profile such as "Foo" becomes "Main". An ONVIF device answers parameters it cannot
            // set with a ConfigModify fault instead.
            if (changed.Encoding == "H264")
            {
                if (changed.GovLength < 1 || changed.GovLength > 150)
                {
                    changed.GovLength = Math.Max(1, Math.Min(150, changed.FrameRateLimit));
                }
                if (!H264Profiles.Contains(changed.H264Profile))
                {
                    changed.H264Profile = "Main";
                }
            }

            s.VideoEncoders[s.VideoEncoders.IndexOf(current)] = changed;
            return new XElement(Trt + "SetVideoEncoderConfigurationResponse");
        }

        private static XElement GetSnapshotUri(StandInDevice device, XElement request)
        {
            MediaProfileSetting profile = FindProfile(device, OnvifXml.RequiredText(request, "ProfileToken"));
            if (profile.VideoSourceToken == null)
            {
                throw SoapFault.Receiver("IncompleteConfiguration", "Profile " + profile.Token + " has no video source.");
            }
            return new XElement(Trt + "GetSnapshotUriResponse",
                new XElement(Trt + "MediaUri",
                    new XElement(Tt + "Uri", CameraStandIn.SnapshotUri(device, profile.Token).AbsoluteUri),
                    new XElement(Tt + "InvalidAfterConnect", "false"),
                    new XElement(Tt + "InvalidAfterReboot", "false"),
                    new XElement(Tt + "Timeout", "PT0S")));
        }
        #endregion

        #region Audio
        private static XElement GetAudioSources(StandInDevice device, XElement request)
        {
            RequireAudio(device);
            return new XElement(Trt + "GetAudioSourcesResponse",
                new XElement(Trt + "AudioSources", new XAttribute("token", AudioSourceToken), new XElement(Tt + "Channels", "1")));
        }

        private static XElement GetAudioSourceConfigurations(StandInDevice device, XElement request)
        {
            RequireAudio(device);
            return new XElement(Trt + "GetAudioSourceConfigurationsResponse", AudioSourceConfigurationElement(device, Trt + "Configurations"));
        }

        private static XElement AudioSourceConfigurationElement(StandInDevice device, XName name)
        {
            string token = device.Settings.AudioSourceToken;
            return new XElement(name, new XAttribute("token", token),
                new XElement(Tt + "Name", token),
                new XElement(Tt + "UseCount", OnvifXml.ToXml(device.Settings.Profiles.Count(p => p.AudioSourceToken == token))),
                new XElement(Tt + "SourceToken", AudioSourceToken));
        }

        private static XElement GetAudioEncoderConfigurations(StandInDevice device, XElement request)
        {
            RequireAudio(device);
            XElement response = new XElement(Trt + "GetAudioEncoderConfigurationsResponse");
            foreach (AudioEncoderSetting encoder in device.Settings.AudioEncoders)
            {
                response.Add(AudioEncoderElement(device, encoder, Trt + "Configurations"));
            }
            return response;
        }

        private static XElement AudioEncoderElement(StandInDevice device, AudioEncoderSetting encoder, XName name)
        {
            return new XElement(name, new XAttribute("token", encoder.Token),
                new XElement(Tt + "Name", encoder.Name),
                new XElement(Tt + "UseCount", OnvifXml.ToXml(device.Settings.Profiles.Count(p => p.AudioEncoderToken == encoder.Token))),
                new XElement(Tt + "Encoding", encoder.Encoding),
                new XElement(Tt + "Bitrate", OnvifXml.ToXml(encoder.Bitrate)),
                new XElement(Tt + "SampleRate", OnvifXml.ToXml(encoder.SampleRate)),
                MulticastElement(),
                new XElement(Tt + "SessionTimeout", "PT60S"));
        }

        private static XElement SetAudioEncoderConfiguration(StandInDevice device, XElement request)
        {
            RequireAudio(device);
            XElement configuration = OnvifXml.Required(request, "Configuration");
            OnvifXml.Required(request, "ForcePersistence");
            AudioEncoderSetting current = FindAudioEncoder(device, (string)configuration.Attribute("token"));
            AudioEncoderSetting changed = current.Clone();
            changed.Name = OnvifXml.Text(configuration, "Name") ?? changed.Name;
            changed.Encoding = OnvifXml.Text(configuration, "Encoding") ?? changed.Encoding;
            // Any positive bitrate and sample rate is accepted, and this service offers no
            // GetAudioEncoderConfigurationOptions that would list the allowed values, although the
            // ONVIF media service defines that operation.
            changed.Bitrate = OnvifXml.Int(configuration, "Bitrate", changed.Bitrate);
            changed.SampleRate = OnvifXml.Int(configuration, "SampleRate", changed.SampleRate);
            if (!AudioEncodings.Contains(changed.Encoding))
            {
                throw SoapFault.Sender("ConfigModify", "Audio encoding not supported: " + changed.Encoding);
            }
            if (changed.Bitrate < 1 || changed.SampleRate < 1)
            {
                throw SoapFault.Sender("ConfigModify", "Bitrate and sample rate must be positive.");
            }
            List<AudioEncoderSetting> encoders = device.Settings.AudioEncoders;
            encoders[encoders.IndexOf(current)] = changed;
            return new XElement(Trt + "SetAudioEncoderConfigurationResponse");
        }
        #endregion

        #region Helpers
        /// <summary>The largest resolution the device offers: the size of its video source.</summary>
        internal static Size LargestResolution(StandInDevice device)
        {
            return device.Settings.JpegResolutions.Concat(device.Settings.H264Resolutions)
                .OrderByDescending(r => r.Width * r.Height).DefaultIfEmpty(new Size(640, 360)).First();
        }

        private static MediaProfileSetting FindProfile(StandInDevice device, string token)
        {
            MediaProfileSetting profile = device.Settings.FindProfile(token);
            if (profile == null)
            {
                throw SoapFault.Sender("NoProfile", "No profile " + token + ".");
            }
            return profile;
        }

        private static VideoEncoderSetting FindVideoEncoder(StandInDevice device, string token)
        {
            VideoEncoderSetting encoder = device.Settings.FindVideoEncoder(token);
            if (encoder == null)
            {
                throw SoapFault.Sender("NoConfig", "No video encoder configuration " + token + ".");
            }
            return encoder;
        }

        private static AudioEncoderSetting FindAudioEncoder(StandInDevice device, string token)
        {
            AudioEncoderSetting encoder = device.Settings.FindAudioEncoder(token);
            if (encoder == null)
            {
                throw SoapFault.Sender("NoConfig", "No audio encoder configuration " + token + ".");
            }
            return encoder;
        }

        private static void RequireToken(string token, string expected)
        {
            if (token != expected)
            {
                throw SoapFault.Sender("NoConfig", "No configuration " + token + ".");
            }
        }

        private static void RequireAudio(StandInDevice device)
        {
            if (!device.HasAudio)
            {
                throw SoapFault.Receiver("AudioNotSupported", "The device has no audio.");
            }
        }

        private static XElement ResolutionElement(Size size)
        {
            return new XElement(Tt + "ResolutionsAvailable", new XElement(Tt + "Width", OnvifXml.ToXml(size.Width)), new XElement(Tt + "Height", OnvifXml.ToXml(size.Height)));
        }

        private static XElement MulticastElement()
        {
            return new XElement(Tt + "Multicast",
                new XElement(Tt + "Address", new XElement(Tt + "Type", "IPv4"), new XElement(Tt + "IPv4Address", "0.0.0.0")),
                new XElement(Tt + "Port", "0"),
                new XElement(Tt + "TTL", "1"),
                new XElement(Tt + "AutoStart", "false"));
        }
        #endregion
    }
}
