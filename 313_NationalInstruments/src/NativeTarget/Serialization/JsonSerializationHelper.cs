/*
 * Provides the string helpers used when building JSON type text: fixed punctuation tokens,
 * quoting, escaping and unescaping of string literals, and the text form of a refnum tag. Escaping
 * and unescaping are handed to library routines, and SerializeTag builds its text in a pooled
 * string builder.
 */
using NationalInstruments.Core;
using NationalInstruments.NativeTarget.Runtime;

namespace NationalInstruments.NativeTarget.Serialization
{
    internal static class JsonSerializationHelper
    {
        public const string Comma = ",";
        public const string Colon = ":";
        public const string NewLine = "\n";
        public const string ArrayStart = "[";
        public const string ArrayEnd = "]";

        /// <summary>
        /// Adds the quotes only; quote or backslash characters inside input are left as they are.
        /// </summary>
        public static string Quote(string input)
        {
            return "\"" + input + "\"";
        }

        public static string MakeStringLiteral(string input)
        {
            return EscapeStringLiteral(input, true);
        }

        /// <summary>
        /// Produces "T" followed by the numeric tag type, so a TagType with value 3 gives T3. When
        /// ClassName is set, it appends a colon and the class name between backslash-escaped
        /// quotes, giving T3:\"Name\".
        /// </summary>
        public static string SerializeTag(RefnumNativeExecutionInformation refnumInfo)
        {
            // The string is built before the using block disposes the builder, so the returned
            // value does not depend on the pooled instance.
            using (var sb = PooledStringBuilder.GetInstance("T"))
            {
                sb.Append((int)refnumInfo.TagType);

                if (refnumInfo.ClassName != null)
                {
                    sb.Append(":\\\"");
                    sb.Append(refnumInfo.ClassName);
                    sb.Append("\\\"");
                }

                return sb.ToString();
            }
        }

        /// <summary>
        /// The inner call escapes the text and adds quotes. The outer call escapes that result
        /// again without adding quotes, so the quotes from the first pass end up escaped as well.
        /// </summary>
        public static string EscapeStringLiteralTwiceForJsonSerialization(string fieldName)
        {
            // JSON serialization is done twice, so a string literal will need escaping twice.
            return EscapeStringLiteral(EscapeStringLiteral(fieldName, true), false);
        }

        public static string EscapeStringLiteral(string text, bool addSurroundingQuotes)
        {
            return CommonModel.DataRange.EscapeStringRange(text, addSurroundingQuotes);
        }

        public static string UnescapeStringLiteral(string text)
        {
            return StringUtilities.UnescapeJsonQuotedStringWithBackslashes(text);
        }
    }
}
