using NationalInstruments.UI;

using System.Drawing.Design;
using System.ComponentModel;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// Contains automated formats that will configure an <see cref="IMeter"/>
    /// differently.
    /// </summary>
    internal abstract partial class MeterAutoFormat : ControlAutoFormat
    {
        /// <summary>
        /// The top meter autoformat.
        /// </summary>
        public static readonly ComponentAutoFormat Top = new TopMeterAutoFormat();

        /// <summary>
        /// The left meter autoformat.
        /// </summary>
        public static readonly ComponentAutoFormat Left = new LeftMeterAutoFormat();

        /// <summary>
        /// The bottom meter autoformat.
        /// </summary>
        public static readonly ComponentAutoFormat Bottom = new BottomMeterAutoFormat();

        /// <summary>
        /// The right meter autoformat.
        /// </summary>
        public static readonly ComponentAutoFormat Right = new RightMeterAutoFormat();

        /// <summary>
        /// Applies the autoformatting specific to the component.
        /// This method assumes it is okay to format the component, as checks
        /// are done in the <see cref="AutoFormat"/> method before calling
        /// this method.
        /// </summary>
        /// <param name="component">The component to apply the autoformat to.</param>
        protected sealed override void ApplyChanges(IComponent component)
        {
            // If the component is not an IMeter, meter is null here. The overloads below
            // dereference it without a check.
            IMeter meter = component as IMeter;
            ApplyChanges(meter);
        }

        /// <summary>
        /// Each preset sets the style and scale arc, then fixes the aspect ratio for its direction.
        /// </summary>
        protected abstract void ApplyChanges(IMeter meter);

        #region Shared Utilites

        /// <summary>
        /// Makes any adjustments necessary to display in vertical mode.
        /// </summary>
        /// <param name="meter"></param>
        protected void AdjustVerticalOrientation(IMeter meter)
        {
            // Top and bottom presets want a wide control, so a control taller than it is wide gets
            // swapped. A square control is left as it is.
            if (meter.Height > meter.Width)
            {
                InvertOrientation(meter);
            }
        }

        /// <summary>
        /// Makes any adjustments necessary to display in horizontal mode.
        /// </summary>
        /// <param name="meter"></param>
        protected void AdjustHorizontalOrientation(IMeter meter)
        {
            // Left and right presets want a tall control, so a control wider than it is tall gets
            // swapped. A square control is left as it is.
            if (meter.Width > meter.Height)
            {
                InvertOrientation(meter);
            }
        }

        /// <summary>
        /// Swaps width and height, so the control turns 90° while keeping the same footprint area.
        /// </summary>
        private static void InvertOrientation(IMeter meter)
        {
            int temp = meter.Height;
            int temp2 = meter.Width;

            meter.Width = temp;
            meter.Height = temp2;
        }

        #endregion
    }

    #region Autoformat Implementations

    /// <summary>
    /// Configures a meter so the scale faces a given side of the control.
    /// </summary>
    internal partial class MeterAutoFormat
    {
        private class TopMeterAutoFormat : MeterAutoFormat
        {
            /// <summary>
            /// Gets the human-readable name of the autoformat.
            /// </summary>
            public override string Name
            {
                get
                {
                    return ("Top");
                }
            }

            /// <summary>
            /// Gets an optional human-readable description of the autoformat.
            /// </summary>
            public override string Description
            {
                get
                {
                    return ("Configures the meter with the scale oriented toward the top of the control.");
                }
            }

            /// <summary>
            /// Applies the autoformatting specific to the component.
		    /// This method assumes it is okay to format the component, as checks
		    /// are done in the <see cref="AutoFormat"/> method before calling
		    /// this method.
            /// </summary>
            /// <param name="meter">The meter to apply the autoformat to.</param>
            protected override void ApplyChanges(IMeter meter)
            {
                meter.MeterStyle = MeterStyle.RaisedWithThickNeedle;
                // Arc(135, -90) spans 90 degrees. It uses the same start angle convention as the
                // other presets' arcs: 225 with ±90, and 45 with -90.
                meter.ScaleArc = new Arc(135, -90);
                
                // Vertical orientation here means making the control landscape, which the
                // top-facing scale needs.
                AdjustVerticalOrientation(meter);
            }
        }

        private class LeftMeterAutoFormat : MeterAutoFormat
        {
            /// <summary>
            /// Gets the human-readable name of the autoformat.
            /// </summary>
            public override string Name
            {
                get
                {
                    return ("Left");
                }
            }

            /// <summary>
            /// Gets an optional human-readable description of the autoformat.
            /// </summary>
            public override string Description
            {
                get
                {
                    return ("Configures the meter with the scale oriented toward the left of the control.");
                }
            }

            /// <summary>
            /// Applies the autoformatting specific to the component.
		    /// This method assumes it is okay to format the component, as checks
		    /// are done in the <see cref="AutoFormat"/> method before calling
		    /// this method.
            /// </summary>
            /// <param name="meter">The meter to apply the autoformat to.</param>
            protected override void ApplyChanges(IMeter meter)
            {
                meter.MeterStyle = MeterStyle.RaisedWithThickNeedle;
                // Arc(225, -90) spans 90 degrees.
                meter.ScaleArc = new Arc(225, -90);
                
                // Horizontal orientation here means making the control portrait, which the
                // left-facing scale needs.
                AdjustHorizontalOrientation(meter);
            }
        }

        private class BottomMeterAutoFormat : MeterAutoFormat
        {
            /// <summary>
            /// Gets the human-readable name of the autoformat.
            /// </summary>
            public override string Name
            {
                get
                {
                    return ("Bottom");
                }
            }

            /// <summary>
            /// Gets an optional human-readable description of the autoformat.
            /// </summary>
            public override string Description
            {
                get
                {
                    return ("Configures the meter with the scale oriented toward the bottom of the control.");
                }
            }

            /// <summary>
            /// Applies the autoformatting specific to the component.
		    /// This method assumes it is okay to format the component, as checks
		    /// are done in the <see cref="AutoFormat"/> method before calling
		    /// this method.
            /// </summary>
            /// <param name="meter">The meter to apply the autoformat to.</param>
            protected override void ApplyChanges(IMeter meter)
            {
                meter.MeterStyle = MeterStyle.RaisedWithThickNeedle;
                // This is the only preset with a positive sweep. It shares the start angle of 225
                // with the left preset.
                meter.ScaleArc = new Arc(225, 90);
                
                AdjustVerticalOrientation(meter);
            }
        }

        private class RightMeterAutoFormat : MeterAutoFormat
        {
            /// <summary>
            /// Gets the human-readable name of the autoformat.
            /// </summary>
            public override string Name
            {
                get
                {
                    return ("Right");
                }
            }

            /// <summary>
            /// Gets an optional human-readable description of the autoformat.
            /// </summary>
            public override string Description
            {
                get
                {
                    return ("Configures the meter with the scale oriented toward the right of the control.");
                }
            }

            /// <summary>
            /// Applies the autoformatting specific to the component.
		    /// This method assumes it is okay to format the component, as checks
		    /// are done in the <see cref="AutoFormat"/> method before calling
		    /// this method.
            /// </summary>
            /// <param name="meter">The meter to apply the autoformat to.</param>
            protected override void ApplyChanges(IMeter meter)
            {
                meter.MeterStyle = MeterStyle.RaisedWithThickNeedle;
                // Arc(45, -90) spans 90 degrees.
                meter.ScaleArc = new Arc(45, -90);
                
                AdjustHorizontalOrientation(meter);
            }
        }
    }

    #endregion
}
