using System;
using System.Linq;

namespace Lorvolin.Bus.AdminConsole.AcSettingCtrl
{
    /// <summary>
    /// Reads the enum words of the DB ("TypeName::Member") against the enums of this assembly.
    /// </summary>
    internal static class EnumWord
    {
        /// <summary>
        /// The int value of an enum word, or false when the text is not a word of an enum here.
        /// </summary>
        internal static bool TryParse(string word, out int value)
        {
            value = -1;
            if (string.IsNullOrEmpty(word))
            {
                return false;
            }
            string[] parts = word.Split(new[] { "::" }, StringSplitOptions.None);
            if (parts.Length != 2)
            {
                return false;
            }
            Type type = typeof(EnumWord).Assembly.GetTypes().FirstOrDefault(t => t.IsEnum && t.Name == parts[0]);
            if (type == null || !Enum.GetNames(type).Contains(parts[1]))
            {
                return false;
            }
            value = Convert.ToInt32(Enum.Parse(type, parts[1]));
            return true;
        }
    }
}
