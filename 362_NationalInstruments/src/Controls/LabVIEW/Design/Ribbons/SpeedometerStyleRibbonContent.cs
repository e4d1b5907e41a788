/*
 * Supplies the designer ribbon with the Speedometer properties that can be styled and the one that
 * can be shown or hidden. Unlike the other ribbon content classes, neither class here implements
 * IRibbonContentInfoRestrictions, so neither has a CanAcceptAdornedType test. The style data lists
 * four brushes and four values, one of which is a Thickness rather than a double. Each class hands
 * out one static object shared by all instances.
 */
using System.Windows;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    [ExportProvideStyleRibbonContent(typeof(XamlElement), typeof(Speedometer))]
    public class SpeedometerStyleRibbonContent : IProvideStyleRibbonContent
    {
        public XamlElementStyleInfo StyleInfo
        {
            get { return _styleInfo; }
        }

        /// <summary>
        /// The same label can appear in both lists: "Border" names the BorderBrush colour here and
        /// the BorderThickness value below.
        /// </summary>
        private static StyleInfoBrushEntry[] _colorProperties = new[]
        {
            new StyleInfoBrushEntry(new PropertyIdentifier("Foreground"), "Font"),
            new StyleInfoBrushEntry(new PropertyIdentifier("BorderBrush"), "Border"),
            new StyleInfoBrushEntry(new PropertyIdentifier("PointerBrush"), "Pointer"),
            new StyleInfoBrushEntry(new PropertyIdentifier("WarningArcBrush"), "Warning Arc"),
        };

        private static StyleInfoValueEntry[] _valueProperties = new[]
        {
            new StyleInfoValueEntry(new PropertyIdentifier("Width"), "Width", typeof(double)),
            new StyleInfoValueEntry(new PropertyIdentifier("Height"), "Height", typeof(double)),
            new StyleInfoValueEntry(new PropertyIdentifier("BorderThickness"), "Border", typeof(Thickness)),
            new StyleInfoValueEntry(new PropertyIdentifier("Opacity"), "Opacity", typeof(double))
        };

        /// <summary>
        /// This initializer must stay below both arrays, because static fields are initialized in
        /// source order.
        /// </summary>
        private static XamlElementStyleInfo _styleInfo = new XamlElementStyleInfo(
            _colorProperties, 
            true, 
            _valueProperties);
    }

    [ExportProvideShowHideRibbonContent(typeof(XamlElement), typeof(Speedometer))]
    public class SpeedometerShowHideRibbonContent : IProvideShowHideRibbonContent
    {
        private static PropertyInfoAndModelValueEntry[] _showHideEntries = new PropertyInfoAndModelValueEntry[]
        {
            new PropertyInfoAndModelValueEntry(new PropertyIdentifier("WarningArcVisibility"), "Warning Arc", typeof(Visibility)),
        };

        /// <summary>
        /// This initializer must follow _showHideEntries, or it would receive null.
        /// </summary>
        private static ShowHideInfo _showHideInfo = new ShowHideInfo(_showHideEntries, true);

        public ShowHideInfo ShowHideInfo
        {
            get { return _showHideInfo; }
        }
    }
}
