/*
 * Describes the style settings for bit switch controls and limits which elements receive them. The
 * export is registered for the broad Control type, so CanAcceptAdornedType narrows it to elements
 * whose runtime type the helper reports as inheriting from the generic BitSwitchNumeric<>
 * definition. The brush and value lists are static and are built once into one
 * XamlElementStyleInfo that StyleInfo returns to every caller.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Graphs.Designer.VIModel;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling.Proxy;
using System.Windows.Controls;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// Provides the style dialog content for Bit Switches.
    /// </summary>
    [ExportProvideStyleRibbonContent(typeof(XamlElement), typeof(Control))]
    [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly", Justification = "Dispose() should not be overridden to use our base class's Dispose(bool) instead.")]
    public class BitSwitchStyleRibbonContent : IProvideStyleRibbonContent, IRibbonContentInfoRestrictions
    {
        static StyleInfoBrushEntry[] _colorProperties = new[]
        {
            new StyleInfoBrushEntry(new PropertyIdentifier("Foreground"), "Font" ),
            new StyleInfoBrushEntry(new PropertyIdentifier("Background"),  "Background"),
            new StyleInfoBrushEntry(new PropertyIdentifier("BorderBrush"),  "Border"),
        };
        /// <summary>
        /// Uses StyleInfoValueEntry rather than the PropertyInfoAndModelValueEntry of the Beaker
        /// and Bubbles lists. The "Border" label appears twice, once for BorderBrush in the brush
        /// list and once for BorderThickness here, and BitLabelMode is typed as BitLabelModeOption.
        /// </summary>
        static StyleInfoValueEntry[] _valueProperties = new[]
        {
            new StyleInfoValueEntry(new PropertyIdentifier("Width"), "Width", typeof(double)),
            new StyleInfoValueEntry(new PropertyIdentifier("Height"), "Height", typeof(double)),
            new StyleInfoValueEntry(new PropertyIdentifier("BorderThickness"), "Border", typeof(Thickness)),
            new StyleInfoValueEntry(new PropertyIdentifier("Opacity"), "Opacity", typeof(double)),
            new StyleInfoValueEntry(new PropertyIdentifier("BitLabelMode"), "Bit Label Mode", typeof(BitLabelModeOption)),
        };

        /// <summary>
        /// Must follow both arrays, since static initializers run in textual order. The second
        /// argument is true here, while the Beaker and Bubbles style lists pass false.
        /// </summary>
        static XamlElementStyleInfo _styleInfo = new XamlElementStyleInfo(_colorProperties, true, _valueProperties);

        /// <summary>
        /// Called with a candidate element to rate how well this content fits it; only two results
        /// are produced.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Access to the associated resource manager here is global")]
        public AdornedTypeAcceptability CanAcceptAdornedType(FrameworkElement element)
        {
            // The open generic typeof(BitSwitchNumeric<>) is passed, so the check does not depend
            // on a particular type argument. A null element throws at GetType before the helper
            // runs.
            if (!NumericRibbonHelpers.TypeInheritsFromAnyGenericDefinition(element.GetType(), typeof(BitSwitchNumeric<>)))
            {
                // Keeps this content off elements that are Controls but not bit switches.
                return AdornedTypeAcceptability.Unrelated;
            }
            return AdornedTypeAcceptability.Great;
        }

        /// <summary>
        /// Gets the style info.
        /// </summary>
        public XamlElementStyleInfo StyleInfo
        {
            get { return _styleInfo; }
        }
    }
}
