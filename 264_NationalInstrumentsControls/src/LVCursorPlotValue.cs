using System;
using System.Collections;
using System.Globalization;
using System.Linq;

using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// An PlotValue derived class that returns a formatted value as per the scale attached to the plot value and exposes
    /// a public method to format a value on a scale.
    /// </summary>
    public class LVCursorPlotValue : PlotValue
    {
        /// <summary>
        /// Creates a new instance of <see cref="LVCursorPlotValue"/>.
        /// </summary>
        /// <param name="value">Value.</param>
        /// <param name="valueIndex">ValueIndex.</param>
        /// <param name="confidence">Confidence.</param>
        /// <param name="plotObserver">IPlotObserver.</param>
        public LVCursorPlotValue(IPlotObserver plotObserver, IList value, int valueIndex, double confidence)
            : base(plotObserver, value, valueIndex, confidence) { }

        /// <summary>
        /// Converts a <see cref="PlotValue"/>, returning a new instance of <see cref="LVCursorPlotValue"/>.
        /// </summary>
        /// <param name="plotValue">The <see cref="PlotValue"/> to convert.</param>
        /// <returns>An LVCursorPlotValue instance that contains the same data as the input, or <see langword="null"/> if the input was <see langword="null"/>.</returns>
        public static LVCursorPlotValue Create(PlotValue plotValue)
        {
            // A null input gives a null result, so callers can convert the output of a lookup
            // without checking it first.
            if (plotValue == null)
            {
                return null;
            }

            // Only the observer, value, index and confidence are carried over into the new
            // instance.
            return new LVCursorPlotValue(plotValue.PlotObserver, plotValue.Value, plotValue.ValueIndex, plotValue.Confidence);
        }

        /// <summary>
        /// The formatted value of the x value.
        /// </summary>
        public string FormattedXValue
        {
            get
            {
                // Dimension 0 is the x value; with no scale or value at that index the result is
                // an empty string, not null.
                return GetFormattedValue(0);
            }
        }

        /// <summary>
        /// The formatted value of the y value.
        /// </summary>
        public string FormattedYValue
        {
            get
            {
                return GetFormattedValue(1);
            }
        }

        /// <summary>
        /// Returns the formatted value at a specified dimension in the PlotValue collection.
        /// </summary>
        /// <param name="dimension">Dimension index.</param>
        /// <returns>The formatted value at the specified index.</returns>
        public string GetFormattedValue(int dimension)
        {
            string formattedValue = null;

            // Dimension is a position in both the scale list and the value list; if either is too
            // short, nothing is formatted and an empty string is returned. A negative dimension is
            // not guarded here.
            if (dimension < base.PlotObserver.Scales.Count &&
                dimension < base.Value.Count)
            {
                // The context holds every scale of the observer, not only the one being formatted,
                // and uses the current UI culture.
                var context = new ValuePresenterArgs(new GroupContext(null, base.PlotObserver.Scales.ToArray()), CultureInfo.CurrentCulture);
                RangeScale rangeScale;
                formattedValue = FormatValue(base.PlotObserver.Scales[dimension], context, base.Value[dimension], out rangeScale);
            }

            // Callers always get a string: null from FormatValue becomes an empty string.
            return formattedValue ?? string.Empty;
        }

        /// <summary>
        /// Formats the given value using a IScale's presenters and returns the
        /// string representation of the value.
        /// </summary>
        /// <param name="scale">The scale to reference for formatting.</param>
        /// <param name="args">ValuePresenterArgs.</param>
        /// <param name="value">The value to get the formatted string for.</param>
        /// <param name="rangeScale">The Scale this value was formatted as.</param>
        /// <returns>The formatted string representation of the value.</returns>
        public static string FormatValue(IScale scale, ValuePresenterArgs args, object value, out RangeScale rangeScale)
        {
            // The scale is unwrapped before the type tests, so a wrapped RangeScale or DigitalAxis
            // is still found.
            IScale unwrappedScale = scale != null ? scale.UnwrapObserver() : null;
            // rangeScale is set before the null checks, so callers get it even when the method
            // returns null.
            rangeScale = unwrappedScale as RangeScale;
            if (value == null || args == null)
            {
                return null;
            }

            // A range scale takes priority; the digital axis path runs only when the scale is not
            // a RangeScale.
            var valuePresenter = GetRangeScaleDivisionsLabelPresenter(rangeScale, value) ??
                                 GetDigitalAxisDivisionsLabelPresenter(unwrappedScale as DigitalAxis, value as DigitalSample?);

            return valuePresenter == null ? null : valuePresenter.WeakFormat(value, args);
        }

        private static ValueFormatter GetRangeScaleDivisionsLabelPresenter(RangeScale rangeScale, object value)
        {
            if (rangeScale == null)
            {
                return null;
            }

            // Major divisions of any other type give null here and fall back to the default
            // presenter.
            var labeledDivisions = rangeScale.MajorDivisions as ScaleLabeledDivisions;
            // If there is no label presenter that is a ValueFormatter, a default presenter is
            // picked from the value's runtime type.
            return labeledDivisions?.LabelPresenter as ValueFormatter
                   ?? ValuePresenterHelper.GetDefaultPresenter(value.GetType(), null);
        }

        private static ValueFormatter GetDigitalAxisDivisionsLabelPresenter(DigitalAxis digitalAxis, DigitalSample? sample)
        {
            if (digitalAxis == null)
            {
                return null;
            }

            // The sample's ParentIndex chooses the plot, clamped to 0; a non-sample value or a
            // negative index uses plot 0.
            var digitalLine = digitalAxis
                .GraphParent
                .AllPlots[Math.Max(0, sample?.ParentIndex ?? 0)]
                .UnwrapTo<DigitalPlot>();
            // If the renderer is not a DigitalPlotRenderer or its presenter is not a
            // ValueFormatter, the shared hex formatter is used.
            return (digitalLine.GroupRenderer as DigitalPlotRenderer)?
                              .ValuePresenter as ValueFormatter
                   ?? _defaultDigitalValuePresenter;
        }

        /// <summary>
        /// One radix-16 formatter is frozen and shared by all instances as the digital fallback.
        /// </summary>
        private static readonly ValueFormatter _defaultDigitalValuePresenter =
            new RadixValueFormatter(RadixBase.Hexadecimal).SafeFreeze<RadixValueFormatter>();
    }
}
