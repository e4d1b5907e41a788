/*
 * Supplies the designer ribbon with the SliderSwitchHorizontal properties that can be styled and
 * the ones that can be shown or hidden. The style data lists five brushes, with TrueBrush and
 * FalseBrush labelled "On" and "Off", plus Width, Height and Opacity as doubles. The show/hide
 * data lists ContentVisibility under the label "Content". Each class answers from one shared
 * static object and applies only when the element's runtime type is exactly
 * SliderSwitchHorizontal.
 */
using System.Windows;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    [ExportProvideStyleRibbonContent(typeof(XamlElement), typeof(SliderSwitchHorizontal))]
    public class SliderSwitchHorizontalRibbonContent : IProvideStyleRibbonContent, IRibbonContentInfoRestrictions
    {
        public XamlElementStyleInfo StyleInfo
        {
            get { return _styleInfo; }
        }

        /// <summary>
        /// The label strings are what the ribbon displays, so the two state brushes read "On" and
        /// "Off" here rather than "True" and "False".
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
        /// This initializer must stay below both arrays: static fields are initialized top to
        /// bottom, and an earlier position would pass null references.
        /// </summary>
        private static XamlElementStyleInfo _styleInfo = new XamlElementStyleInfo(
            _colorProperties, true, _valueProperties);

        public AdornedTypeAcceptability CanAcceptAdornedType(FrameworkElement element)
        {
            // The exact-type comparison means a class derived from SliderSwitchHorizontal gets
            // NotThisElement. A null element throws NullReferenceException.
            if (element.GetType() != typeof(SliderSwitchHorizontal))
            {
                return AdornedTypeAcceptability.NotThisElement;
            }
            return AdornedTypeAcceptability.True;
        }
    }

    [ExportProvideShowHideRibbonContent(typeof(XamlElement), typeof(SliderSwitchHorizontal))]
    public class SliderSwitchHorizontalShowHideRibbonContent : IProvideShowHideRibbonContent, IRibbonContentInfoRestrictions
    {
        private static PropertyInfoAndModelValueEntry[] _showHideEntries = new[]
                                                                       {
                                                                           new PropertyInfoAndModelValueEntry(new PropertyIdentifier("ContentVisibility"), "Content", typeof(Visibility)),
                                                                       };

        /// <summary>
        /// This initializer depends on _showHideEntries being declared and initialized above it.
        /// </summary>
        private static ShowHideInfo _showHideInfo = new ShowHideInfo(_showHideEntries, true);

        public ShowHideInfo ShowHideInfo
        {
            get { return _showHideInfo; }
        }

        public AdornedTypeAcceptability CanAcceptAdornedType(FrameworkElement element)
        {
            if (element.GetType() != typeof(SliderSwitchHorizontal))
            {
                return AdornedTypeAcceptability.NotThisElement;
            }
            return AdornedTypeAcceptability.True;
        }
    }
}
