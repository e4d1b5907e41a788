/*
 * Four selectors tell a bounds calculation which side it is working on, either the lower or the
 * upper bound. Each selector returns that side's array from the render options and puts two of the
 * lower, middle and upper arrays into first and second. It also sends the exact flag on to the
 * base GetMinimum or GetMaximum. The normal selectors pair a bound with the opposite bound, while
 * the inverted ones pair it with the middle values. In every selector, first is always the
 * selector's own side: lower for the minimum selectors and upper for the maximum selectors.
 */
namespace NationalInstruments.UI.Internal
{
	internal abstract partial class ComplexRangeBoundsCalculator : CurveRenderer
	{
		private class NormalMinimumSelector : NormalBoundsSelectorBase
		{
			public NormalMinimumSelector(XYRenderOptions source)
				: base(source)
			{
			}

			public override double[] GetBoundArray()
			{
				return Source.GetLowerValues();
			}

			/// <summary>
			/// The middle array is ignored here, and lower comes first with upper second.
			/// </summary>
			protected override void AssignArrays(double[] lower, double[] middle, double[] upper, out double[] first, out double[] second)
			{
				first = lower;
				second = upper;
			}

			public override double GetBoundValue(bool exact)
			{
				return GetMinimum(exact);
			}
		}

		private class NormalMaximumSelector : NormalBoundsSelectorBase
		{
			public NormalMaximumSelector(XYRenderOptions source)
				: base(source)
			{
			}

			public override double[] GetBoundArray()
			{
				return Source.GetUpperValues();
			}

			/// <summary>
			/// This mirrors the minimum selector, with upper first and lower second.
			/// </summary>
			protected override void AssignArrays(double[] lower, double[] middle, double[] upper, out double[] first, out double[] second)
			{
				first = upper;
				second = lower;
			}

			/// <summary>
			/// The exact flag is passed through unchanged, as in every selector.
			/// </summary>
			public override double GetBoundValue(bool exact)
			{
				return GetMaximum(exact);
			}
		}

		/// <summary>
		/// Inverted selectors pair the bound's own side with the middle values instead of the
		/// opposite bound: the minimum selector uses lower and middle, and the maximum selector
		/// uses upper and middle.
		/// </summary>
		private class InvertedMinimumSelector : InvertedBoundsSelectorBase
		{
			public InvertedMinimumSelector(XYRenderOptions source)
				: base(source)
			{
			}

			public override double[] GetBoundArray()
			{
				return Source.GetLowerValues();
			}

			protected override void AssignArrays(double[] lower, double[] middle, double[] upper, out double[] first, out double[] second)
			{
				first = lower;
				second = middle;
			}

			public override double GetBoundValue(bool exact)
			{
				return GetMinimum(exact);
			}
		}

		private class InvertedMaximumSelector : InvertedBoundsSelectorBase
		{
			public InvertedMaximumSelector(XYRenderOptions source)
				: base(source)
			{
			}

			public override double[] GetBoundArray()
			{
				return Source.GetUpperValues();
			}

			/// <summary>
			/// The middle array goes second in place of the opposite bound, so the lower values
			/// play no part here.
			/// </summary>
			protected override void AssignArrays(double[] lower, double[] middle, double[] upper, out double[] first, out double[] second)
			{
				first = upper;
				second = middle;
			}

			public override double GetBoundValue(bool exact)
			{
				return GetMaximum(exact);
			}
		}
	}
}
