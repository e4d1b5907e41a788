using System.Collections.Generic;
using System.Globalization;
using System.Text;

// Written new (see the project file).
namespace NationalInstruments.LabVIEW.StringUtilities
{
    /// <summary>
    /// Splits a composite format string ("x = {0}, y = {1:F2}", the form the compiled Format Into String hands to
    /// String.Format) into literal text and value specifiers.
    /// </summary>
    internal static class CompositeFormat
    {
        /// <summary>
        /// Parses <paramref name="format"/>; each segment is a literal string or the boxed index of a value.
        /// Returns false for a malformed specifier or a lone brace.
        /// </summary>
        internal static bool TryParse(string format, out List<object> segments)
        {
            segments = new List<object>();
            var literal = new StringBuilder();
            for (int i = 0; i < format.Length; i++)
            {
                char c = format[i];
                if ((c == '{' || c == '}') && i + 1 < format.Length && format[i + 1] == c)
                {
                    // "{{" and "}}" stand for one brace.
                    literal.Append(c);
                    i++;
                }
                else if (c == '{')
                {
                    int close = format.IndexOf('}', i);
                    if (close < 0)
                    {
                        return false;
                    }
                    // The index ends at an alignment (",5") or a format (":F2"), which scanning doesn't need.
                    string specifier = format.Substring(i + 1, close - i - 1).Split(',', ':')[0].Trim();
                    int index;
                    if (!int.TryParse(specifier, NumberStyles.None, CultureInfo.InvariantCulture, out index))
                    {
                        return false;
                    }
                    if (literal.Length > 0)
                    {
                        segments.Add(literal.ToString());
                        literal.Clear();
                    }
                    segments.Add(index);
                    i = close;
                }
                else if (c == '}')
                {
                    return false;
                }
                else
                {
                    literal.Append(c);
                }
            }
            if (literal.Length > 0)
            {
                segments.Add(literal.ToString());
            }
            return true;
        }
    }
}
