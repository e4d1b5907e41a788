/*
 * Describes the style ribbon for a PowerSwitch, pairing each exposed model property with its
 * display label: four brush properties and the Width, Height and Opacity doubles. The static
 * arrays are combined into one shared XamlElementStyleInfo that StyleInfo returns for every
 * instance. CanAcceptAdornedType limits this content to elements whose runtime type is exactly
 * PowerSwitch.
 */
using NationalInstruments.Controls.LabVIEW.Design.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using System.Windows;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.SourceModel;


namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    [ExportProvideStyleRibbonContentAttribute(typeof(XamlElement), typeof(PowerSwitch))]
    public class PowerSwitchRibbonContent : IProvideStyleRibbonContent, IRibbonContentInfoRestrictions
    {
        public XamlElementStyleInfo StyleInfo
        {
            get { return _styleInfo; }
        }
        /// <summary>
        /// Returns Acceptable if the element is exactly PowerSwitch, otherwise unacceptable
        /// </summary>
        public AdornedTypeAcceptability CanAcceptAdornedType(FrameworkElement element)
        {
            // Compares exact types, so classes derived from PowerSwitch are rejected even though
            // they would match the exported type.
            return element.GetType() == typeof(PowerSwitch) ? AdornedTypeAcceptability.Acceptable : AdornedTypeAcceptability.NotAcceptable;
        }

        /// <summary>
        /// Each entry maps a model property to its label; for example, TrueBrush is shown as On and
        /// FalseBrush as Off.
        /// </summary>
        private static StyleInfoBrushEntry[] _colorProperties = new StyleInfoBrushEntry[]
        {
            new StyleInfoBrushEntry(new PropertyIdentifier("Background"), "Background"),
            new StyleInfoBrushEntry(new PropertyIdentifier("BorderBrush"), "Border"),
            new StyleInfoBrushEntry(new PropertyIdentifier("TrueBrush"), "On"),
            new StyleInfoBrushEntry(new PropertyIdentifier("FalseBrush"), "Off"),
        };

        private static StyleInfoValueEntry[] _valueProperties = new StyleInfoValueEntry[]
        {
            new StyleInfoValueEntry(new PropertyIdentifier("Width"), "Width",typeof(double)),
            new StyleInfoValueEntry(new PropertyIdentifier("Height"), "Height", typeof(double)),
            new StyleInfoValueEntry(new PropertyIdentifier("Opacity"), "Opacity", typeof(double))
        };

        /// <summary>
        /// Must stay below both arrays, because static field initializers run in text order and the
        /// arrays would still be null if this line came first.
        /// </summary>
        private static XamlElementStyleInfo _styleInfo = new XamlElementStyleInfo(_colorProperties, true, _valueProperties);
    }
}
