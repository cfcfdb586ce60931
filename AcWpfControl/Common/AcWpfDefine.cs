namespace Lorvolin.Bus.AdminConsole.AcWpfControl
{
    /// <summary>
    /// Shared layout values of the views. The margins start at their pixel counts and are set to
    /// pixel count times the display scaling ratio by the host at start-up; they are shared static
    /// values, so a layout that reads them earlier sees the unscaled values.
    /// </summary>
    public static class AcWpfDefine
    {
        #region Constants

        /// <summary>ItemID of the project name item of a result page.</summary>
        public const int CommonTag_ProjectName = 90000;

        #endregion

        #region Enums

        /// <summary>Font size setting of the views (option value 0, 1 or 2).</summary>
        public enum ViewFontSize
        {
            /// <summary>Small (0.75 times the standard size).</summary>
            Small = 0,
            /// <summary>Standard size.</summary>
            Normal = 1,
            /// <summary>Large (1.25 times the standard size).</summary>
            Large = 2,
        }

        /// <summary>
        /// ItemIDs of the extension software install page items (ViewItemData.ItemID, cast to int).
        /// </summary>
        public enum ViewItemData
        {
            /// <summary>Extension software data of the selected device (ExtSoftwareDevData).</summary>
            ExtSoftDev = 20001,
            /// <summary>MPR ID entered for the install target device (string).</summary>
            InstallAppMprID,
            /// <summary>Whether the MPR ID controls are enabled (bool).</summary>
            ExtProgMprIdEnabled,
            /// <summary>Selected extension kind id (int).</summary>
            SelectExtKindId,
            /// <summary>Extension kind items.</summary>
            ExtKindItem,
            /// <summary>Selected folder path (string).</summary>
            SelectFolderPath,
            /// <summary>Hidden mode (bool).</summary>
            IsHiddenMode,
            /// <summary>App camera 1 checked (bool).</summary>
            IsAplCamera1Checked,
            /// <summary>App camera 2 checked (bool).</summary>
            IsAplCamera2Checked,
            /// <summary>App camera 3 checked (bool).</summary>
            IsAplCamera3Checked,
            /// <summary>App camera 4 checked (bool).</summary>
            IsAplCamera4Checked,
            /// <summary>Extension camera 1 checked (bool).</summary>
            IsExtCamera1Checked,
            /// <summary>Extension camera 2 checked (bool).</summary>
            IsExtCamera2Checked,
            /// <summary>Extension camera 3 checked (bool).</summary>
            IsExtCamera3Checked,
            /// <summary>Extension camera 4 checked (bool).</summary>
            IsExtCamera4Checked,
            /// <summary>Partner app camera 1 checked (bool).</summary>
            IsPtnCamera1Checked,
            /// <summary>Partner app camera 2 checked (bool).</summary>
            IsPtnCamera2Checked,
            /// <summary>Partner app camera 3 checked (bool).</summary>
            IsPtnCamera3Checked,
            /// <summary>Partner app camera 4 checked (bool).</summary>
            IsPtnCamera4Checked,
            /// <summary>AI relay camera 2 checked (bool).</summary>
            IsAiRelayCamera2Checked,
            /// <summary>AI relay camera 3 checked (bool).</summary>
            IsAiRelayCamera3Checked,
            /// <summary>AI relay camera 4 checked (bool).</summary>
            IsAiRelayCamera4Checked,
            /// <summary>AI relay apps selected together with the extension.</summary>
            AiRelaySelectedListWithExt,
            /// <summary>Other AI relay apps, duplicates excluded.</summary>
            AiRelayOtherExceptDuplicateListWithExt,
            /// <summary>Supported extension app data list.</summary>
            ExtAppSupportDatasList,
        }

        #endregion

        #region Margins

        /// <summary>2 px times the display width ratio.</summary>
        public static double Margin2pxW { get; set; } = 2;

        /// <summary>2 px times the display height ratio.</summary>
        public static double Margin2pxH { get; set; } = 2;

        /// <summary>3 px times the display width ratio.</summary>
        public static double Margin3pxW { get; set; } = 3;

        /// <summary>3 px times the display height ratio.</summary>
        public static double Margin3pxH { get; set; } = 3;

        /// <summary>4 px times the display width ratio.</summary>
        public static double Margin4pxW { get; set; } = 4;

        /// <summary>4 px times the display height ratio.</summary>
        public static double Margin4pxH { get; set; } = 4;

        /// <summary>5 px times the display width ratio.</summary>
        public static double Margin5pxW { get; set; } = 5;

        /// <summary>5 px times the display height ratio.</summary>
        public static double Margin5pxH { get; set; } = 5;

        /// <summary>6 px times the display width ratio.</summary>
        public static double Margin6pxW { get; set; } = 6;

        /// <summary>6 px times the display height ratio.</summary>
        public static double Margin6pxH { get; set; } = 6;

        /// <summary>8 px times the display width ratio.</summary>
        public static double Margin8pxW { get; set; } = 8;

        /// <summary>8 px times the display height ratio.</summary>
        public static double Margin8pxH { get; set; } = 8;

        /// <summary>10 px times the display width ratio.</summary>
        public static double Margin10pxW { get; set; } = 10;

        /// <summary>10 px times the display height ratio.</summary>
        public static double Margin10pxH { get; set; } = 10;

        /// <summary>11 px times the display width ratio.</summary>
        public static double Margin11pxW { get; set; } = 11;

        /// <summary>11 px times the display height ratio.</summary>
        public static double Margin11pxH { get; set; } = 11;

        /// <summary>12 px times the display width ratio.</summary>
        public static double Margin12pxW { get; set; } = 12;

        /// <summary>12 px times the display height ratio.</summary>
        public static double Margin12pxH { get; set; } = 12;

        /// <summary>13 px times the display width ratio.</summary>
        public static double Margin13pxW { get; set; } = 13;

        /// <summary>13 px times the display height ratio.</summary>
        public static double Margin13pxH { get; set; } = 13;

        /// <summary>14 px times the display width ratio.</summary>
        public static double Margin14pxW { get; set; } = 14;

        /// <summary>14 px times the display height ratio.</summary>
        public static double Margin14pxH { get; set; } = 14;

        /// <summary>15 px times the display width ratio.</summary>
        public static double Margin15pxW { get; set; } = 15;

        /// <summary>15 px times the display height ratio.</summary>
        public static double Margin15pxH { get; set; } = 15;

        /// <summary>16 px times the display width ratio.</summary>
        public static double Margin16pxW { get; set; } = 16;

        /// <summary>16 px times the display height ratio.</summary>
        public static double Margin16pxH { get; set; } = 16;

        /// <summary>20 px times the display width ratio.</summary>
        public static double Margin20pxW { get; set; } = 20;

        /// <summary>20 px times the display height ratio.</summary>
        public static double Margin20pxH { get; set; } = 20;

        /// <summary>24 px times the display width ratio.</summary>
        public static double Margin24pxW { get; set; } = 24;

        /// <summary>24 px times the display height ratio.</summary>
        public static double Margin24pxH { get; set; } = 24;

        /// <summary>30 px times the display width ratio.</summary>
        public static double Margin30pxW { get; set; } = 30;

        /// <summary>30 px times the display height ratio.</summary>
        public static double Margin30pxH { get; set; } = 30;

        /// <summary>32 px times the display width ratio.</summary>
        public static double Margin32pxW { get; set; } = 32;

        /// <summary>32 px times the display height ratio.</summary>
        public static double Margin32pxH { get; set; } = 32;

        /// <summary>34 px times the display width ratio.</summary>
        public static double Margin34pxW { get; set; } = 34;

        /// <summary>34 px times the display height ratio.</summary>
        public static double Margin34pxH { get; set; } = 34;

        /// <summary>36 px times the display width ratio.</summary>
        public static double Margin36pxW { get; set; } = 36;

        /// <summary>36 px times the display height ratio.</summary>
        public static double Margin36pxH { get; set; } = 36;

        /// <summary>40 px times the display width ratio.</summary>
        public static double Margin40pxW { get; set; } = 40;

        /// <summary>40 px times the display height ratio.</summary>
        public static double Margin40pxH { get; set; } = 40;

        /// <summary>48 px times the display width ratio.</summary>
        public static double Margin48pxW { get; set; } = 48;

        /// <summary>48 px times the display height ratio.</summary>
        public static double Margin48pxH { get; set; } = 48;

        /// <summary>50 px times the display width ratio.</summary>
        public static double Margin50pxW { get; set; } = 50;

        /// <summary>50 px times the display height ratio.</summary>
        public static double Margin50pxH { get; set; } = 50;

        /// <summary>64 px times the display width ratio.</summary>
        public static double Margin64pxW { get; set; } = 64;

        /// <summary>64 px times the display height ratio.</summary>
        public static double Margin64pxH { get; set; } = 64;

        /// <summary>80 px times the display width ratio.</summary>
        public static double Margin80pxW { get; set; } = 80;

        /// <summary>80 px times the display height ratio.</summary>
        public static double Margin80pxH { get; set; } = 80;

        /// <summary>180 px times the display width ratio.</summary>
        public static double Margin180pxW { get; set; } = 180;

        /// <summary>180 px times the display height ratio.</summary>
        public static double Margin180pxH { get; set; } = 180;

        /// <summary>256 px times the display width ratio.</summary>
        public static double Margin256pxW { get; set; } = 256;

        /// <summary>256 px times the display height ratio.</summary>
        public static double Margin256pxH { get; set; } = 256;

        /// <summary>384 px times the display width ratio.</summary>
        public static double Margin384pxW { get; set; } = 384;

        /// <summary>384 px times the display height ratio.</summary>
        public static double Margin384pxH { get; set; } = 384;

        /// <summary>764 px times the display width ratio.</summary>
        public static double Margin764pxW { get; set; } = 764;

        /// <summary>764 px times the display height ratio.</summary>
        public static double Margin764pxH { get; set; } = 764;
        #endregion
    }
}
