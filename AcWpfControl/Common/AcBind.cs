using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace Lorvolin.Bus.AdminConsole.AcWpfControl
{
    /// <summary>
    /// Binding markup extension of the views: <c>{AcBind Path=X}</c>, <c>{AcBind X}</c> and
    /// <c>{AcBind MarginEx, Path=Margin_X, ControlProperty=Margin}</c>. It binds the target
    /// property to the path of the DataContext.
    /// </summary>
    [MarkupExtensionReturnType(typeof(object))]
    public class AcBind : MarkupExtension
    {
        #region Constants

        /// <summary>Keyword that marks a margin binding.</summary>
        private const string MarginKeyword = "MarginEx";

        #endregion

        #region Constructors

        /// <summary>Binding with the path given by Path.</summary>
        public AcBind()
        {
        }

        /// <summary>
        /// Binding whose first argument is either the keyword MarginEx (a margin binding) or the path.
        /// </summary>
        public AcBind(string first)
        {
            if (string.Equals(first, MarginKeyword, StringComparison.Ordinal))
            {
                this.ControlProperty = "Margin";
            }
            else
            {
                this.Path = first;
            }
        }

        #endregion

        #region Properties

        /// <summary>Path of the bound value, relative to the DataContext.</summary>
        public string Path { get; set; }

        /// <summary>Name of the target property ("Margin", "Text"); informative.</summary>
        public string ControlProperty { get; set; }

        /// <summary>Binding mode (the target property's default when not given).</summary>
        public BindingMode Mode { get; set; } = BindingMode.Default;

        #endregion

        #region MarkupExtension

        /// <summary>Returns the binding's value for the target.</summary>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            var binding = new Binding(this.Path ?? string.Empty)
            {
                Mode = this.Mode,
            };
            return binding.ProvideValue(serviceProvider);
        }

        #endregion
    }
}
