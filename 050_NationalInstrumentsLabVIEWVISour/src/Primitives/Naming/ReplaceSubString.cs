using System;
using System.Linq;

using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.VI.SourceModel.Primitives.Naming
{
    /// <summary>
    /// This class holds the fixed terminal names for ReplaceSubString. Several names carry their
    /// default in parentheses, for example "offset (0)" and "substring (\"\")". Because of this,
    /// any code that matches terminals by name must use the full text, including the parentheses.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "SubString", Justification = "TODO")]
    public sealed class ReplaceSubString
    {
        /// <summary>
        /// The substring to be replaced by replacement substring.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "SubString", Justification = "TODO")]
        public const string ReplacedSubString = "replaced substring";
        /// <summary>
        /// Result after replacing the substring in the given string.
        /// </summary>
        public const string ResultString = "result string";
        /// <summary>
        /// The length of the substring to be replaced.
        /// </summary>
        public const string Length = "length (len. of substring)";
        /// <summary>
        /// The offset from start of the string where the substring begins.
        /// </summary>
        public const string Offset = "offset (0)";
        /// <summary>
        /// The substring to be inserted in the string.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "SubString", Justification = "TODO")]
        public const string SubString = "substring (\"\")";
        /// <summary>
        /// The string in which a substring is to be replaced.
        /// </summary>
        public const string String = "string";

        /// <summary>
        /// The private constructor means the class cannot be instantiated; it only holds constants.
        /// </summary>
        private ReplaceSubString()
        {
        }
    }
}
