/*
 * Declares the style settings the ribbon offers for hyperlink controls. It lists two brush
 * entries, Foreground labeled "Font" and Background, and three double-valued entries, Width,
 * Height and Opacity, each pairing a model property with a label. The two arrays are combined once
 * into a static XamlElementStyleInfo that StyleInfo returns to every instance.
 */
using System.Windows;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// Provides the HyperlinkStyleGroup for the Ribbon.
    /// </summary>
    [ExportProvideStyleRibbonContent(typeof(XamlElement), typeof(Controls.LVHyperlinkControl))]
    public class HyperlinkStyleRibbonContent : IProvideStyleRibbonContent
    {
        private static StyleInfoBrushEntry[] _colorProperties = new StyleInfoBrushEntry[]
            {
                new StyleInfoBrushEntry(new PropertyIdentifier("Foreground"), "Font"),
                new StyleInfoBrushEntry(new PropertyIdentifier("Background"), "Background"),
            };
        private static StyleInfoValueEntry[] _valueProperties = new StyleInfoValueEntry[]
            {
                new StyleInfoValueEntry(new PropertyIdentifier("Width"), "Width", typeof(double)),
                new StyleInfoValueEntry(new PropertyIdentifier("Height"), "Height", typeof(double)),
                new StyleInfoValueEntry(new PropertyIdentifier("Opacity"), "Opacity", typeof(double)),
            };
        /// <summary>
        /// Static field initializers run in textual order, so both arrays must stay above this line
        /// or null arrays would be passed in.
        /// </summary>
        private static XamlElementStyleInfo _styleInfo = new XamlElementStyleInfo(_colorProperties, true, _valueProperties);
        public XamlElementStyleInfo StyleInfo
        {
            get { return _styleInfo; }
        }
    }
}
