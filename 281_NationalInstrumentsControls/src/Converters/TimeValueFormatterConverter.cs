namespace NationalInstruments.Controls.Converters
{
    /// <summary>
    /// Converts a <see cref="Primitives.TimeValueFormatter"/> to and from its string form: the prefix, then the format.
    /// </summary>
    public class TimeValueFormatterConverter : ValueFormatterConverter
    {
        /// <summary>The prefix of the string form of a <see cref="Primitives.TimeValueFormatter"/>.</summary>
        public const string TimeValueFormatterPrefix = "Time:";
    }
}
