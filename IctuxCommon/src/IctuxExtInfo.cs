/*
 * Defines two JSON shapes for extension preferences and converts them with Newtonsoft.Json:
 * IctuxExtInfo holds a function id, a major/minor version and full preference entries, while
 * SendIctuxExtInfo keeps only the version and name/value pairs. Constructors fill strings with ""
 * and create empty lists, so unset data serializes as "" or [] rather than null. The nested types
 * of the two classes share names but are distinct types, so data moves between them by copying
 * fields.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Lorvolin.Bus.AdminConsole.IctuxCommon
{
    public class IctuxExtInfo
    {
        /// <summary>
        /// Deserialization runs this constructor before applying keys, so keys absent from the JSON
        /// keep these defaults, while a key given as JSON null sets the property to null.
        /// </summary>
        public IctuxExtInfo()
        {
            funcId = String.Empty;
            preferenceVersion = new PreferenceVersion();
            // Newtonsoft's default handling adds incoming array items to this existing list; since
            // it starts empty, the result holds only the JSON items.
            preference = new List<Preference>();
        }
        // funcId
        public string funcId { get; set; }

        // preferenceVersion
        public PreferenceVersion preferenceVersion { get; set; }
        public class PreferenceVersion
        {
            public PreferenceVersion()
            {
                major = String.Empty;
                minor = String.Empty;
            }
            // major
            public string major { get; set; }
            // minor
            public string minor { get; set; }
        }

        // preference array
        public List<Preference> preference { get; set; }

        // preference member
        public class Preference
        {
            public Preference()
            {
                prefName = String.Empty;
                prefType = String.Empty;
                webApiAccess = String.Empty;
                defaultValue = String.Empty;
                value = String.Empty;
            }
            // prefName
            public string prefName { get; set; }
            // prefType
            public string prefType { get; set; }
            // webApiAccess
            public string webApiAccess { get; set; }
            // defaultValue
            public string defaultValue { get; set; }
            // value
            public string value { get; set; }
        }
        // Deserialize
        public static IctuxExtInfo Deserialize(string json)
        {
            // Keys map to the property names as declared, with no attributes or settings; the
            // input "null" returns null and malformed JSON throws.
            return JsonConvert.DeserializeObject<IctuxExtInfo>(json);
        }
        // Serialize
        public static string Serialize(IctuxExtInfo json, bool formatting = false)
        {
            // true gives indented multi-line text; the default false gives one compact line.
            if (formatting == true)
            {
                return JsonConvert.SerializeObject(json, Formatting.Indented);
            }
            else
            {
                return JsonConvert.SerializeObject(json, Formatting.None);

            }

        }

    }
    /// <summary>
    /// Serializing this class emits only version, prefName and value keys, never funcId, prefType,
    /// webApiAccess or defaultValue.
    /// </summary>
    public class SendIctuxExtInfo
    {
        public SendIctuxExtInfo()
        {
            preferenceVersion = new PreferenceVersion();
            preference = new List<Preference>();
        }
        // preferenceVersion
        public PreferenceVersion preferenceVersion { get; set; }
        public class PreferenceVersion
        {
            public PreferenceVersion()
            {
                major = String.Empty;
                minor = String.Empty;
            }
            // major
            public string major { get; set; }
            // minor
            public string minor { get; set; }
        }

        // preference array
        public List<Preference> preference { get; set; }

        // preference member
        public class Preference
        {
            public Preference()
            {
                prefName = String.Empty;
                value = String.Empty;
            }
            // prefName
            public string prefName { get; set; }
            // value
            public string value { get; set; }
        }
        // Deserialize
        public static SendIctuxExtInfo Deserialize(string json)
        {
            // Default settings ignore unknown keys, so JSON written from IctuxExtInfo can be read
            // here, dropping the extra fields.
            return JsonConvert.DeserializeObject<SendIctuxExtInfo>(json);
        }
        // Serialize
        public static string Serialize(SendIctuxExtInfo json, bool formatting = false)
        {
            if (formatting == true)
            {
                return JsonConvert.SerializeObject(json, Formatting.Indented);
            }
            else
            {
                return JsonConvert.SerializeObject(json, Formatting.None);

            }

        }

    }
}
