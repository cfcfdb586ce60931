/*
 * Models preference settings as plain string properties: Preference is a list whose entries each
 * carry a name, type, web API access text, default value and current value, with no parsing or
 * checks.
 */
using System.Collections.Generic;

namespace Lorvolin.Bus.AdminConsole.TORVEZA
{
    /// <summary>
    /// APP.jsonの構造体を意識して作成されたクラスです
    /// </summary>
    public class AppJsonDataModel
    {
        /// <summary>
        /// Stays null unless assigned, since no constructor creates the list.
        /// </summary>
        public List<DreferenceDataList> Preference { get; set; }

        /// <summary>
        /// APP.jsonの構造体を意識して作成されたクラスです
        /// </summary>
        public class DreferenceDataList
        {
            // "PrefName"
            public string PrefName { get; set; }
            // "PrefType"
            public string PrefType { get; set; }
            // "WebApiAccess"
            public string WebApiAccess { get; set; }
            // "DefaultValue"
            public string DefaultValue { get; set; }
            // "Value"
            public string Value { get; set; }
        }
    }
}
