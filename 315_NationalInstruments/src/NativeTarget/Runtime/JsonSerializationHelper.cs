using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Restricted.NativeTarget.Runtime;
using NationalInstruments.DataTypes;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// Utilities to help serializing into a JSON for debugging on Runtime
    /// </summary>
    public static class JsonSerializationHelper
    {
        /// <summary>
        /// Common JSON separators and tokens
        /// </summary>
        public const string Comma = ",";

        /// <summary>
        /// Common JSON separators and tokens
        /// </summary>
        public const string Colon = ":";

        /// <summary>
        /// Common JSON separators and tokens
        /// </summary>
        public const string NewLine = "\n";

        /// <summary>
        /// Common JSON separators and tokens
        /// </summary>
        public const string ArrayStart = "[";

        /// <summary>
        /// Common JSON separators and tokens
        /// </summary>
        public const string ArrayEnd = "]";

        /// <summary>
        /// Adds quote characters around given input.
        /// </summary>
        public static string Quote(string input)
        {
            // No escaping is done here; the input must already be valid inside a JSON string.
            return "\"" + input + "\"";
        }

        /// <summary>
        /// Performs the aspects of both escaping and quoting a string to be ready for insertion into a JSON document.
        /// </summary>
        public static string MakeStringLiteral(string input)
        {
            return EscapeStringLiteral(input, true);
        }
         
        /// <summary>
        /// this API takes in a name of the class and the type of refnum and given out the JSON tag for it
        /// </summary>
        public static string SerializeTag(RefnumNativeExecutionInformation refnumInfo)
        {
            using (var builder = new PooledStringBuilder("T"))
            {
                builder.Append((int)refnumInfo.TagType);
                // A null class name yields only the tag number, such as T5.
                if (refnumInfo.ClassName != null)
                {
                    // The quotes are written pre-escaped as backslash-quote because this tag is
                    // itself embedded inside a JSON string literal; T5 with class Foo becomes
                    // T5:\"Foo\".
                    builder.Append(":\\\"");
                    builder.Append(refnumInfo.ClassName);
                    builder.Append("\\\"");
                }
                return builder.ToString();
            }
        }

        /// <summary>
        /// Escapes the string literal twice to be sure that the serializer wouldn't mess up this as well as the exe driver. 
        /// </summary>
        public static string EscapeStringLiteralTwiceForJsonSerialization(string fieldName)
        {
            // The inner pass escapes and adds quotes, and the outer pass escapes that result again
            // without adding new quotes, so the value survives two rounds of unescaping.
            return EscapeStringLiteral(EscapeStringLiteral(fieldName, true), false);
        }

        /// <summary>
        /// Escapes the string for serialization with back slashes
        /// </summary>
        public static string  EscapeStringLiteral(string text, bool addSurroundingQuotes)
        {
            return CommonModel.DataRange.EscapeStringRange(text, addSurroundingQuotes);
        }

        /// <summary>
        /// This method unescapes a JSON quoted string that was escaped with back slashes
        /// </summary>
        public static string UnescapeStringLiteral(string text)
        {
            return StringUtilities.UnescapeJsonQuotedStringWithBackslashes(text);
        }
    }
}
