/*
 * Describes the style ribbon for FuelGauge elements: five brush entries (font, border, pointer,
 * warning arc and low fuel) and value entries for width, height, border thickness and opacity. All
 * three fields are static, so every instance returns the same style info object.
 */
using System.Windows;
using NationalInstruments.Controls;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    [ExportProvideStyleRibbonContent(typeof(XamlElement), typeof(FuelGauge))]
    public class FuelGaugeStyleRibbonContent : IProvideStyleRibbonContent
    {
        static StyleInfoBrushEntry[] _colorProperties = new StyleInfoBrushEntry[] {
            new StyleInfoBrushEntry(new PropertyIdentifier("Foreground"), "Font"),
            new StyleInfoBrushEntry(new PropertyIdentifier("BorderBrush"), "Border"),
            new StyleInfoBrushEntry(new PropertyIdentifier("PointerBrush"), "Pointer"),
            new StyleInfoBrushEntry(new PropertyIdentifier("WarningArcBrush"), "Warning Arc"),
            new StyleInfoBrushEntry(new PropertyIdentifier("LowFuelBrush"), "Low Fuel")
        };
        /// <summary>
        /// These use StyleInfoValueEntry, and BorderThickness is typed as Thickness while the other
        /// three entries are double.
        /// </summary>
        static StyleInfoValueEntry[] _valueProperties = new StyleInfoValueEntry[] {
            new StyleInfoValueEntry(new PropertyIdentifier("Width"), "Width", typeof(double)),
			new StyleInfoValueEntry(new PropertyIdentifier("Height"), "Height", typeof(double)),
            new StyleInfoValueEntry(new PropertyIdentifier("BorderThickness"), "Border", typeof(Thickness)),
            new StyleInfoValueEntry(new PropertyIdentifier("Opacity"), "Opacity", typeof(double))};
        /// <summary>
        /// Both arrays must be initialized before this line; static initializers run in textual
        /// order, so keep them declared above it.
        /// </summary>
        static XamlElementStyleInfo _styleInfo = new XamlElementStyleInfo(_colorProperties, false, _valueProperties);

        public XamlElementStyleInfo StyleInfo
        {
            get { return _styleInfo; }
        }
    }
}
