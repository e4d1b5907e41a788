/*
 * Fills a scale element's tables of tick, label and grid-line entries for a linear
 * (non-logarithmic) scale. Each public NonLogDivision method handles one combination of
 * major/minor tick visibility and major/minor grid visibility. Most of them step major values by
 * the major interval up to Range.Maximum and, before each step, walk the minor values up to the
 * current major, skipping a minor that lands on a major. Grid entries go into caller-supplied
 * Hashtables keyed by device tick value, while ticks and labels go through
 * ScaleElement.AddValueToHashtable or its ValueTable. Where a method fills a grid table, it
 * removes the entries at the exact device domain start and end last;
 * CalculateLargestMajorDivisionLabel instead measures label widths.
 */
using System;
using System.Drawing;
using System.Collections;

using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal
{
	/// <summary>
	/// Most members are static. CalculateMajorTicks is protected virtual, so the two public methods
	/// that call it are instance methods and pick up any override in a derived class. Those are the
	/// ones with major ticks shown and both grids hidden.
	/// </summary>
	internal class LinearTickGridInfoPopulator
	{
		private const double zero = 0;
		//This const is used to denote that the tick values will have a max of 14 significant digits
		internal const int NumberOfSignificantDigits = 14;

		#region Helpers

		/// <summary>
		/// Hashtable keys here are boxed doubles, so only an entry whose key equals
		/// DeviceDomain.Start or DeviceDomain.End exactly is removed. A grid value differing in its
		/// last bit stays. Removing a key that is not present has no effect, so this can run on any
		/// grid table.
		/// </summary>
		private static void RemoveFirstAndLastControlValues (Hashtable divisionsGridInfo, ScaleElement scaleElement)
		{
			divisionsGridInfo.Remove (scaleElement.DeviceDomain.Start);
			divisionsGridInfo.Remove (scaleElement.DeviceDomain.End);
		}

		/// <summary>
		/// Runs after a minor loop whose limit was majorTickValue, so minorTickValue holds the
		/// first value the loop did not emit. If that value matches the major within tolerance, it
		/// is moved one minor interval past it, so no minor entry is made at a major position. For
		/// example, major 10 with minor interval 2 moves a leftover 10 to 12, while a leftover 11
		/// from unaligned intervals stays. This sum is not rounded to NumberOfSignificantDigits.
		/// </summary>
		private static void UpdateMinorTickValues (ref double minorTickValue, double majorTickValue, double minorDivisionInterval, double tolerance)
		{
			if (MathInternal.DoubleEquals (minorTickValue, majorTickValue, tolerance))
			{
				minorTickValue = majorTickValue + minorDivisionInterval;
			}
		}

		private static double AddValues (double firstValue, double secondValue)
		{
			return firstValue + secondValue;
		}

		/// <summary>
		/// Keeps only the first entry for a given grid value. Hashtable.Add throws
		/// ArgumentException on a duplicate key, and duplicates can arise when two tick values map
		/// to the same device value.
		/// </summary>
		private static void AddGridInfoToHashtable (double tickGridValue, Hashtable divisionsGridInfo, ScaleElement.Divisions divisions)
		{
			if (!divisionsGridInfo.ContainsKey (tickGridValue))
			{
				divisionsGridInfo.Add (tickGridValue, new GridDrawingInfo (tickGridValue, divisions));
			}
		}

		/// <summary>
		/// Gets the label text, size and start/end extent from CalculateLabelInfo, then records the
		/// tick. It returns the value with near-zero noise snapped to 0 so callers can test the
		/// same value that was labelled.
		/// </summary>
		private static double CalculateMajorTickLabel (Graphics graphics, ScaleElement scaleElement, double majorTickValue, double tolerance, double majorTickGridValue, ScaleElement.Divisions majorDivisions)
		{
			double labelStart, labelEnd;
			string label;
			SizeF labelSize;
			scaleElement.CalculateLabelInfo (majorTickValue, majorTickGridValue, majorDivisions, graphics, out label, out labelSize, out labelStart, out labelEnd);
			// The adjusted value is what gets labelled, so a tick that drifted to a tiny nonzero
			// value is shown as 0.
			double adjustedMajorTickValue = AdjustMajorTickValueForLimitOfPrecision (majorTickValue, tolerance);

			// With neither AutoSpacing nor ForcedAutoSpacing, the label is always added. The
			// overlap test against the minimum and maximum labels runs only under auto spacing,
			// because || stops at the first true operand.
			if ((!scaleElement.AutoSpacing && !scaleElement.ForcedAutoSpacing) ||
				!scaleElement.LabelOverlapsWithMinOrMaxLabel (labelStart, labelEnd, scaleElement.MinLabelStart, scaleElement.MinLabelEnd, scaleElement.MaxLabelStart, scaleElement.MaxLabelEnd, majorTickValue, majorDivisions, labelSize, graphics))
			{
				scaleElement.AddValueToHashtable (adjustedMajorTickValue, majorTickGridValue, majorDivisions, graphics);
			}
			else if (!scaleElement.ValueTable.ContainsKey (majorTickGridValue) && scaleElement.TickFarFromEndTick (majorTickGridValue))
			{
				// Under auto spacing, a label that would overlap the minimum or maximum label
				// loses its text, but the tick is still recorded with an empty label and
				// SizeF.Empty. This happens only if the value table has no entry at this position
				// and TickFarFromEndTick accepts it. Otherwise nothing is recorded for this major.
				scaleElement.ValueTable.MajorDivisionsHashTable.Add (majorTickGridValue, new AxisDrawingInfo (majorTickGridValue, labelStart, majorTickValue, "", SizeF.Empty, majorDivisions));
			}
			return adjustedMajorTickValue;
		}

		/// <summary>
		/// Major tick with both a major grid entry and a label; the grid entry is made first and is
		/// independent of whether the label survives the overlap check.
		/// </summary>
		private static void CalculateMajorTicksGridVisible (Graphics graphics, ScaleElement scaleElement, double majorTickValue, double majorDivisionInterval, double tolerance, Hashtable majorDivisionsGridInfo, ScaleElement.Divisions majorDivisions)
		{
			double majorTickGridValue = scaleElement.GetDeviceTickValue (majorTickValue);
			AddGridInfoToHashtable (majorTickGridValue, majorDivisionsGridInfo, majorDivisions);
			CalculateMajorTickLabel (graphics, scaleElement, majorTickValue, tolerance, majorTickGridValue, majorDivisions);
		}

		/// <summary>
		/// Used when the major grid is hidden but the minor grid is shown. The major position goes
		/// into the minor grid table with minor styling, because the minor loops skip positions
		/// that coincide with a major.
		/// </summary>
		private static void CalculateMajorTicksGridNotVisibleMinorGridVisible (Graphics graphics, ScaleElement scaleElement, double majorTickValue, double majorDivisionInterval, double minorDivisionInterval, double tolerance, Hashtable minorDivisionsGridInfo, ScaleElement.Divisions majorDivisions, ScaleElement.Divisions minorDivisions)
		{
			double majorTickGridValue = scaleElement.GetDeviceTickValue (majorTickValue);
			double adjustedMajorTickValue = CalculateMajorTickLabel (graphics, scaleElement, majorTickValue, tolerance, majorTickGridValue, majorDivisions);
			// Under AutoSpacing the position is always added. Otherwise it is added only when the
			// adjusted major is a multiple of the minor interval within tolerance. For example,
			// with minor interval 3, major 30 is added and major 10 is not.
			if (scaleElement.AutoSpacing)
			{
				AddGridInfoToHashtable (majorTickGridValue, minorDivisionsGridInfo, minorDivisions);
			}
			else if (MathInternal.DoubleModulusReturnsZero (adjustedMajorTickValue, minorDivisionInterval, tolerance))
			{
				AddGridInfoToHashtable (majorTickGridValue, minorDivisionsGridInfo, minorDivisions);
			}
		}

		/// <summary>
		/// Snaps a value whose magnitude is below tolerance to exactly 0. For example, 2.8e-17 with
		/// tolerance 1e-10 becomes 0, while 0.5 is returned unchanged. A zero or negative tolerance
		/// never matches, so the value passes through.
		/// </summary>
		protected static double AdjustMajorTickValueForLimitOfPrecision (double majorTickValue, double tolerance)
		{
			if (Math.Abs (majorTickValue) < tolerance)
			{
				return 0;
			}
			return majorTickValue;
		}

		/// <summary>
		/// Label-only major tick with no grid entry; as the one virtual step, it is what a derived
		/// class can replace for the instance methods.
		/// </summary>
		protected virtual void CalculateMajorTicks (Graphics graphics, ScaleElement scaleElement, double majorTickValue, double majorDivisionInterval, double tolerance, ScaleElement.Divisions majorDivisions)
		{
			double majorTickGridValue = scaleElement.GetDeviceTickValue (majorTickValue);
			CalculateMajorTickLabel (graphics, scaleElement, majorTickValue, tolerance, majorTickGridValue, majorDivisions);
		}

		/// <summary>
		/// Grid-only major entry: no label or tick is recorded, so the ValueTable is left
		/// untouched.
		/// </summary>
		private static void CalculateMajorGrid (Graphics graphics, ScaleElement scaleElement, double majorTickValue, double majorDivisionInterval, double tolerance, Hashtable majorDivisionsGridInfo, ScaleElement.Divisions majorDivisions)
		{
			double majorTickGridValue = scaleElement.GetDeviceTickValue (majorTickValue);
			AddGridInfoToHashtable (majorTickGridValue, majorDivisionsGridInfo, majorDivisions);
		}

		/// <summary>
		/// Used when major ticks are hidden. The major grid entry is made, and a minor-styled tick
		/// goes at the major position, since the minor loops skip that position. Under AutoSpacing
		/// it is always added; otherwise only when the major is a multiple of the minor interval.
		/// Unlike CalculateMajorTicksGridNotVisibleMinorGridVisible, the multiple test uses the
		/// unadjusted major value.
		/// </summary>
		private static void CalculateMajorGridMinorTicks (Graphics graphics, ScaleElement scaleElement, double majorTickValue, double majorDivisionInterval, double minorDivisionInterval, double tolerance, Hashtable majorDivisionsGridInfo, ScaleElement.Divisions majorDivisions, ScaleElement.Divisions minorDivisions)
		{
			double majorTickGridValue = scaleElement.GetDeviceTickValue (majorTickValue);
			AddGridInfoToHashtable (majorTickGridValue, majorDivisionsGridInfo, majorDivisions);
			if (scaleElement.AutoSpacing)
			{
				scaleElement.AddValueToHashtable (majorTickValue, majorTickGridValue, minorDivisions, graphics);
			}
			else if (MathInternal.DoubleModulusReturnsZero (majorTickValue, minorDivisionInterval, tolerance))
			{
				scaleElement.AddValueToHashtable (majorTickValue, majorTickGridValue, minorDivisions, graphics);
			}
		}

		/// <summary>
		/// Records minor ticks and minor grid entries from minorTickValue while it stays below
		/// limitValue within tolerance. Through the ref parameter, the caller sees the first value
		/// not emitted, which UpdateMinorTickValues and the next call continue from.
		/// </summary>
		private static void CalculateMinorTicksGridVisible (Graphics graphics, ScaleElement scaleElement, double limitValue, double majorTickValue, ref double minorTickValue, double minorDivisionInterval, double tolerance, Hashtable minorDivisionsGridInfo, ScaleElement.Divisions minorDivisions)
		{
			while (MathInternal.DoubleLessThan (minorTickValue, limitValue, tolerance))
			{
				double minorTickGridValue = scaleElement.GetDeviceTickValue (minorTickValue);
				AddGridInfoToHashtable (minorTickGridValue, minorDivisionsGridInfo, minorDivisions);
				scaleElement.AddValueToHashtable (minorTickValue, minorTickGridValue, minorDivisions, graphics);
				// Rounding each step to NumberOfSignificantDigits keeps the error of repeated
				// additions from building up across the walk.
				double nextMinorTickValue = MathInternal.RoundToSignificantDigits (minorTickValue + minorDivisionInterval, NumberOfSignificantDigits);
				// If adding the interval and rounding gives back the same value, the walk makes no
				// progress. Without this break the while loop would never end, for instance when
				// the interval vanishes in the rounding of a large value.
				if (minorTickValue == nextMinorTickValue)
				{
					break;
				}
				minorTickValue = nextMinorTickValue;
			}
		}

		/// <summary>
		/// Same walk and no-progress guard as CalculateMinorTicksGridVisible, but only ticks and
		/// labels are recorded.
		/// </summary>
		private static void CalculateMinorTicks (Graphics graphics, ScaleElement scaleElement, double limitValue, double majorTickValue, ref double minorTickValue, double minorDivisionInterval, double tolerance, ScaleElement.Divisions minorDivisions)
		{
			while (MathInternal.DoubleLessThan (minorTickValue, limitValue, tolerance))
			{
				double minorTickGridValue = scaleElement.GetDeviceTickValue (minorTickValue);
				scaleElement.AddValueToHashtable (minorTickValue, minorTickGridValue, minorDivisions, graphics);
				double nextMinorTickValue = MathInternal.RoundToSignificantDigits (minorTickValue + minorDivisionInterval, NumberOfSignificantDigits);
				if (minorTickValue == nextMinorTickValue)
				{
					break;
				}
				minorTickValue = nextMinorTickValue;
			}
		}

		/// <summary>
		/// Same walk and no-progress guard as CalculateMinorTicksGridVisible, but only minor grid
		/// entries are recorded.
		/// </summary>
		private static void CalculateMinorGrid (Graphics graphics, ScaleElement scaleElement, double limitValue, double majorTickValue, ref double minorTickValue, double minorDivisionInterval, double tolerance, Hashtable minorDivisionsGridInfo, ScaleElement.Divisions minorDivisions)
		{
			while (MathInternal.DoubleLessThan (minorTickValue, limitValue, tolerance))
			{
				double minorTickGridValue = scaleElement.GetDeviceTickValue (minorTickValue);
				AddGridInfoToHashtable (minorTickGridValue, minorDivisionsGridInfo, minorDivisions);
				double nextMinorTickValue = MathInternal.RoundToSignificantDigits (minorTickValue + minorDivisionInterval, NumberOfSignificantDigits);
				if (minorTickValue == nextMinorTickValue)
				{
					break;
				}
				minorTickValue = nextMinorTickValue;
			}
		}
		#endregion

		#region Major visible

		/// <summary>
		/// Everything visible. For range 0 to 25, majors every 10 from 0 and minors every 2 from 0:
		/// at major 0 no minor is below 0, and the minor moves to 2. At major 10, minors 2, 4, 6
		/// and 8 are emitted, and 10 is bumped to 12. At 20, minors 12 to 18 are emitted, leaving
		/// 22. The major 30 ends the loop, and the tail emits 22 and 24.
		/// </summary>
		public static void NonLogDivisionMajorVisibleMinorVisibleMajorGridVisibleMinorGridVisible( 
			Graphics graphics,
			ScaleElement scaleElement,
			int numberOfMajorTicks,
			double majorTickValue,
			ref double minorTickValue,
			double majorDivisionInterval, 
			double minorDivisionInterval, 
			double tolerance,
			Hashtable majorDivisionsGridInfo,
			Hashtable minorDivisionsGridInfo,
			ScaleElement.Divisions majorDivisions,
			ScaleElement.Divisions minorDivisions)
		{
			// The loop has two exits: the major passing Range.Maximum within tolerance, or
			// numberOfMajorTicks iterations. The count alone stops it when majorDivisionInterval
			// is 0 and the value never moves. Each step adds the interval and then rounds, so
			// drift from repeated additions of a value like 0.1 is not carried into the next tick.
			// The other major loops below step the same way.
			for (int ix = 0;
				MathInternal.DoubleLessThanEqual (majorTickValue, scaleElement.Range.Maximum, tolerance) && ix < numberOfMajorTicks;
				majorTickValue = AddValues (majorTickValue, majorDivisionInterval), 
				majorTickValue = MathInternal.RoundToSignificantDigits (majorTickValue, NumberOfSignificantDigits), ix ++){
				CalculateMajorTicksGridVisible (graphics, scaleElement, majorTickValue, majorDivisionInterval, tolerance, majorDivisionsGridInfo, majorDivisions);
				// The limit is the current major, so the minors between the previous major and
				// this one are recorded after this major; the tables are keyed, so this order does
				// not matter.
				CalculateMinorTicksGridVisible (graphics, scaleElement, majorTickValue, majorTickValue, ref minorTickValue, minorDivisionInterval, tolerance, minorDivisionsGridInfo, minorDivisions);
				UpdateMinorTickValues (ref minorTickValue, majorTickValue, minorDivisionInterval, tolerance);
			}
			
			// Covers the minors after the last major, up to Range.Maximum, which the per-major
			// walks never reach.
			CalculateMinorTicksGridVisible (graphics, scaleElement, scaleElement.Range.Maximum, majorTickValue, ref minorTickValue, minorDivisionInterval, tolerance, minorDivisionsGridInfo, minorDivisions);

			// Runs after all entries exist, so grid lines at the exact domain ends are dropped
			// whichever loop created them.
			RemoveFirstAndLastControlValues	(majorDivisionsGridInfo, scaleElement);
			RemoveFirstAndLastControlValues	(minorDivisionsGridInfo, scaleElement);
		}

		/// <summary>
		/// No minor grid table is taken here. minorTickValue is a by-value parameter, and this
		/// local copy carries the minor position across iterations through the ref calls.
		/// </summary>
		public static void NonLogDivisionMajorVisibleMinorVisibleMajorGridVisibleMinorGridNotVisible( 
			Graphics graphics,
			ScaleElement  scaleElement,
			int numberOfMajorTicks,
			double majorTickValue,
			double minorTickValue,
			double majorDivisionInterval, 
			double minorDivisionInterval, 
			double tolerance,
			Hashtable majorDivisionsGridInfo,
			ScaleElement.Divisions majorDivisions,
			ScaleElement.Divisions minorDivisions)
		{
			for (int ix = 0;
				MathInternal.DoubleLessThanEqual (majorTickValue, scaleElement.Range.Maximum, tolerance) && ix < numberOfMajorTicks;
				majorTickValue = AddValues (majorTickValue, majorDivisionInterval), 
				majorTickValue = MathInternal.RoundToSignificantDigits (majorTickValue, NumberOfSignificantDigits), ix ++){
				CalculateMajorTicksGridVisible	     (graphics, scaleElement, majorTickValue, majorDivisionInterval, tolerance,               majorDivisionsGridInfo, majorDivisions);
				CalculateMinorTicks (graphics, scaleElement, majorTickValue, majorTickValue, ref minorTickValue, minorDivisionInterval, tolerance, minorDivisions);
				UpdateMinorTickValues				 (ref minorTickValue, majorTickValue, minorDivisionInterval, tolerance);
			}

			CalculateMinorTicks (graphics, scaleElement, scaleElement.Range.Maximum, majorTickValue, ref minorTickValue, minorDivisionInterval, tolerance, minorDivisions);

			RemoveFirstAndLastControlValues	(majorDivisionsGridInfo, scaleElement);
		}

		/// <summary>
		/// The major position reaches the minor grid table through
		/// CalculateMajorTicksGridNotVisibleMinorGridVisible. The minors in between come from the
		/// minor walks, so the minor grid has lines at both.
		/// </summary>
		public static void NonLogDivisionMajorVisibleMinorVisibleMajorGridNotVisibleMinorGridVisible( 
			Graphics	     graphics,
			ScaleElement  scaleElement,
			int			  numberOfMajorTicks,
			double		  majorTickValue,
			double		  minorTickValue,
			double		  majorDivisionInterval, 
			double		  minorDivisionInterval, 
			double		  tolerance,
			Hashtable	  minorDivisionsGridInfo,
			ScaleElement.Divisions majorDivisions,
			ScaleElement.Divisions minorDivisions)
		{
			for (int ix = 0;
				MathInternal.DoubleLessThanEqual (majorTickValue, scaleElement.Range.Maximum, tolerance) && ix < numberOfMajorTicks;
				majorTickValue = AddValues (majorTickValue, majorDivisionInterval), 
				majorTickValue = MathInternal.RoundToSignificantDigits (majorTickValue, NumberOfSignificantDigits), ix ++){
				CalculateMajorTicksGridNotVisibleMinorGridVisible		(graphics, scaleElement, majorTickValue, majorDivisionInterval, minorDivisionInterval, tolerance,     minorDivisionsGridInfo, majorDivisions, minorDivisions);
				CalculateMinorTicksGridVisible		(graphics, scaleElement, majorTickValue, majorTickValue, ref minorTickValue, minorDivisionInterval, tolerance, minorDivisionsGridInfo, minorDivisions);
				UpdateMinorTickValues						(ref minorTickValue, majorTickValue, minorDivisionInterval, tolerance);
			}
			
			CalculateMinorTicksGridVisible (graphics, scaleElement, scaleElement.Range.Maximum, majorTickValue, ref minorTickValue, minorDivisionInterval, tolerance, minorDivisionsGridInfo, minorDivisions);

			RemoveFirstAndLastControlValues	(minorDivisionsGridInfo, scaleElement);
		}

		/// <summary>
		/// Instance method because CalculateMajorTicks is virtual; records ticks and labels only,
		/// so no removal of domain-end entries is needed.
		/// </summary>
		public void  NonLogDivisionMajorVisibleMinorVisibleMajorGridNotVisibleMinorGridNotVisible( 
			Graphics graphics,
			ScaleElement scaleElement,
			int numberOfMajorTicks,
			double majorTickValue,
			double minorTickValue,
			double majorDivisionInterval, 
			double minorDivisionInterval, 
			double tolerance,
			ScaleElement.Divisions majorDivisions,
			ScaleElement.Divisions minorDivisions)
		{
			for (int ix = 0;
				MathInternal.DoubleLessThanEqual (majorTickValue, scaleElement.Range.Maximum, tolerance) && ix < numberOfMajorTicks;
				majorTickValue = AddValues (majorTickValue, majorDivisionInterval), 
				majorTickValue = MathInternal.RoundToSignificantDigits (majorTickValue, NumberOfSignificantDigits), ix ++){
				CalculateMajorTicks (graphics, scaleElement, majorTickValue, majorDivisionInterval, tolerance, majorDivisions);
				CalculateMinorTicks (graphics, scaleElement, majorTickValue, majorTickValue, ref minorTickValue, minorDivisionInterval, tolerance, minorDivisions);			
				UpdateMinorTickValues (ref minorTickValue, majorTickValue, minorDivisionInterval, tolerance);
			}

			CalculateMinorTicks (graphics, scaleElement, scaleElement.Range.Maximum, majorTickValue, ref minorTickValue, minorDivisionInterval, tolerance, minorDivisions);
		}

		/// <summary>
		/// Minor ticks hidden: majors get labels and grid lines, while the minor walks fill only
		/// the minor grid.
		/// </summary>
		public static void NonLogDivisionMajorVisibleMinorNotVisibleMajorGridVisibleMinorGridVisible( 
			Graphics graphics,
			ScaleElement  scaleElement,
			int numberOfMajorTicks,
			double majorTickValue,
			double minorTickValue,
			double majorDivisionInterval, 
			double minorDivisionInterval, 
			double tolerance,
			Hashtable majorDivisionsGridInfo,
			Hashtable minorDivisionsGridInfo,
			ScaleElement.Divisions majorDivisions,
			ScaleElement.Divisions minorDivisions)
		{
			for (int ix = 0;
				MathInternal.DoubleLessThanEqual (majorTickValue, scaleElement.Range.Maximum, tolerance) && ix < numberOfMajorTicks;
				majorTickValue = AddValues (majorTickValue, majorDivisionInterval), 
				majorTickValue = MathInternal.RoundToSignificantDigits (majorTickValue, NumberOfSignificantDigits), ix ++){
				CalculateMajorTicksGridVisible					     (graphics, scaleElement, majorTickValue, majorDivisionInterval, tolerance, majorDivisionsGridInfo, majorDivisions);
				CalculateMinorGrid (graphics, scaleElement, majorTickValue, majorTickValue, ref minorTickValue, minorDivisionInterval, tolerance, minorDivisionsGridInfo, minorDivisions);
				UpdateMinorTickValues							 (ref minorTickValue, majorTickValue, minorDivisionInterval, tolerance);
			}

			CalculateMinorGrid (graphics, scaleElement, scaleElement.Range.Maximum, majorTickValue, ref minorTickValue, minorDivisionInterval, tolerance, minorDivisionsGridInfo, minorDivisions);

			RemoveFirstAndLastControlValues	(majorDivisionsGridInfo, scaleElement);
			RemoveFirstAndLastControlValues	(minorDivisionsGridInfo, scaleElement);
		}

		/// <summary>
		/// Only majors are processed, so the minor position is stepped past each major but never
		/// used for an entry.
		/// </summary>
		public static void NonLogDivisionMajorVisibleMinorNotVisibleMajorGridVisibleMinorGridNotVisible( 
			Graphics	     graphics,
			ScaleElement  scaleElement,
			int			  numberOfMajorTicks,
			double		  majorTickValue,
			double		  minorTickValue,
			double		  majorDivisionInterval, 
			double		  minorDivisionInterval, 
			double		  tolerance,
			Hashtable	  majorDivisionsGridInfo,
			Hashtable	  minorDivisionsGridInfo,
			ScaleElement.Divisions majorDivisions,
			ScaleElement.Divisions minorDivisions)
		{
			for (int ix = 0;
				MathInternal.DoubleLessThanEqual (majorTickValue, scaleElement.Range.Maximum, tolerance) && ix < numberOfMajorTicks;
				majorTickValue = AddValues (majorTickValue, majorDivisionInterval), 
				majorTickValue = MathInternal.RoundToSignificantDigits (majorTickValue, NumberOfSignificantDigits), ix ++){
				CalculateMajorTicksGridVisible					  (graphics, scaleElement, majorTickValue, majorDivisionInterval, tolerance,  majorDivisionsGridInfo, majorDivisions);
				UpdateMinorTickValues						  (ref minorTickValue,  majorTickValue, minorDivisionInterval, tolerance);
			}

			RemoveFirstAndLastControlValues	(majorDivisionsGridInfo, scaleElement);
		}

		/// <summary>
		/// Returns the widest label among the major values after majorTickValue, formatted with
		/// formatString and measured in font. The starting value itself is never formatted here.
		/// Only a strictly greater width replaces the current label, so on a tie, or when no later
		/// value fits below Range.Maximum, currentLargestLabel is returned unchanged.
		/// </summary>
		public static string CalculateLargestMajorDivisionLabel (Graphics graphics, ScaleElement scaleElement, int numberOfMajorTicks, double majorTickValue, double majorDivisionInterval, double tolerance, string currentLargestLabel, float currentLargestLabelWidth, FormatString formatString, Font font)
		{
			string						    currentLabel = "";
			SizeF							   graphicsSize = new SizeF();

			for (int ix = 0;
				MathInternal.DoubleLessThanEqual (majorTickValue, scaleElement.Range.Maximum, tolerance) && ix < numberOfMajorTicks;
				ix ++)
			{
				// The value is stepped before it is measured, so the loop condition tests the
				// value before the step. The check after the step stops a value past the maximum
				// from being formatted. For example, start 0, interval 5 and maximum 20 measure 5,
				// 10, 15 and 20, then 25 breaks the loop.
				majorTickValue += majorDivisionInterval;
				majorTickValue = MathInternal.RoundToSignificantDigits (majorTickValue, NumberOfSignificantDigits);
				if (!MathInternal.DoubleLessThanEqual (majorTickValue, scaleElement.Range.Maximum, tolerance))
				{
					break;
				}
				currentLabel = formatString.FormatDouble (majorTickValue);
				graphicsSize = graphics.MeasureString (currentLabel, font);
				// The width is tracked alongside the label so each comparison uses the widest
				// measured so far, not the width of the caller's initial label after a
				// replacement.
				if (graphicsSize.Width > currentLargestLabelWidth)
				{
					currentLargestLabelWidth = graphicsSize.Width;
					currentLargestLabel      = currentLabel;
				}
			}
			return currentLargestLabel;
		}

		/// <summary>
		/// Minor ticks and major grid hidden: majors get labels, and the minor grid gets lines at
		/// the minors and, via the helper, at qualifying major positions.
		/// </summary>
		public static void NonLogDivisionMajorVisibleMinorNotVisibleMajorGridNotVisibleMinorGridVisible( 
			Graphics graphics,
			ScaleElement  scaleElement,
			int numberOfMajorTicks,
			double majorTickValue,
			double minorTickValue,
			double majorDivisionInterval, 
			double minorDivisionInterval, 
			double tolerance,
			Hashtable majorDivisionsGridInfo,
			Hashtable minorDivisionsGridInfo,
			ScaleElement.Divisions majorDivisions,
			ScaleElement.Divisions minorDivisions)
		{
			for (int ix = 0;
				MathInternal.DoubleLessThanEqual (majorTickValue, scaleElement.Range.Maximum, tolerance) && ix < numberOfMajorTicks;
				majorTickValue = AddValues (majorTickValue, majorDivisionInterval), 
				majorTickValue = MathInternal.RoundToSignificantDigits (majorTickValue, NumberOfSignificantDigits), ix ++){
				CalculateMajorTicksGridNotVisibleMinorGridVisible		  (graphics, scaleElement, majorTickValue, majorDivisionInterval, minorDivisionInterval, tolerance,     minorDivisionsGridInfo, majorDivisions, minorDivisions);
				CalculateMinorGrid  (graphics, scaleElement, majorTickValue, majorTickValue, ref minorTickValue, minorDivisionInterval, tolerance, minorDivisionsGridInfo, minorDivisions);				
				UpdateMinorTickValues						   (ref minorTickValue, majorTickValue, minorDivisionInterval, tolerance);
			}
			
			CalculateMinorGrid (graphics, scaleElement, scaleElement.Range.Maximum, majorTickValue, ref minorTickValue, minorDivisionInterval, tolerance, minorDivisionsGridInfo, minorDivisions);
				
			RemoveFirstAndLastControlValues	(majorDivisionsGridInfo, scaleElement);
			RemoveFirstAndLastControlValues	(minorDivisionsGridInfo, scaleElement);
		}

		/// <summary>
		/// Instance method for the same virtual call; only major ticks and labels are recorded, and
		/// no minor walk is made.
		/// </summary>
		public void  NonLogDivisionMajorVisibleMinorNotVisibleMajorGridNotVisibleMinorGridNotVisible( 
			Graphics graphics,
			ScaleElement  scaleElement,
			int numberOfMajorTicks,
			double majorTickValue,
			double minorTickValue,
			double majorDivisionInterval, 
			double minorDivisionInterval, 
			double tolerance,
			ScaleElement.Divisions majorDivisions,
			ScaleElement.Divisions minorDivisions)
		{
			for (int ix = 0;
				MathInternal.DoubleLessThanEqual (majorTickValue, scaleElement.Range.Maximum, tolerance) && ix < numberOfMajorTicks;
				majorTickValue = AddValues (majorTickValue, majorDivisionInterval), 
				majorTickValue = MathInternal.RoundToSignificantDigits (majorTickValue, NumberOfSignificantDigits), ix ++){
				CalculateMajorTicks (graphics, scaleElement, majorTickValue, majorDivisionInterval, tolerance, majorDivisions);
			}
		}
		#endregion

		#region Major not visible

		/// <summary>
		/// Major ticks hidden: majors give major grid lines plus a minor-styled tick at their
		/// position, and the minor walks add the ticks and grid lines in between.
		/// </summary>
		public static void NonLogDivisionMajorNotVisibleMinorVisibleMajorGridVisibleMinorGridVisible( 
			Graphics graphics,
			ScaleElement  scaleElement,
			int numberOfMajorTicks,
			double majorTickValue,
			double minorTickValue,
			double majorDivisionInterval, 
			double minorDivisionInterval, 
			double tolerance,
			Hashtable majorDivisionsGridInfo,
			Hashtable minorDivisionsGridInfo,
			ScaleElement.Divisions majorDivisions,
			ScaleElement.Divisions minorDivisions)
		{
			for (int ix = 0;
				MathInternal.DoubleLessThanEqual (majorTickValue, scaleElement.Range.Maximum, tolerance) && ix < numberOfMajorTicks;
				majorTickValue = AddValues (majorTickValue, majorDivisionInterval), 
				majorTickValue = MathInternal.RoundToSignificantDigits (majorTickValue, NumberOfSignificantDigits), ix ++){
				CalculateMajorGridMinorTicks					   (graphics, scaleElement, majorTickValue, majorDivisionInterval, minorDivisionInterval, tolerance,     majorDivisionsGridInfo, majorDivisions, minorDivisions);
				CalculateMinorTicksGridVisible (graphics, scaleElement, majorTickValue, majorTickValue, ref minorTickValue, minorDivisionInterval, tolerance, minorDivisionsGridInfo, minorDivisions);
				UpdateMinorTickValues						     (ref minorTickValue, majorTickValue, minorDivisionInterval, tolerance);
			}
			
			CalculateMinorTicksGridVisible (graphics, scaleElement, scaleElement.Range.Maximum, majorTickValue, ref minorTickValue, minorDivisionInterval, tolerance, minorDivisionsGridInfo, minorDivisions);
				
			RemoveFirstAndLastControlValues	(majorDivisionsGridInfo, scaleElement);
			RemoveFirstAndLastControlValues	(minorDivisionsGridInfo, scaleElement);
		}

		/// <summary>
		/// Like the method above without the minor grid: only majorDivisionsGridInfo is filled, so
		/// only it is cleaned of domain-end entries.
		/// </summary>
		public static void NonLogDivisionMajorNotVisibleMinorVisibleMajorGridVisibleMinorGridNotVisible( 
			Graphics	     graphics,
			ScaleElement  scaleElement,
			int			  numberOfMajorTicks,
			double		  majorTickValue,
			double		  minorTickValue,
			double		  majorDivisionInterval, 
			double		  minorDivisionInterval, 
			double		  tolerance,
			Hashtable	  majorDivisionsGridInfo,
			ScaleElement.Divisions majorDivisions,
			ScaleElement.Divisions minorDivisions)
		{
			for (int ix = 0;
				MathInternal.DoubleLessThanEqual (majorTickValue, scaleElement.Range.Maximum, tolerance) && ix < numberOfMajorTicks;
				majorTickValue = AddValues (majorTickValue, majorDivisionInterval), 
				majorTickValue = MathInternal.RoundToSignificantDigits (majorTickValue, NumberOfSignificantDigits), ix ++){
				CalculateMajorGridMinorTicks				       (graphics, scaleElement, majorTickValue, majorDivisionInterval, minorDivisionInterval, tolerance,               majorDivisionsGridInfo, majorDivisions, minorDivisions);
				CalculateMinorTicks (graphics, scaleElement, majorTickValue, majorTickValue, ref minorTickValue, minorDivisionInterval, tolerance, minorDivisions);
				UpdateMinorTickValues                             (ref minorTickValue, majorTickValue, minorDivisionInterval, tolerance);
			}
			
			CalculateMinorTicks (graphics, scaleElement, scaleElement.Range.Maximum, majorTickValue, ref minorTickValue, minorDivisionInterval, tolerance, minorDivisions);

			RemoveFirstAndLastControlValues	(majorDivisionsGridInfo, scaleElement);
		}

		/// <summary>
		/// Only the minor walk matters here, so it runs directly with numberOfMinorTicks from
		/// minorTickValue. There is no major position to skip, so every step is recorded.
		/// </summary>
		public static void NonLogDivisionMajorNotVisibleMinorVisibleMajorGridNotVisibleMinorGridVisible( 
			Graphics graphics,
			ScaleElement  scaleElement,
			int numberOfMinorTicks,
			double minorTickValue,
			double minorDivisionInterval, 
			double tolerance,
			Hashtable minorDivisionsGridInfo,
			ScaleElement.Divisions minorDivisions)
		{
			// The loop stops after numberOfMinorTicks or past Range.Maximum. There is no
			// no-progress check as in the helper walks, so only the count ends a walk whose step
			// does not move the value.
			for (int ix = 0;
				MathInternal.DoubleLessThanEqual (minorTickValue, scaleElement.Range.Maximum, tolerance) && ix < numberOfMinorTicks;
				minorTickValue += minorDivisionInterval, minorTickValue = MathInternal.RoundToSignificantDigits (minorTickValue, NumberOfSignificantDigits), ix ++){
				double minorTickGridValue = scaleElement.GetDeviceTickValue (minorTickValue);
				AddGridInfoToHashtable (minorTickGridValue, minorDivisionsGridInfo, minorDivisions);
				scaleElement.AddValueToHashtable (minorTickValue, minorTickGridValue, minorDivisions, graphics);
			}	

			RemoveFirstAndLastControlValues	(minorDivisionsGridInfo, scaleElement);
		}

		/// <summary>
		/// Same walk as the method above, recording ticks and labels without grid entries.
		/// </summary>
		public static void NonLogDivisionMajorNotVisibleMinorVisibleMajorGridNotVisibleMinorGridNotVisible( 
			Graphics graphics,
			ScaleElement  scaleElement,
			int numberOfMinorTicks,
			double minorTickValue,
			double minorDivisionInterval, 
			double tolerance,
			ScaleElement.Divisions minorDivisions)
		{
			for (int ix = 0;
				MathInternal.DoubleLessThanEqual (minorTickValue, scaleElement.Range.Maximum, tolerance) && ix < numberOfMinorTicks;
				minorTickValue += minorDivisionInterval, minorTickValue = MathInternal.RoundToSignificantDigits (minorTickValue, NumberOfSignificantDigits), ix ++){
				double minorTickGridValue = scaleElement.GetDeviceTickValue (minorTickValue);
				scaleElement.AddValueToHashtable (minorTickValue, minorTickGridValue, minorDivisions, graphics);
			}
		}

		public static void NonLogDivisionMajorNotVisibleMinorNotVisibleMajorGridVisibleMinorGridVisible( 
			Graphics graphics,
			ScaleElement  scaleElement,
			int numberOfMajorTicks,
			double majorTickValue,
			double minorTickValue,
			double majorDivisionInterval, 
			double minorDivisionInterval, 
			double tolerance,
			Hashtable majorDivisionsGridInfo,
			Hashtable minorDivisionsGridInfo,
			ScaleElement.Divisions majorDivisions,
			ScaleElement.Divisions minorDivisions)
		{
			// Besides the usual two exits, this loop also stops once the major value has become
			// positive infinity.
			for (int ix = 0;
				MathInternal.DoubleLessThanEqual (majorTickValue, scaleElement.Range.Maximum, tolerance) && ix < numberOfMajorTicks && !double.IsPositiveInfinity (majorTickValue);
				majorTickValue = AddValues (majorTickValue, majorDivisionInterval), 
				majorTickValue = MathInternal.RoundToSignificantDigits (majorTickValue, NumberOfSignificantDigits), ix ++){
				CalculateMajorGrid                     (graphics, scaleElement, majorTickValue, majorDivisionInterval, tolerance, majorDivisionsGridInfo, majorDivisions);
				CalculateMinorGrid  (graphics, scaleElement, majorTickValue, majorTickValue, ref minorTickValue, minorDivisionInterval, tolerance, minorDivisionsGridInfo, minorDivisions);
				UpdateMinorTickValues                             (ref minorTickValue, majorTickValue, minorDivisionInterval, tolerance);
			}
			
			CalculateMinorGrid (graphics, scaleElement, scaleElement.Range.Maximum, majorTickValue, ref minorTickValue, minorDivisionInterval, tolerance, minorDivisionsGridInfo, minorDivisions);

			RemoveFirstAndLastControlValues	(majorDivisionsGridInfo, scaleElement);
			RemoveFirstAndLastControlValues	(minorDivisionsGridInfo, scaleElement);
		}

		/// <summary>
		/// Only major grid lines are made, one per major position, with no labels and no minor
		/// walk.
		/// </summary>
		public static void NonLogDivisionMajorNotVisibleMinorNotVisibleMajorGridVisibleMinorGridNotVisible( 
			Graphics graphics,
			ScaleElement  scaleElement,
			int numberOfMajorTicks,
			double majorTickValue,
			double minorTickValue,
			double majorDivisionInterval, 
			double minorDivisionInterval, 
			double tolerance,
			Hashtable majorDivisionsGridInfo,
			ScaleElement.Divisions majorDivisions)
		{
			for (int ix = 0;
				MathInternal.DoubleLessThanEqual (majorTickValue, scaleElement.Range.Maximum, tolerance) && ix < numberOfMajorTicks;
				majorTickValue = AddValues (majorTickValue, majorDivisionInterval), 
				majorTickValue = MathInternal.RoundToSignificantDigits (majorTickValue, NumberOfSignificantDigits), ix ++){
				CalculateMajorGrid                     (graphics, scaleElement, majorTickValue, majorDivisionInterval, tolerance,  majorDivisionsGridInfo, majorDivisions);
			}

			RemoveFirstAndLastControlValues	(majorDivisionsGridInfo, scaleElement);
		}

		/// <summary>
		/// Minor grid only: one grid entry per minor step, capped by numberOfMinorTicks, and then
		/// the domain-end entries are removed.
		/// </summary>
		public static void NonLogDivisionMajorNotVisibleMinorNotVisibleMajorGridNotVisibleMinorGridVisible( 
			Graphics graphics,
			ScaleElement  scaleElement,
			int numberOfMinorTicks,
			double minorTickValue,
			double minorDivisionInterval, 
			double tolerance,
			Hashtable minorDivisionsGridInfo,
			ScaleElement.Divisions minorDivisions)
		{
			for (int ix = 0;
				MathInternal.DoubleLessThanEqual (minorTickValue, scaleElement.Range.Maximum, tolerance) && ix < numberOfMinorTicks;
				minorTickValue += minorDivisionInterval, minorTickValue = MathInternal.RoundToSignificantDigits (minorTickValue, NumberOfSignificantDigits), ix ++){
				double minorTickGridValue = scaleElement.GetDeviceTickValue (minorTickValue);
				AddGridInfoToHashtable (minorTickGridValue, minorDivisionsGridInfo, minorDivisions);
			}	

			RemoveFirstAndLastControlValues (minorDivisionsGridInfo, scaleElement);
		}
		#endregion

	}
}
