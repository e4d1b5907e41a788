using System.Windows;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.LabVIEW.Editor.Interfaces;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// This class specifies the style options, available when style mode is clicked on the LVRadialProgressBar.
    /// </summary>
    [ExportProvideStyleRibbonContentAttribute(typeof(XamlElement), typeof(LVRadialProgressBar))]
    public sealed class LVRadialProgressStyleRibbonContent : IProvideStyleRibbonContent
    {
        // Building the brush entries properties available when style mode is selected
        private static StyleInfoBrushEntry[] _colorProperties =
         {
             new StyleInfoBrushEntry(new PropertyIdentifier("Foreground"), "Font"),
             new StyleInfoBrushEntry(new PropertyIdentifier("Background"), "Background"),
             new StyleInfoBrushEntry(new PropertyIdentifier("BorderBrush"), "Border"),
             new StyleInfoBrushEntry(new PropertyIdentifier("FillBrush"), "Fill")
         };

        // Building the value properties available when style mode is selected
        private static StyleInfoValueEntry[] _valueProperties =
         {
             new StyleInfoValueEntry(new PropertyIdentifier("Width"), "Width", typeof(double)),
             new StyleInfoValueEntry(new PropertyIdentifier("Height"), "Height", typeof(double)),
             new StyleInfoValueEntry(new PropertyIdentifier("Opacity"), "Opacity", typeof(double))
         };

        /// <summary>
        /// Static initializers run top to bottom, so both entry arrays must be declared above this
        /// line or the style info receives null for them.
        /// </summary>
        private static XamlElementStyleInfo _styleInfo = new XamlElementStyleInfo(_colorProperties, true, _valueProperties);

        /// <summary>
        /// Gets the style entries for the color and numerical styles for LVRadialProgressBar
        /// </summary>
        public XamlElementStyleInfo StyleInfo
        {
            // Every instance hands out this one shared style info object.
            get { return _styleInfo; }
        }
    }
}
