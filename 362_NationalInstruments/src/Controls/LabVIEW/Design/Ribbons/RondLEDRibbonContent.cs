/*
 * Supplies the designer ribbon with the RoundLED properties that can be styled and the ones that
 * can be shown or hidden. Each class builds its data once in static fields and returns that same
 * shared object from its property on every call. Each class also uses an exact type test to decide
 * whether it applies to a given element. The style class lists five brushes and three
 * double-valued sizes, and the show/hide class lists one Visibility property.
 */
using System.Windows;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    [ExportProvideStyleRibbonContent(typeof(XamlElement), typeof(RoundLED))]
    public class RoundLEDRibbonContent : IProvideStyleRibbonContent, IRibbonContentInfoRestrictions
    {
        /// <summary>
        /// Each entry pairs a property name on the control with the label the ribbon shows for it,
        /// so Foreground is offered as "Font". The TrueBrush and FalseBrush entries appear as
        /// "True" and "False".
        /// </summary>
        private static StyleInfoBrushEntry[] _colorProperties = new[]
        {
            new StyleInfoBrushEntry(new PropertyIdentifier("Foreground"), "Font"),
            new StyleInfoBrushEntry(new PropertyIdentifier("Background"), "Background"),
            new StyleInfoBrushEntry(new PropertyIdentifier("BorderBrush"), "Border"),
            new StyleInfoBrushEntry(new PropertyIdentifier("TrueBrush"), "True"),
            new StyleInfoBrushEntry(new PropertyIdentifier("FalseBrush"), "False")
        };

        private static PropertyInfoAndModelValueEntry[] _valueProperties = new[]
        {
            new PropertyInfoAndModelValueEntry(new PropertyIdentifier("Width"), "Width", typeof(double)),
            new PropertyInfoAndModelValueEntry(new PropertyIdentifier("Height"), "Height", typeof(double)),
            new PropertyInfoAndModelValueEntry(new PropertyIdentifier("Opacity"), "Opacity", typeof(double))
        };

        /// <summary>
        /// Static initializers run in textual order, so this line must stay below both arrays it
        /// reads. Placed above them, it would be built from null references.
        /// </summary>
        private static XamlElementStyleInfo _styleInfo = new XamlElementStyleInfo(_colorProperties, true, _valueProperties);

        public XamlElementStyleInfo StyleInfo
        {
            get { return _styleInfo; }
        }

        public AdornedTypeAcceptability CanAcceptAdornedType(FrameworkElement element)
        {
            // The test compares exact types. A RoundLED gives True, but a class derived from
            // RoundLED gives NotThisElement because GetType returns the derived type. A null
            // element throws NullReferenceException.
            AdornedTypeAcceptability result = element.GetType() == typeof (RoundLED) ? AdornedTypeAcceptability.True : AdornedTypeAcceptability.NotThisElement;
            return result;
        }
    }

    [ExportProvideShowHideRibbonContent(typeof(XamlElement), typeof(RoundLED))]
    public class RoundLEDShowHideRibbonContent : IProvideShowHideRibbonContent, IRibbonContentInfoRestrictions
    {
	    private static PropertyInfoAndModelValueEntry[] _showHideEntries = new[]
                                                                       {
                                                                           new PropertyInfoAndModelValueEntry(new PropertyIdentifier("ContentVisibility"), "Content", typeof(Visibility)),
                                                                       };
	    /// <summary>
	    /// This initializer must also stay after _showHideEntries, which it reads.
	    /// </summary>
	    private static ShowHideInfo _showHideInfo = new ShowHideInfo(_showHideEntries, true);

	    public ShowHideInfo ShowHideInfo
        {
            get { return _showHideInfo; }
        }

		public AdornedTypeAcceptability CanAcceptAdornedType(FrameworkElement element)
        {
            if (element.GetType() != typeof(RoundLED))
            {
                return AdornedTypeAcceptability.NotThisElement;
            }
            return AdornedTypeAcceptability.True;
        }
    }
}
