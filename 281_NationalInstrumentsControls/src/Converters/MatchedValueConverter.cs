using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using System.Windows.Markup;

namespace NationalInstruments.Controls.Converters
{
    /// <summary>
    /// Provides a value converter that matches inputs to create a result. The
    /// match criteria and values are data-driven.
    /// </summary>
    [ContentProperty("Matches")]
    public sealed class MatchedValueConverter : IValueConverter
    {
        /// <summary>
        /// No-match case is held as a match pair so that its result goes through the same type
        /// conversion and caching as an explicit match.
        /// </summary>
        private readonly MatchPair _default = new MatchPair();
        private IValueMatcher _valueMatcher = EqualityMatcher.Default;

        /// <summary>
        /// Gets the collection of <see cref="MatchPair"/> objects used to match and create
        /// values.
        /// </summary>
        public Collection<MatchPair> Matches { get; } = new Collection<MatchPair>();

        /// <summary>
        /// Instantiates a new instance of <see cref="MatchedValueConverter"/>.
        /// </summary>
        public MatchedValueConverter()
        {
        }

        /// <summary>
        /// Gets or sets the default value returned when no match is found.
        /// </summary>
        public object DefaultValue
        {
            get { return _default.Value; }
            set { _default.Value = value; }
        }

        /// <summary>
        /// Gets or sets the default result returned when no match is found.
        /// </summary>
        public object DefaultResult
        {
            get { return _default.Result; }
            set { _default.Result = value; }
        }

        /// <summary>
        /// Gets or sets the method to match objects.
        /// </summary>
        public IValueMatcher ValueMatcher
        {
            get { return _valueMatcher; }
            // Setting null restores equality matching, so ValueMatcher is never null.
            set { _valueMatcher = value ?? EqualityMatcher.Default; }
        }

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">Unused.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var matchValue = value;
            // The first pair in collection order whose value, converted to the input's type,
            // matches wins. Duplicate values after the first are never reached.
            return ((from match in Matches
                     let target = match.GetConvertedValue(matchValue)
                     where ValueMatcher.IsMatch(matchValue, target)
                     select match).FirstOrDefault() ?? _default).GetConvertedResult(targetType);
        }

        /// <summary>
        /// Converts a result back to its matching value.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">Unused.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var matchResult = value;
            // This mirrors Convert with value and result swapped. If several pairs share a result,
            // the earliest pair decides the value returned.
            return ((from match in Matches
                     let result = match.GetConvertedResult(matchResult)
                     where ValueMatcher.IsMatch(matchResult, result)
                     select match).FirstOrDefault() ?? _default).GetConvertedValue(targetType);
        }
    }
}
