/*
 * Describes which AttitudeIndicator properties the style ribbon can edit: five brush properties,
 * each paired with a display label, and three double-valued properties for width, height and
 * opacity. The export attribute ties this provider to XamlElement models of type
 * AttitudeIndicator. Every instance hands out one static XamlElementStyleInfo, built once when the
 * type initializes.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.LabVIEW;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    [ExportProvideStyleRibbonContent(typeof(XamlElement), typeof(AttitudeIndicator))]
    public class AttitudeIndicatorStyleRibbonContent : IProvideStyleRibbonContent
    {
        /// <summary>
        /// Each entry pairs a property name with the label shown for it, such as LowerForeground
        /// shown as Lower Font.
        /// </summary>
        private static StyleInfoBrushEntry[] _colorProperties = new StyleInfoBrushEntry[]
        {
                    new StyleInfoBrushEntry(new PropertyIdentifier("Foreground"), "Font"),
                    new StyleInfoBrushEntry(new PropertyIdentifier("Background"), "Background"),
                    new StyleInfoBrushEntry(new PropertyIdentifier("BorderBrush"), "Border"),
                    new StyleInfoBrushEntry(new PropertyIdentifier("LowerForeground"), "Lower Font"),
                    new StyleInfoBrushEntry(new PropertyIdentifier("LowerBackground"), "Lower Background")
        };

        /// <summary>
        /// The typeof(double) argument records each property's value type.
        /// </summary>
        private static StyleInfoValueEntry[] _valueProperties = new StyleInfoValueEntry[]
        {
                    new StyleInfoValueEntry(new PropertyIdentifier("Width"), "Width", typeof(double)),
                    new StyleInfoValueEntry(new PropertyIdentifier("Height"), "Height", typeof(double)),
                    new StyleInfoValueEntry(new PropertyIdentifier("Opacity"), "Opacity", typeof(double))
        };

        /// <summary>
        /// Static initializers run in textual order, so both arrays must stay declared above this
        /// field or they would still be null when passed here.
        /// </summary>
        private static XamlElementStyleInfo _styleInfo = new XamlElementStyleInfo(_colorProperties, true, _valueProperties);

        public XamlElementStyleInfo StyleInfo
        {
            // Returns the same shared object to every instance, so changing it would affect all of
            // them.
            get { return _styleInfo;  }
        }
    
    }
    
}
