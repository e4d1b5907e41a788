using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.Controls.Rendering;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// A custom formatter for the mini digital graph - embedded in many other places.
    /// This formatter purpose is three fold:
    /// 1. Format the axis as SI units
    /// 2. Format the axis ticks to show enough precision to differentiate between values (no 
    /// repeated values like the 0, 0 0 bug).
    /// 3. Format the cursor value to show enough precision to differentiate between values (no 
    /// repeated values like the 0, 0 0 bug).
    /// </summary>
	public class MiniDigitalGraphAxisValueFormatter : GeneralValueFormatter
    {
        private ValueFormatter FormatterSI { get; set; }

        /// <summary>
        /// Ctor.
        /// </summary>
        public MiniDigitalGraphAxisValueFormatter()
        {
            var converter = new ValueFormatterConverter();
            // If the prefix does not convert to a ValueFormatter, FormatterSI is null and every
            // call throws ArgumentException.
            FormatterSI = converter.ConvertFrom(ValueFormatterConverter.LVSystemInternationalFormatterPrefix) as ValueFormatter;
        }

        /// <summary>
        /// This formatter formats the value with the number of significant figures 
        /// required to differentiate between numbers.
        ///  
        ///  Note, that the code was written in such a way to not interfere with the already established 
        ///  behaviour - by only converting when value is double and equals the range of the axis.
        ///  
        ///  This happens for the cursors and the axis ticks of the mini digital graph.
        ///  
        /// </summary>
        /// <typeparam name="TData"> Only DOUBLE is supported by this implementation.</typeparam>
        /// <param name="value"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        protected override string FormatCore<TData>(TData value, ValuePresenterArgs args)
        {
            // Only double values are supported. Other types, or a missing SI formatter, throw.
            if ((object)value is double && FormatterSI != null) 
            {
                if(args != null && args.Context is AxisDouble)
                {
                    var axis = args.Context as AxisDouble;
                    Range<double> displayRange = axis.Range;
                    var localDoubleValue = (double)(object)value;
                    // Only the values at the axis ends are rounded. Other tick labels keep the
                    // default SI formatting.
                    if (displayRange.Minimum == localDoubleValue || displayRange.Maximum == localDoubleValue)
                    {
                        // Workout how many significant figures are required to represent the value
                        int precision = ComputePrecision(displayRange, 1);
                    
                        // The min or max is the same as the value to format,
                        // so it is manually rounded with the computed precision.
                        double localValue = Math.Round(localDoubleValue, precision);
                        return FormatterSI.Format(localValue, new ValuePresenterArgs(null, args.Culture));
                    }
                }
                else if(args != null && args.Context is SamplingProbePlotCursor)
                {
                    // Cursor values are rounded using the horizontal range with one extra digit
                    // over the axis ends, so nearby cursor positions stay distinct.
                    var doubleValue = (double)(object)value;
                    var plotCursor = args.Context as SamplingProbePlotCursor;
                    DigitalGraph digiGraph = plotCursor.ActualAxis.GraphParent as DigitalGraph;
                    if (digiGraph != null)
                    {
                        Range<double> displayRange = digiGraph.HorizontalAxis.Range;

                        // Add a precision boost for the cursor
                        int precision = ComputePrecision(displayRange, 2);

                        double localValue = Math.Round(doubleValue, precision);
                        return FormatterSI.Format(localValue, new ValuePresenterArgs(null, args.Culture));
                    }
                }

                // By default, use the default behaviour - change nothing.
                return FormatterSI.Format((double)(object)value, new ValuePresenterArgs(null, args != null ? args.Culture : null));
            }
            else
            {
                throw new ArgumentException("Digital graph axis formatter does not support converstion for the given type: " + value.GetType());
            }
        }

        /// <summary>
        /// Computes the precision to present for a given value
        /// </summary>
        /// <param name="displayRange"></param>
        /// <param name="precisionBoost"></param>
        /// <returns></returns>
        private int ComputePrecision(Range<double> displayRange, int precisionBoost)
        {
            // Precision follows one tenth of the range. For a range of 0 to 0.5, the step is 0.05
            // and log10 is -1.3, which floors to -2, giving 2 digits plus the boost. For a range
            // of 0 to 1000, the step is 100 and the digits are 0 plus the boost.
            double steps = (displayRange.Maximum - displayRange.Minimum) / 10.0;
            int precision = (int)Math.Min(15, Math.Max(0, -Math.Floor(Math.Log10(steps))));
            precision += precisionBoost;
            // The cap of 15 keeps the value within what Math.Round accepts. A zero-width range
            // makes log10 negative infinity and would otherwise overflow the cast.
            precision = Math.Min(15, precision);
            return precision;
        }
    }

	/// <summary>
	/// Value Formatter for MultiPlotCursor
	/// e.g. when putting the cursor over signal waveform graph, it shows 2 numbers, DigitalState & time
	/// </summary>
	public class MultiPlotCursorValueFormatter : NationalInstruments.Controls.GeneralValueFormatter
	{
		/// <summary>
		/// Format method.
		/// </summary>
		/// <typeparam name="TData"> Generic type of the value.</typeparam>
		/// <param name="value"> Any type of the datavalue to convert to a String.</param>
		/// <param name="args"> Parameters to be used to format the data. The ValuePresenterArgs.Context is the object that
		/// owns the ValuePresenterArgs.</param>
		/// <returns> The string that represents the formatted value of the passed TData .</returns>
		protected override string FormatCore<TData>(TData value, ValuePresenterArgs args)
		{
			IList<object> outputList = value as IList<object>;
			
			// do not shows any number when no way to format
			if (outputList == null)
			{
				return string.Empty;
			}

			// The expected list is [x, y, formatter], as built by the sampling probe cursor. Index
			// 1 holds the sample or state being shown.
			object timeObj = outputList.Count > 1 ? outputList.ElementAt(1) : null;
			IValueFormatter localFormatter = outputList.Count > 2 ? outputList.ElementAt(2) as IValueFormatter : null;

			if (localFormatter != null)
			{
				// digital waveform - time: DigitalState
				if (timeObj is DigitalSample)
				{ 
					// Only digital samples and states are formatted. Anything else, or a missing
					// formatter, gives an empty string.
					return localFormatter.Format((DigitalSample)timeObj, args);
				}
				// group Waveform - time: DigitalState
				else if(timeObj is DigitalState)
				{
					return localFormatter.Format((DigitalState)timeObj, args);
				}
			}

			return string.Empty;
		}
	}
}
