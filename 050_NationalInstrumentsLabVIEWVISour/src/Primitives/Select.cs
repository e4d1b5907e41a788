using System.Linq;

namespace NationalInstruments.LabVIEW.VI.SourceModel.Primitives
{
    /// <summary>
    /// Contains strings used when serializing Select by the Parser and Unparser.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Select", Justification = "TODO")]
    public sealed class Select
    {
        /// <summary>
        /// Indicates that this string represents the Select input.
        /// </summary>
        public const string SelectInput = "s";

        /// <summary>
        /// Indicates that this string represents the t input.
        /// </summary>
        public const string TrueValue = "t";

        /// <summary>
        /// Indicates that this string represents the f input.
        /// </summary>
        public const string FalseValue = "f";

        /// <summary>
        /// Indicates that this string represents the Result output.
        /// </summary>
        public const string Result = "s? t:f";

        /// <summary>
        /// Prevents a default instance of the <see cref="Select"/> class from being created.
        /// </summary>
        private Select()
        {
        }
    }
}
