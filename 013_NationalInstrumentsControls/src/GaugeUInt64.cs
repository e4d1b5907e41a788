/*
 * Closes the generic gauge over ulong as a concrete class, keying its default style to that class
 * in the static constructor and passing the same type to the licenser.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// UInt64 is not a CLS-compliant type, so the public class is marked non-compliant.
    /// </summary>
    [System.CLSCompliant(false)]
    public class GaugeUInt64 : Gauge<ulong>
    {
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Standard WPF property initialization.")]
        static GaugeUInt64()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(GaugeUInt64), new FrameworkPropertyMetadata(typeof(GaugeUInt64)));
        }
                
        /// <summary>
        /// Returns the proxy-compatible type to be used for verifying the
        /// protected binding.
        /// </summary>
        internal override Restricted.IProxyLicenser LicenseCheck()
        {
            return new Internal.WpfStandardLicenser(typeof(GaugeUInt64));
        }
    }
}
