using System.Windows;
using System.Windows.Controls;
using NationalInstruments.DynamicProperties;
using NationalInstruments.VI.SourceModel;


namespace NationalInstruments.HtmlControls.Design
{
    /// <summary>
    /// Presents an HTML element in the top-level view of the panel as a proxy for the <see cref="HtmlLayoutControlModel"/>
    /// </summary>
    public class HtmlProxy : ContentControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HtmlProxy"/> class.
        /// </summary>
        public HtmlProxy()
        {
            // Uses the style keyed to this type instead of the ContentControl default.
            DefaultStyleKey = typeof(HtmlProxy);
        }
    }
}
