/*
 * Defines a linear numeric pointer whose defaults make it a read-only, vertically oriented
 * indicator. Licensing goes through the standard WPF licenser for the closed generic type.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Restricted;

// ReSharper disable CheckNamespace
namespace NationalInstruments.Controls
// ReSharper restore CheckNamespace
{
    /// <summary>
    /// Indicates the fill of a tank control.
    /// </summary>
    [SuppressMessage(
        "Microsoft.Design", 
        "CA1010:Collections should implement generic interface",
        Justification = "Moving to roslyn")]
    [SuppressMessage(
        "Microsoft.Design", 
        "CA1710:Rename NationalInstruments.Controls.Tank<TData> to end in 'Collection'.",
        Justification = "Moving to roslyn")]
    public class Tank<TData> : LinearNumericPointer<TData, TData>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Tank{TData}"/> class.
        /// </summary>
        public Tank()
        {
        }

        internal override IProxyLicenser LicenseCheck()
        {
            // The licenser is keyed on the closed type Tank<TData>, so each data type argument is
            // checked as its own type.
            return new WpfStandardLicenser(typeof(Tank<TData>));
        }

        /// <summary>
        /// A static constructor runs once for each closed generic type, so these overrides are
        /// registered separately for every Tank&lt;TData&gt;.
        /// </summary>
        static Tank()
        {
            // The default interaction mode is ReadOnly, so users cannot change the value unless
            // InteractionMode is set explicitly.
            InteractionModeProperty.OverrideMetadata(
                typeof(Tank<TData>),
                new FrameworkPropertyMetadata(NumericPointerInteractionModes.ReadOnly));
            // Orientation defaults to vertical for tanks instead of the base control's default.
            OrientationProperty.OverrideMetadata(
                typeof(Tank<TData>),
                new PropertyMetadata(Orientation.Vertical));
        }
    }
}
