namespace NationalInstruments.Design
{
    /// <summary>
    /// The explanation of an error, as a target's error formatter gives it: the error's source text formatted for display,
    /// its details, and the spans of the formatted source to show in bold (start and end offsets, pairwise).
    /// </summary>
    public sealed class ErrorInformation
    {
        /// <summary>
        /// Creates the explanation.
        /// </summary>
        public ErrorInformation(string formattedSource, string details, int[] boldStart, int[] boldEnd)
        {
            FormattedSource = formattedSource;
            Details = details;
            BoldStart = boldStart;
            BoldEnd = boldEnd;
        }

        /// <summary>The error's source, formatted for display.</summary>
        public string FormattedSource { get; }

        /// <summary>The error's details (description and recommendation).</summary>
        public string Details { get; }

        /// <summary>Start offsets of the bold spans in <see cref="FormattedSource"/>.</summary>
        public int[] BoldStart { get; }

        /// <summary>End offsets of the bold spans in <see cref="FormattedSource"/>.</summary>
        public int[] BoldEnd { get; }
    }
}
