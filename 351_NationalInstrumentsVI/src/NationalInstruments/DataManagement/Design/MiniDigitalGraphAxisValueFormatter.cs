using System;
using System.Globalization;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Primitives;
using Math = System.Math;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Formatter that ensures that numbers in the digital graph's axis are formatted as expected.
    /// </summary>
    public class MiniDigitalGraphAxisValueFormatter : GeneralValueFormatter
    {
        private ValueFormatter FormatterSI { get; set; }

        public MiniDigitalGraphAxisValueFormatter()
        {
            var valueFormatterConverter = new ValueFormatterConverter();
            FormatterSI = valueFormatterConverter.ConvertFrom(ValueFormatterConverter.LVSystemInternationalFormatterPrefix) as ValueFormatter;
        }

        protected override string FormatCore<TData>(TData value, ValuePresenterArgs args)
        {
            if (value is double && FormatterSI != null)
            {
                if (args != null)
                {
                    var seconds = (double)(object)value;
                    Range<double> displayRange;
                    int precision;
                    if (args.Context is AxisDouble)
                    {
                        displayRange = ((AxisDouble)args.Context).Range;

                        // Only the two range end labels get a computed precision. Inner ticks fall
                        // through to plain SI formatting.
                        if (displayRange.Minimum == seconds ||
                            displayRange.Maximum == seconds)
                        {
                            precision = ComputePrecision(displayRange, 1);
                            return FormatterSI.Format(Math.Round(seconds, precision), new ValuePresenterArgs(null, args.Culture));
                        }
                    }
                    else if (args.Context is SamplingProbePlotCursor cursor)
                    {
                        if (cursor.GraphParent is DigitalGraph graph)
                        {
                            displayRange = ((AxisDouble)graph.HorizontalAxis).Range;
                            // Cursors get a boost of 2 instead of 1, giving one digit more than
                            // the axis ends.
                            precision = ComputePrecision(displayRange, 2);
                            return FormatterSI.Format(Math.Round(seconds, precision), new ValuePresenterArgs(null, args.Culture));
                        }
                    }
                }
                return FormatterSI.Format((double)(object)value, new ValuePresenterArgs(null, args?.Culture ?? CultureInfo.CurrentCulture));
            }

            // Only double values are supported. Any other type throws.
            throw new ArgumentException(@"Digital graph axis formatter does not support conversion for the given type: " + value.GetType(), nameof(value));
        }

        private int ComputePrecision(Range<double> displayRange, int precisionBoost)
        {
            // The range allocated to a shown axis tick is equal 1/10th of the possible display range.
            // So if the available width is 10s, but the range of values to display is very small 
            // (like 0.01s), we need to show more fractional digits.
            var widthOfTick = (displayRange.Maximum - displayRange.Minimum) / 10;
            // For example, range 0 to 0.01 gives a tick width of 0.001, log10 of -3, and precision
            // 3. Wide ranges give a negative log and clamp to 0.
            var precision = (int)Math.Min(15, Math.Max(0, -Math.Floor(Math.Log10(widthOfTick))));
            
            //We use the precisionBoost to show more fractional digits than what's necessary to 
            //disambiguate the ticks (used in cursors, which have the whole signal plot width available).
            precision += precisionBoost;
            // Capped at 15 because Math.Round rejects more than 15 fractional digits.
            precision = Math.Min(15, precision);
            return precision;
        }
    }
}
