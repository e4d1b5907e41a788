using System.Linq;

namespace NationalInstruments.LabVIEW.VI.SourceModel.Primitives.Naming
{
    /// <summary>
    /// Contains strings used when SearchAndReplace is serialized.
    /// </summary>
    public sealed class SearchAndReplaceString
    {
        /// <summary>
        /// Indicates that this string represents the input string.
        /// </summary>
        public const string InputString = "input string";

        /// <summary>
        /// Indicates that this string represents the search string.
        /// </summary>
        public const string SearchString = "search string";

        /// <summary>
        /// Indicates that this string represents the replace string.
        /// </summary>
        public const string ReplaceString = "replace string (\"\")";

        /// <summary>
        /// Indicates that this string represents the result string.
        /// </summary>
        public const string ResultString = "result string";

        /// <summary>
        /// Indicates that this string represents whether to replace all.
        /// </summary>
        public const string ReplaceAll = "replace all? (F)";

        /// <summary>
        /// Offset.
        /// </summary>
        public const string Offset = "offset (0)";

        /// <summary>
        /// Offset past replacement.
        /// </summary>
        public const string OffsetPastReplacement = "offset past replacement";

        /// <summary>
        /// Number of replacements.
        /// </summary>
        public const string NumberOfReplacements = "number of replacements";

        /// <summary>
        /// Ignore case.
        /// </summary>
        public const string IgnoreCase = "ignore case? (F)";

        /// <summary>
        /// Multi line.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Multi", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId="MultiLine", Justification="TODO")]
        public const string MultiLine = "multiline? (F)";

        /// <summary>
        /// Error in.
        /// </summary>
        public const string ErrorIn = "error in (no error)";

        /// <summary>
        /// Error Out.
        /// </summary>
        public const string ErrorOut = "error out";

        /// <summary>
        /// Prevents a default instance of the <see cref="SearchAndReplaceString"/> class from being created.
        /// </summary>
        private SearchAndReplaceString()
        {
        }
    }
}
