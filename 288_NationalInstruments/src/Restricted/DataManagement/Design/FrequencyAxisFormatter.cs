/*
 * Formats axis tick labels by mapping an axis position onto a scale whose top value is half of the
 * number stored in the axis Tag. Labels are produced only when the formatting context is an
 * AxisDouble whose Tag is set; otherwise the label is empty.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Restricted.DataManagement.Design
{
    /// <summary>
    /// Special <see cref="GeneralValueFormatter"/> to format and display axes ticks and labels positioned at the maximum and minimal axes x-values (halved).
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class FrequencyAxisFormatter : GeneralValueFormatter
    {

        #region Protected Methods
        protected override string FormatCore<TData>(TData value, ValuePresenterArgs args)
        {
            if (TryGetAxis(args, out AxisDouble? axis) && (axis!.Tag is not null))
            {
                var range = axis.Range;
                // The tick value is parsed from its string form in the current culture and
                // truncated to an int, so fractional ticks collapse to whole positions.
                var xval = (int)double.Parse(value!.ToString()!, NumberStyles.Any, CultureInfo.CurrentCulture);
                var xrange = axis.Range.Maximum - axis.Range.Minimum;
                var axisTag = (double)axis.Tag;

                // The tick at the floored maximum gets exactly Tag/2, and the tick at the
                // ceilinged minimum gets 0. Every other tick scales by the axis span: with a range
                // of 0 to 1000 and a Tag of 2000, tick 250 gets floor(250 / 1000 × 1000) = 250.
                if (xval == Math.Floor(range.Maximum))
                {
                    return (axisTag / 2).ToString(CultureInfo.CurrentCulture);
                }
                else if (xval == Math.Ceiling(range.Minimum))
                {
                    return "0";
                }
                else
                {
                    return Math.Floor(xval / xrange * (axisTag / 2)).ToString(CultureInfo.CurrentCulture);
                }
            }
            return string.Empty;
        }
        #endregion

        #region Private Methods

        private static bool TryGetAxis(ValuePresenterArgs valuePresenterArgs, out AxisDouble? axis)
        {
            axis = valuePresenterArgs.Context as AxisDouble;
            return axis is not null;
        }

        #endregion
    }
}
