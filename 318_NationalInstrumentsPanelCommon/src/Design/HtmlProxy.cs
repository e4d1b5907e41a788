using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// The default visualization of a <see cref="IHtmlViewModel"/>.
    /// </summary>
    public class HtmlProxy : ContentControl
    {
        /// <summary>
        /// Default constructor: uses the type of this control as the default style key for styles. 
        /// This is used by the deserialization process to locate the default style.
        /// </summary>
        public HtmlProxy()
        {
            // Without this key WPF would look up the base ContentControl style instead of the
            // HtmlProxy default style.
            DefaultStyleKey = typeof(HtmlProxy);
        }
    }
}
