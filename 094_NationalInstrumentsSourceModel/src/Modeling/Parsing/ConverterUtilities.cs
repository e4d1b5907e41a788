using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.SourceModel.Modeling.Parsing
{
    /// <summary>
    /// Utility functions for converting between X3 Serialized data and object
    /// </summary>
    public static class ConverterUtilities
    {
        /// <summary>
        /// Converts encodedText to data with the expected data type.
        /// </summary>
        /// <param name="encodedText">The encoded text.</param>
        /// <param name="expectedDataType">The expected data type.</param>
        /// <param name="tokenizerMode">The mode for the tokenizer to use.</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "tokenizer", Justification = "TODO")]
        public static object ToData(this string encodedText, IDataType expectedDataType, InlineConverterModes tokenizerMode)
        {
            // A new converter is created and disposed for each call, so no converter state is
            // shared between conversions.
            using (var converter = new MixedInlineConverter())
            {
                return converter.ConvertData(encodedText, expectedDataType, tokenizerMode);
            }
        }

        /// <summary>
        /// Converts encodedText to data with no expected data type and default tokenizer mode.
        /// </summary>
        /// <param name="encodedText">The encoded text.</param>
        public static object ToData(string encodedText)
        {
            // A null expected data type leaves the converter to infer the type from the text.
            return ToData(encodedText, null, InlineConverterModes.Normal);
        }

        /// <summary>
        /// Converts encodedText to data with the expected data type and default tokenizer mode.
        /// </summary>
        /// <param name="encodedText">The encoded text.</param>
        /// <param name="expectedDataType">The expected data type.</param>
        public static object ToData(string encodedText, IDataType expectedDataType)
        {
            return ToData(encodedText, expectedDataType, InlineConverterModes.Normal);
        }
    }
}
