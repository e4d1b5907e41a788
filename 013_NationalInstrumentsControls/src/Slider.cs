using System.Windows;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Restricted;

// ReSharper disable CheckNamespace
namespace NationalInstruments.Controls
// ReSharper restore CheckNamespace
{
    /// <summary>
    /// Represents a slider control for entering numeric values.
    /// </summary>
    public class Slider<TData> : LinearNumericPointer<TData, TData>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Slider{TData}"/> class.
        /// </summary>
        public Slider()
        {
        }

        internal override IProxyLicenser LicenseCheck()
        {
            return new WpfStandardLicenser(typeof(Slider<TData>));
        }

        static Slider()
        {
            // Overrides the inherited default so a slider is dragged, snapped, wheeled, keyed and
            // range-edited out of the box.
            InteractionModeProperty.OverrideMetadata(
                typeof(Slider<TData>),
                new FrameworkPropertyMetadata(
                    NumericPointerInteractionModes.ArrowKeys
                    | NumericPointerInteractionModes.Drag
                    | NumericPointerInteractionModes.Snap
                    | NumericPointerInteractionModes.ScrollWheel
                    | NumericPointerInteractionModes.EditRange));
        }
    }
}
