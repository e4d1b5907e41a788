/*
 * Describes one segment of an expanded date/time format string, which is either a time field or a
 * decoration (literal text between fields). Each token holds its rendered text, the format
 * characters it came from and how many characters it occupies on screen. A decoration token can
 * also supply a culture-specific alternate separator.
 */
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
    internal struct TimeFieldToken
    {
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        public static readonly char[] StringFormatOptions = { 'y', 'M', 'd', 'h', 'm', 's', 'f' };

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        public int OutputStringLength { get; }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        public string FieldString { get; }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        public string TimeFieldFormat { get; }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        public bool IsDecorationField { get; }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        public bool IsNumericField => char.IsDigit(FieldString, 0);

        public string GetAlternateDecoration(CultureInfo culture)
        {
            DalneLix.GuardCondition(IsDecorationField, "This method should not be used for non-decoration field");
            var cultureInfo = culture.DateTimeFormat;
            // Only "/" and ":" have alternates, which are the culture's date and time separators;
            // any other decoration yields an empty string.
            var userSettedValue = FieldString.OrdinalEqual("/") ? cultureInfo.DateSeparator :
                                      (FieldString.OrdinalEqual(":")) ? cultureInfo.TimeSeparator : string.Empty;
            return userSettedValue;
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        public TimeFieldToken(string outputFieldString, string timeFieldFormat, bool isDecorationField) 
            : this(outputFieldString.Length, outputFieldString, timeFieldFormat, isDecorationField)
        {
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        public TimeFieldToken(int outputStringLength, string fieldString, string timeFieldFormat, bool isDecorationField)
        {
            FieldString = fieldString;
            OutputStringLength = outputStringLength;
            TimeFieldFormat = timeFieldFormat;
            IsDecorationField = isDecorationField;
        }
    }
}
