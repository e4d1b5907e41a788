using System.Globalization;
using System.Windows;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Represents a control that allows a user to select one value from a range of integers in a compact way.
    /// </summary>
    /// <remarks>
    /// Ring-type controls wrap around from the end of the range back to the beginning when the user scrolls.
    /// If the user scrolls a RingSelector beyond the minimum or maximum values of the range, it will
    /// set its Value to the value at the opposite end of the range.
    /// </remarks>
    /// <typeparam name="TValue">The data type of the range.</typeparam>
    public class RingSelector<TValue> : LVSelector
    {
        /// <summary>
        /// Declare Range Dependency Properties
        /// </summary>
        public static readonly DependencyProperty RangeProperty = DependencyProperty.Register(
            nameof(Range),
            typeof(Range<TValue>),
            typeof(RingSelector<TValue>),
            new PropertyMetadata(Default<TValue>.Range, RangeChangedShim),
            DependencyPropertyCallbacks.IsNotEmptyOrInfiniteRange<TValue>);
        
        
        /// <summary>
        /// Fallback formatter used when no ValueFormatter string is set.
        /// </summary>
        private readonly LVValueFormatter _generalFormatter = new LVValueFormatter
            { Format = ValueFormatterConverter.LVFormatterPrefix + ValueFormatterConverter.DefaultLVFormatterSuffix };

        /// <summary>
        /// Create a RingSelector
        /// </summary>
        public RingSelector()
        { }

        /// <summary>
        /// Determines if the Value is within the range, otherwise will force it to be within
        /// </summary>
        /// <param name="value">The value to coerce.</param>
        /// <returns>The value clipped to the range.</returns>
        protected override object CoerceValue(object value)
        {
            // Throws if value is not a TValue; the base is expected to pass only values of the
            // range's type.
            var unclippedValue = (TValue)value;
            // Values outside the range are clipped to the nearest end here rather than wrapped.
            return Range.Clip(unclippedValue);
        }

        /// <summary>
        /// Parses the input value into the result
        /// </summary>
        /// <param name="input">The text entered by the user.</param>
        /// <param name="result">The parsed value.</param>
        /// <returns>Whether the input could be parsed.</returns>
        protected override bool TryParseUserInput(string input, out object result)
        {
            TValue tryParseResult;
            // Parsing uses the default formatter for TValue, not the ValueFormatter used for
            // display.
            var wasParsed = Default<TValue>.Formatter.TryParse(input, null, System.Globalization.CultureInfo.CurrentCulture, out tryParseResult);
            // On failure the out value is still assigned (the default of TValue), so callers must
            // check the return value.
            result = tryParseResult;
            return wasParsed;
        }

        /// <summary>
        /// Format the value when the value isn't defined
        /// </summary>
        /// <param name="undefinedValue">The undefined value.</param>
        /// <returns>The formatted value.</returns>
        protected override object FormatUndefinedValue(object undefinedValue)
        {
            // Undefined values are shown inside angle brackets so they read differently from valid
            // ones.
            if (undefinedValue != null)
            {
                return "<" + GetFormatter().Format(undefinedValue, new ValuePresenterArgs(this, CultureInfo.CurrentCulture)) + ">";
            }
            else
            {
                return "<null>";
            }            
        }

        private ValueFormatter GetFormatter()
        {
            // A non-empty ValueFormatter string is converted again on every call; an empty or null
            // one uses the general formatter.
            if (!string.IsNullOrEmpty(ValueFormatter))
            {
                return (ValueFormatter)new ValueFormatterConverter().ConvertFrom(ValueFormatter);
            }
            else
            {
                return _generalFormatter;
            }
        }

        /// <summary>
        /// Gets or sets the range of the RingSelector.
        /// </summary>            
        public Range<TValue> Range
        {
            get => (Range<TValue>)GetValue(RangeProperty);
            set => SetValue(RangeProperty, value);
        }
        /// <summary>
        /// Static callback required by DependencyProperty metadata; forwards to the virtual
        /// instance method with typed old and new ranges.
        /// </summary>
        private static void RangeChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((RingSelector<TValue>)d).OnRangeChanged((Range<TValue>)e.OldValue, (Range<TValue>)e.NewValue);
        }
        /// <summary>
        /// Called when the range is changed.
        /// </summary>
        /// <param name="oldValue">The old value.</param>
        /// <param name="newValue">The new value.</param>
        protected virtual void OnRangeChanged(Range<TValue> oldValue, Range<TValue> newValue)
        {
            // A new range can make the current Value fall outside it, so Value is re-checked as
            // possibly undefined.
            OnRangeChanged();
        }

        private void OnRangeChanged()
        {
            ProcessUndefinedValue(Value);
        }
    }
}
