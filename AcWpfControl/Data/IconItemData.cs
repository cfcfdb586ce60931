/*
 * Builds a scalable vector icon from a name. The constructor looks the name up in a static table
 * of path-data strings and falls back to a default shape when the name is null or not listed. It
 * parses the chosen string into a Geometry and sets it on a path inside a fixed 24 x 24 grid,
 * which a Viewbox scales to whatever size the caller gives. The fill is either the caller's brush
 * or a resource reference to the theme colour, chosen once at construction. Each instance builds
 * its own visual tree, and a WPF element can have only one parent, so one Icon can be shown in
 * only one place at a time.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Lorvolin.Bus.AdminConsole.AcWpfControl
{
    /// <summary>
    /// Vector icon looked up by name: Icon is a Viewbox holding the icon's path drawn with the
    /// given brush, or with the theme's icon colour ("IconColorBase") when none is given.
    /// </summary>
    public class IconItemData
    {
        #region Constants

        /// <summary>Resource key of the theme's icon colour.</summary>
        private const string IconColorKey = "IconColorBase";

        /// <summary>Path of a name the table does not know (a ring).</summary>
        private const string UnknownIcon = "F0 M12,2 A10,10 0 1 0 12.001,2 Z M12,5 A7,7 0 1 0 12.001,5 Z";

        #endregion

        #region Icon table

        /// <summary>Path data of the icons on a 24 x 24 grid.</summary>
        private static readonly Dictionary<string, string> IconPaths = new Dictionary<string, string>
        {
            // Firmware
            { "FirmNotExists", "F0 M6,6 H18 V18 H6 Z M8,8 H16 V16 H8 Z M9,3 H10 V6 H9 Z M14,3 H15 V6 H14 Z M9,18 H10 V21 H9 Z M14,18 H15 V21 H14 Z M3,9 H6 V10 H3 Z M3,14 H6 V15 H3 Z M18,9 H21 V10 H18 Z M18,14 H21 V15 H18 Z" },
            { "FirmExsists", "M6,6 H18 V18 H6 Z M9,3 H10 V6 H9 Z M14,3 H15 V6 H14 Z M9,18 H10 V21 H9 Z M14,18 H15 V21 H14 Z M3,9 H6 V10 H3 Z M3,14 H6 V15 H3 Z M18,9 H21 V10 H18 Z M18,14 H21 V15 H18 Z" },
            { "FirmDownload", "M11,3 H13 V13 H16 L12,17 L8,13 H11 Z M4,19 H20 V21 H4 Z" },

            // Devices and lists
            { "displayInfo", "F0 M2,4 H22 V17 H14 V19 H17 V21 H7 V19 H10 V17 H2 Z M11,7 H13 V9 H11 Z M11,10 H13 V15 H11 Z" },
            { "recorder", "F0 M2,6 H22 V18 H2 Z M5,9 H13 V11 H5 Z M5,13 H13 V15 H5 Z M17,10 A2,2 0 1 0 17.001,10 Z" },
            { "camera", "F0 M3,7 H8 L10,5 H14 L16,7 H21 V19 H3 Z M12,9 A4,4 0 1 0 12.001,9 Z" },
            { "other", "F0 M2,4 H22 V20 H2 Z M6,11 H8 V13 H6 Z M11,11 H13 V13 H11 Z M16,11 H18 V13 H16 Z" },
            { "entire", "M3,3 H11 V11 H3 Z M13,3 H21 V11 H13 Z M3,13 H11 V21 H3 Z M13,13 H21 V21 H13 Z" },
            { "updateDevice", "M12,4 A8,8 0 0 1 20,12 H23 L19,16 L15,12 H18 A6,6 0 0 0 12,6 Z M12,20 A8,8 0 0 1 4,12 H1 L5,8 L9,12 H6 A6,6 0 0 0 12,18 Z" },
            { "delete", "F0 M6,7 H18 V21 H6 Z M9,3 H15 V5 H20 V7 H4 V5 H9 Z M9,9 H11 V19 H9 Z M13,9 H15 V19 H13 Z" },
            { "autoDetect", "F1 M10,3 A7,7 0 1 0 10.001,3 Z M10,5 A5,5 0 1 1 9.999,5 Z M14.5,16 L16,14.5 L21.5,20 L20,21.5 Z" },
            { "addDevice", "M11,4 H13 V11 H20 V13 H13 V20 H11 V13 H4 V11 H11 Z" },
            { "userModification", "M12,3 A4,4 0 1 0 12.001,3 Z M4,21 A8,7 0 0 1 20,21 Z" },
            { "statusNG", "F0 M12,2 A10,10 0 1 0 12.001,2 Z M8,7 L12,11 L16,7 L17,8 L13,12 L17,16 L16,17 L12,13 L8,17 L7,16 L11,12 L7,8 Z" },
            { "wiredNetworkAdapter", "F0 M6,3 H18 V15 H15 V21 H9 V15 H6 Z M8,5 H10 V9 H8 Z M11,5 H13 V9 H11 Z M14,5 H16 V9 H14 Z" },
            { "wiressNetworkAdapter", "M12,16 A2,2 0 1 0 12.001,16 Z M3,9 A13,13 0 0 1 21,9 L19.5,10.5 A11,11 0 0 0 4.5,10.5 Z M6,12 A9,9 0 0 1 18,12 L16.5,13.5 A7,7 0 0 0 7.5,13.5 Z" },
            { "button_File", "M6,2 H14 L20,8 V22 H6 Z" },
            { "button_Folder", "M2,5 H9 L11,7 H22 V20 H2 Z" },

            // Navigation menu
            { "navigation_Upload", "M12,3 L16,7 H13 V15 H11 V7 H8 Z M4,19 H20 V21 H4 Z" },
            { "navigation_Download", "M11,3 H13 V13 H16 L12,17 L8,13 H11 Z M4,19 H20 V21 H4 Z" },
            { "navigation_IpSetting", "M10,2 H14 V6 H13 V10 H20 V15 H21 V19 H17 V15 H18 V12 H6 V15 H7 V19 H3 V15 H4 V10 H11 V6 H10 Z" },
            { "navigation_Initialize", "M12,4 A8,8 0 1 1 4,12 H6 A6,6 0 1 0 12,6 V9 L8,5 L12,1 Z" },
            { "navigation_FirmVerUp", "F0 M6,8 H18 V20 H6 Z M8,10 H16 V18 H8 Z M12,1 L16,5 H13 V8 H11 V5 H8 Z" },
            { "navigation_AdminUser", "M10,3 A4,4 0 1 0 10.001,3 Z M2,20 A8,7 0 0 1 16,16 V20 Z M17,12 A3,3 0 1 0 17.001,12 Z M17,17 H19 V22 H17 Z" },
            { "navigation_RecSetting", "F0 M2,6 H22 V18 H2 Z M5,9 H13 V11 H5 Z M5,13 H13 V15 H5 Z M17,10 A2,2 0 1 0 17.001,10 Z" },
            { "navigation_ExtSoftware", "M4,4 H11 V11 H4 Z M13,4 H20 V11 H13 Z M4,13 H11 V20 H4 Z M15,13 H18 V15 H20 V18 H18 V20 H15 V18 H13 V15 H15 Z" },
            { "navigation_CgiListSend", "M3,5 H5 V7 H3 Z M7,5 H21 V7 H7 Z M3,11 H5 V13 H3 Z M7,11 H21 V13 H7 Z M3,17 H5 V19 H3 Z M7,17 H21 V19 H7 Z" },
            { "navigation_CamStatusDisp", "F0 M3,7 H8 L10,5 H14 L16,7 H21 V19 H3 Z M9,13 L11,15 L15,10 L16,11 L11,17 L8,14 Z" },
            { "navigation_CamSetting", "F0 M3,7 H8 L10,5 H14 L16,7 H21 V19 H3 Z M12,9 A4,4 0 1 0 12.001,9 Z" },
            { "navigation_CaCertificate", "F0 M3,4 H21 V16 H3 Z M6,7 H18 V8 H6 Z M6,10 H14 V11 H6 Z M15,12 A3,3 0 1 0 15.001,12 Z M13,17 H15 V22 L14,21 L13,22 Z M16,17 H18 V22 L17,21 L16,22 Z" },
        };

        #endregion

        #region Constructors

        /// <summary>Icon drawn with the theme's icon colour.</summary>
        public IconItemData(string iconName)
            : this(iconName, null)
        {
        }

        /// <summary>Icon drawn with the brush (the theme's icon colour when null).</summary>
        public IconItemData(string iconName, Brush foreground)
        {
            // After the branch below, this holds either the table's string or the fallback, so
            // Geometry.Parse is never given null.
            string data;
            // The null test must come before TryGetValue, because a Dictionary throws
            // ArgumentNullException on a null key; with the test, a null name gives the fallback
            // icon. The default comparer is case-sensitive, so "Camera" misses the "camera" entry
            // and also gets the fallback.
            if (iconName == null || !IconPaths.TryGetValue(iconName, out data))
            {
                // The fallback keeps Icon usable for any name instead of leaving it empty or
                // throwing.
                data = UnknownIcon;
            }

            // Geometry.Parse throws on malformed path text, so every table entry and the fallback
            // must be valid path markup. Stretch.None keeps the path in its own 24-unit
            // coordinates, so only the Viewbox decides the final scale.
            var path = new Path
            {
                Data = Geometry.Parse(data),
                Stretch = Stretch.None,
            };
            // An explicit brush takes precedence over the theme colour.
            if (foreground != null)
            {
                // This is a local value, so the icon keeps this brush even when the theme changes.
                path.Fill = foreground;
            }
            else
            {
                // A resource reference is looked up through the element tree once the icon is
                // placed, and again whenever that resource changes, so a theme switch recolours
                // the icon. While no resource with the key is found, Fill stays null and the shape
                // draws no fill.
                path.SetResourceReference(Shape.FillProperty, IconColorKey);
            }

            // The path sits on a fixed 24 x 24 canvas so every icon keeps the same proportions.
            var canvas = new Grid { Width = 24, Height = 24 };
            // The grid gives every path the same 24 x 24 reference box, even when its drawing does
            // not reach the edges.
            canvas.Children.Add(path);

            // Uniform scaling uses one factor for both axes. For example, Width 48 and Height 32
            // give min(48/24, 32/24) = 1.33, so the icon is drawn 32 x 32 and the extra width
            // stays empty.
            this.Icon = new Viewbox { Child = canvas, Stretch = Stretch.Uniform };
        }

        #endregion

        #region Properties

        /// <summary>The icon; its size follows its Width and Height.</summary>
        public Viewbox Icon { get; private set; }

        #endregion
    }
}
