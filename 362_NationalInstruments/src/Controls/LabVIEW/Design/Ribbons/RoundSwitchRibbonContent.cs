/*
 * Supplies the designer ribbon with the RoundSwitch properties that can be styled and the ones
 * that can be shown or hidden. The style list has three brushes (font, background, border) and
 * three double-valued sizes, with no True/False brushes. The show/hide list offers only
 * ContentVisibility. Both classes keep their data in static fields that every instance shares, and
 * both use an exact type test to decide whether they apply to an element.
 */
using System.Windows;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    [ExportProvideStyleRibbonContent(typeof(XamlElement), typeof(RoundSwitch))]
    public class RoundSwitchRibbonContent : IProvideStyleRibbonContent, IRibbonContentInfoRestrictions
    {
        /// <summary>
        /// The getter can sit above the fields it reads because every static field is initialized
        /// before any member of the class runs.
        /// </summary>
        public XamlElementStyleInfo StyleInfo
        {
            get { return _styleInfo; }
        }

        private static StyleInfoBrushEntry[] _colorProperties = new[]
        {
            new StyleInfoBrushEntry(new PropertyIdentifier("Foreground"), "Font"),
            new StyleInfoBrushEntry(new PropertyIdentifier("Background"), "Background"),
            new StyleInfoBrushEntry(new PropertyIdentifier("BorderBrush"), "Border")
        };

        private static StyleInfoValueEntry[] _valueProperties = new[]
        {
            new StyleInfoValueEntry(new PropertyIdentifier("Width"), "Width", typeof(double)),
            new StyleInfoValueEntry(new PropertyIdentifier("Height"), "Height", typeof(double)),
            new StyleInfoValueEntry(new PropertyIdentifier("Opacity"), "Opacity", typeof(double))
        };

        /// <summary>
        /// This initializer reads _colorProperties and _valueProperties, so it must stay below
        /// them. Static initializers run in source order and would otherwise see null.
        /// </summary>
        private static XamlElementStyleInfo _styleInfo = new XamlElementStyleInfo(
            _colorProperties, true, _valueProperties);


        public AdornedTypeAcceptability CanAcceptAdornedType(FrameworkElement element)
        {
            // A RoundSwitch matches, but a subclass of it does not, because GetType returns the
            // runtime type. A null element throws NullReferenceException.
            if (element.GetType() != typeof(RoundSwitch))
            {
                return AdornedTypeAcceptability.NotThisElement;
            }
            return AdornedTypeAcceptability.True;
        }
    }

    [ExportProvideShowHideRibbonContent(typeof(XamlElement), typeof(RoundSwitch))]
    public class RoundSwitchShowHideRibbonContent : IProvideShowHideRibbonContent, IRibbonContentInfoRestrictions
    {
        private static PropertyInfoAndModelValueEntry[] _showHideEntries = new[]
                                                                       {
                                                                           new PropertyInfoAndModelValueEntry(new PropertyIdentifier("ContentVisibility"), "Content", typeof(Visibility)),
                                                                       };

        /// <summary>
        /// This initializer must stay after _showHideEntries, or it would be built from a null
        /// array.
        /// </summary>
        private static ShowHideInfo _showHideInfo = new ShowHideInfo(_showHideEntries, true);

        public ShowHideInfo ShowHideInfo
        {
            get { return _showHideInfo; }
        }

        public AdornedTypeAcceptability CanAcceptAdornedType(FrameworkElement element)
        {
            if (element.GetType() != typeof(RoundSwitch))
            {
                return AdornedTypeAcceptability.NotThisElement;
            }
            return AdornedTypeAcceptability.True;
        }
    }
}
