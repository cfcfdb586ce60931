using Lorvolin.Bus.AdminConsole.AcCommon;

namespace Lorvolin.Bus.AdminConsole.AcWpfControl
{
    /// <summary>
    /// One combo box item: the id (Value) that ComboBoxCustom.SelectedID refers to and the text
    /// shown (ValueString), drawn in the current standard font.
    /// </summary>
    public class ComboItemInfo
    {
        #region Constructors

        /// <summary>Empty item.</summary>
        public ComboItemInfo()
        {
            this.InitializeFont();
        }

        /// <summary>Item with its id and text.</summary>
        public ComboItemInfo(int value, string valueString)
            : this()
        {
            this.Value = value;
            this.ValueString = valueString;
        }

        #endregion

        #region Properties

        /// <summary>Item id.</summary>
        public int Value { get; set; }

        /// <summary>Text shown for the item.</summary>
        public string ValueString { get; set; }

        /// <summary>Font size the item is drawn in.</summary>
        public double FontSize { get; private set; }

        /// <summary>Font family name the item is drawn in (the binding converts the name).</summary>
        public string FontFamily { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// Takes the font again from the current settings (items kept across a language or font
        /// size change are refreshed this way instead of being created again).
        /// </summary>
        public void InitializeFont()
        {
            this.FontSize = SharedInstance.FontSize14px;
            this.FontFamily = SharedInstance.StdFontFaceName;
        }

        /// <inheritdoc/>
        public override string ToString()
        {
            return this.ValueString ?? string.Empty;
        }

        #endregion
    }
}
