/*
 * Supplies the designer ribbon with the SliderSwitch properties that can be styled and the ones
 * that can be shown or hidden. The lists match the horizontal slider switch: five brushes with the
 * state brushes labelled "On" and "Off", three double-valued sizes, and one Visibility entry for
 * the content. Both classes build their data once in static fields shared by all instances. Both
 * accept an element only when its runtime type is exactly SliderSwitch.
 */
using System.Windows;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    [ExportProvideStyleRibbonContent(typeof(XamlElement), typeof(SliderSwitch))]
    public class SliderSwitchRibbonContent : IProvideStyleRibbonContent, IRibbonContentInfoRestrictions
    {
        public XamlElementStyleInfo StyleInfo
        {
            get { return _styleInfo; }
        }

        /// <summary>
        /// Each entry maps a control property to its ribbon label. Foreground is shown as "Font",
        /// and TrueBrush and FalseBrush are shown as "On" and "Off".
        /// </summary>
        private static StyleInfoBrushEntry[] _colorProperties = new[]
        {
            new StyleInfoBrushEntry(new PropertyIdentifier("Foreground"), "Font"),
            new StyleInfoBrushEntry(new PropertyIdentifier("Background"), "Background"),
            new StyleInfoBrushEntry(new PropertyIdentifier("BorderBrush"), "Border"),
            new StyleInfoBrushEntry(new PropertyIdentifier("TrueBrush"), "On"),
            new StyleInfoBrushEntry(new PropertyIdentifier("FalseBrush"), "Off")
        };

        private static StyleInfoValueEntry[] _valueProperties = new[]
        {
            new StyleInfoValueEntry(new PropertyIdentifier("Width"), "Width", typeof(double)),
            new StyleInfoValueEntry(new PropertyIdentifier("Height"), "Height", typeof(double)),
            new StyleInfoValueEntry(new PropertyIdentifier("Opacity"), "Opacity", typeof(double))
        };

        /// <summary>
        /// Static initializers run in declaration order, so this line must remain after
        /// _colorProperties and _valueProperties. Otherwise it would capture null.
        /// </summary>
        private static XamlElementStyleInfo _styleInfo = new XamlElementStyleInfo(
            _colorProperties, true, _valueProperties);


        public AdornedTypeAcceptability CanAcceptAdornedType(FrameworkElement element)
        {
            // GetType returns the runtime type, so an element whose class derives from
            // SliderSwitch gets NotThisElement. A null element throws NullReferenceException.
            if (element.GetType() != typeof(SliderSwitch))
            {
                return AdornedTypeAcceptability.NotThisElement;
            }
            return AdornedTypeAcceptability.True;
        }
    }

    [ExportProvideShowHideRibbonContent(typeof(XamlElement), typeof(SliderSwitch))]
    public class SliderSwitchShowHideRibbonContent : IProvideShowHideRibbonContent, IRibbonContentInfoRestrictions
    {
        private static PropertyInfoAndModelValueEntry[] _showHideEntries = new[]
                                                                       {
                                                                           new PropertyInfoAndModelValueEntry(new PropertyIdentifier("ContentVisibility"), "Content", typeof(Visibility)),
                                                                       };

        /// <summary>
        /// This initializer must stay below _showHideEntries for the same ordering reason.
        /// </summary>
        private static ShowHideInfo _showHideInfo = new ShowHideInfo(_showHideEntries, true);

        public ShowHideInfo ShowHideInfo
        {
            get { return _showHideInfo; }
        }

        public AdornedTypeAcceptability CanAcceptAdornedType(FrameworkElement element)
        {
            if (element.GetType() != typeof(SliderSwitch))
            {
                return AdornedTypeAcceptability.NotThisElement;
            }
            return AdornedTypeAcceptability.True;
        }
    }
}
