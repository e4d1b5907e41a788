/*
 * Shared axis handling for graphs with an X axis and a Y axis. Only axes of type AxisDouble are
 * acted on; any other axis is skipped, and its range reads fall back to 0 and 10. The scaling mode
 * is always turned into a range adjuster on the axis. A concrete range is written only in Manual
 * mode or on reset.
 */
using NationalInstruments.Restricted.MultirateDiagram.SourceModel;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Controls
{
    using Controls = NationalInstruments.Controls;

	public abstract class GenericCartesianGraphControl : BaseGraphControl
    {
        /// <summary>
        /// Reset defaults: X runs from 0 to 10 and Y from −1 to 1, both in Auto mode.
        /// </summary>
        private static readonly AxisRange _defaultXAxisRange = new AxisRange(AxisScalingMode.Auto, 0.0, 10.0);
        private static readonly AxisRange _defaultYAxisRange = new AxisRange(AxisScalingMode.Auto, -1.0, 1.0);

        /// <summary>
        /// Updates the axis adjuster to match the new mode, then forwards the change to the view
        /// model.
        /// </summary>
        public override void OnAxisRangeChanged(string rangeName, Controls.Primitives.RangeScale axis, AxisScalingMode scalingMode)
        {
            var cartesianAxis = axis as Controls.AxisDouble;
            if (cartesianAxis != null)
            {
                cartesianAxis.Adjuster = GetRangeAdjuster(scalingMode);
            }

            NotifyViewModelAxisRangeChanged(rangeName, axis, scalingMode);
        }

        public override void ResetAxes()
        {
            SetAxisRange(XAxis, _defaultXAxisRange, true);
            SetAxisRange(YAxis, _defaultYAxisRange, true);
        }

        /// <summary>
        /// If the axis is null or not an AxisDouble, 0 is returned; GetAxisMaxRange likewise
        /// returns 10.
        /// </summary>
        public override double GetAxisMinRange(Controls.Primitives.RangeScale axis)
        {
            var cartesianAxis = axis as Controls.AxisDouble;
            return cartesianAxis?.Range.Minimum ?? 0;
        }

        public override double GetAxisMaxRange(Controls.Primitives.RangeScale axis)
        {
            var cartesianAxis = axis as Controls.AxisDouble;
            return cartesianAxis?.Range.Maximum ?? 10;
        }

        /// <summary>
        /// The counter is raised around the update and restored afterwards. The adjuster is always
        /// replaced. For example, Auto with reset as false changes only the adjuster and keeps the
        /// current range, while Manual, or any mode with reset, also writes minimum and maximum.
        /// </summary>
        public override void SetAxisRange(Controls.Primitives.RangeScale axis, AxisRange axisRange, bool reset)
        {
            NonuserAxisRangeChangedEventLevel++;
            var cartesianAxis = axis as Controls.AxisDouble;
            if (cartesianAxis != null)
            {
                cartesianAxis.Adjuster = GetRangeAdjuster(axisRange.ScalingMode);
                if (axisRange.ScalingMode == AxisScalingMode.Manual || reset)
                {
                    cartesianAxis.Range = new Controls.Range<double>(axisRange.Minimum, axisRange.Maximum);
                }
            }
            NonuserAxisRangeChangedEventLevel--;
        }
	}
}
