using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Restricted.TextCode.Text.AutoCompletion
{
    /// <summary>
    /// A template-able wrapper around the parameter info HTML
    /// </summary>
    internal class ParameterInfoControl : Control
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterInfoControl"/> class
        /// </summary>
        public ParameterInfoControl()
        {
            // The control takes its look from the implicit style keyed by this type, so that style
            // must supply a template for it to render.
            DefaultStyleKey = typeof(ParameterInfoControl);
        }
    }
}
