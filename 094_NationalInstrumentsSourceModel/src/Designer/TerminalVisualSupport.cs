/*
 * Defines an attached IProvideTerminalVisuals property, registered with the Inherits option so a
 * provider set on one element applies to its descendants in the WPF tree. Access goes through the
 * paired static Set and Get methods. The class also exposes two resource-name strings.
 */
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.SourceModel.Designer
{
    public static class TerminalVisualSupport
    {
        // Using a DependencyProperty as the backing store for TerminalVisualProvider.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty TerminalVisualProviderProperty = DependencyProperty.RegisterAttached(
            "TerminalVisualProvider",
            typeof(IProvideTerminalVisuals),
            typeof(TerminalVisualSupport),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// These two names are exposed as public read-only strings; no lookup using them is shown
        /// here.
        /// </summary>
        public static readonly string TerminalResourceName = "TerminalVisual";
        public static readonly string WireTerminalResourceName = "WireTerminalVisual";

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "d", Justification = "TODO")]
        public static void SetTerminalVisualProvider(DependencyObject d, IProvideTerminalVisuals provider)
        {
            // Setting null here clears the explicit provider on this element only.
            d.SetValue(TerminalVisualProviderProperty, provider);
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "d", Justification = "TODO")]
        public static IProvideTerminalVisuals GetTerminalVisualProvider(DependencyObject d)
        {
            // The value is read through GetInheritedValue rather than GetValue. The as cast yields
            // null when nothing is set or the stored value is not an IProvideTerminalVisuals.
            return d.GetInheritedValue(TerminalVisualProviderProperty) as IProvideTerminalVisuals;
        }
    }
}
