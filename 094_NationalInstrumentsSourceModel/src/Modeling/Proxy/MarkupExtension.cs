/*
 * Holds a XAML-style markup extension (a name, named property values that are strings or nested
 * extensions, and a prefix-to-namespace map) and converts it to and from its brace text form.
 * Parsing is recursive descent: one cursor index is passed by ref through ParseToken,
 * ParseIdentifier and ParseAttribute, each consuming its text plus trailing whitespace, and a
 * nested '{' recurses into the same parser. ToString writes the reverse form using EscapeString,
 * which UnescapeString undoes while parsing. Equality is by value.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;

namespace NationalInstruments.SourceModel.Modeling.Proxy
{
    public class MarkupExtension
    {
        Dictionary<string, object> _properties;

        public string Name { get; set; }

        public Dictionary<string, object> Properties { get { return _properties; } }

        /// <summary>
        /// Compared in Equals, but neither filled by the parser nor written by ToString.
        /// </summary>
        public Dictionary<string /*prefix*/, string /*namespace*/> NamespacePrefixes { get; private set; }

        public MarkupExtension()
        {
            _properties = new Dictionary<string, object>();
            NamespacePrefixes = new Dictionary<string, string>();
        }

        /// <summary>
        /// Equal only when runtime type, Name and both dictionaries match key by key; each value
        /// must also have the same runtime type, so a string "1" never equals the int 1. Nested
        /// extension values compare through this same method.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
                return false;

            MarkupExtension me = (MarkupExtension)obj;
            if (!me.Name.Equals(Name))
                return false;

            // Compare the properties.
            if (me.Properties.Count != this.Properties.Count)
                return false;
            foreach (var pair in this.Properties)
            {
                object value;
                if (me.Properties.TryGetValue(pair.Key, out value))
                {
                    if (pair.Value.GetType() != value.GetType())
                        return false;
                    if (!pair.Value.Equals(value))
                        return false;
                }
                else
                    return false;
            }

            // Compare the namespaces.
            if (me.NamespacePrefixes.Count != this.NamespacePrefixes.Count)
                return false;
            foreach (var pair in this.NamespacePrefixes)
            {
                string value;
                if (me.NamespacePrefixes.TryGetValue(pair.Key, out value))
                {
                    if (pair.Value.GetType() != value.GetType())
                        return false;
                    if (!pair.Value.Equals(value))
                        return false;
                }
                else
                    return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Order-independent, matching Equals which ignores entry order.
                int hash = Name == null ? 0 : Name.GetHashCode();
                // NamespacePrefixes are left out of the hash; equal objects still hash alike
                // because Equals requires the same Name and Properties.
                foreach (var pair in Properties)
                    hash += pair.Key.GetHashCode() * 31 + (pair.Value == null ? 0 : pair.Value.GetHashCode());
                return hash;
            }
        }

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "rhs", Justification = "TODO")]
        public static bool operator ==(MarkupExtension lhs, MarkupExtension rhs)
        {
            // Two nulls are equal, a null left side against a non-null right is not, and otherwise
            // lhs.Equals decides.
            if (!object.ReferenceEquals(lhs, null))
                return lhs.Equals(rhs);
            else
                return object.ReferenceEquals(rhs, null);
        }

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "rhs", Justification = "TODO")]
        public static bool operator !=(MarkupExtension lhs, MarkupExtension rhs)
        {
            if (!object.ReferenceEquals(lhs, null))
                return !lhs.Equals(rhs);
            else
                return !object.ReferenceEquals(rhs, null);
        }

        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        public override string ToString()
        {
            // Example: Name "Binding" with property Path="Name" gives {Binding Path=Name}; further
            // properties are joined with ", ", and a nested extension value is written by its own
            // ToString.
            StringBuilder markedProperty = new StringBuilder();
            markedProperty.Append("{");
            markedProperty.Append(EscapeString(Name));
            bool isFirstElement = true;
            foreach(var key in Properties.Keys)
            {
                markedProperty.Append(isFirstElement ? " " : ", ");
                markedProperty.Append(EscapeString(key));
                var value = Properties[key];
                // Only non-empty strings and nested extensions get "=value"; an empty string or
                // any other value writes the bare key, which the parser reads back as an empty
                // string.
                if(value is string && !string.IsNullOrEmpty(value.ToString()))
                    markedProperty.Append("=" + EscapeString(value as string));
                else if(value is MarkupExtension)
                    markedProperty.Append("=" + value.ToString());
                isFirstElement = false;
            }
            markedProperty.Append("}");
            return markedProperty.ToString();
        }

        /// <summary>
        /// Converts a string like "{Binding Path=Name}" into a MarkupExtension object.
        /// The string must start with a { character and have a Name.
        /// Properties are separated with commas and contain names with no spaces.
        /// Values can contain spaces.
        /// Unlike actual XAML, names and values have whitespace trimmed.
        /// </summary>
        public static MarkupExtension ParseMarkupExtension(string expression)
        {
            int index = 0;
            return ParseMarkupExtension(expression, ref index);
        }

        /// <summary>
        /// Because the cursor is shared by ref, a nested extension leaves index just past its
        /// closing '}' and trailing whitespace, where this loop resumes.
        /// </summary>
        static MarkupExtension ParseMarkupExtension(string str, ref int index)
        {
            MarkupExtension parsedExtension = new MarkupExtension();

            ParseToken('{', str, ref index);

            parsedExtension.Name = ParseIdentifier(str, ref index);

            // Iterate over all properties.
            while (true)
            {
                if (str[index] == '}')
                {
                    ParseToken('}', str, ref index);
                    return parsedExtension;
                }

                // A comma is optional, so properties separated only by whitespace are also
                // accepted.
                if (str[index] == ',')
                {
                    ParseToken(',', str, ref index);
                }

                // Any failure inside an attribute, including a duplicate name rejected by
                // Dictionary.Add, is rethrown as InvalidOperationException with the original as
                // inner exception.
                try
                {
                    string propertyName;
                    object propertyValue;
                    ParseAttribute(out propertyName, out propertyValue, str, ref index);
                    parsedExtension._properties.Add(propertyName, propertyValue);
                }
                catch (Exception e)
                {
                    throw new InvalidOperationException("Expected identifier or '}'.", e);
                }
            }
        }

        static void ParseToken(char token, string str, ref int index)
        {
            if (str[index] == token)
            {
                index++;
                TrimWhiteSpace(str, ref index);
            }
            else
            {
                throw new InvalidOperationException("Expected " + token + ".");
            }
        }

        static string ParseIdentifier(string str, ref int index)
        {
            int startIndex = index;
            while (index < str.Length)
            {
                char c = str[index];

                // A backslash skips itself and the next character, so an escaped delimiter such as
                // "\," stays in the identifier; an escape that reaches the end of the string is
                // rejected.
                if (str[index] == '\\')
                {
                    index += 2;
                    if (index >= str.Length)
                        throw new InvalidOperationException("String may not end with '\\'.");

                    continue;
                }

                // Unescaped whitespace ends the identifier too, so a value with a space must be
                // written "\ " to stay whole. Example: "Path=My Name" yields Path="My" plus a
                // property Name with an empty value.
                if (char.IsWhiteSpace(c) || c == ',' || c == '{' || c == '}' || c == '=')
                    break;

                index++;
            }

            string s = UnescapeString(str.Substring(startIndex, index - startIndex));
            // An empty result, as when the cursor already sits on a delimiter, throws. Example: at
            // "Path=Name}" this returns "Path" and leaves index on '='.
            if (s.Length > 0)
            {
                TrimWhiteSpace(str, ref index);
                return s;
            }
            else
            {
                throw new InvalidOperationException("Expected identifier.");
            }
        }

        static void ParseAttribute(out string name, out object value, string str, ref int index)
        {
            name = ParseIdentifier(str, ref index);
            // A name with no '=' is stored with an empty string value.
            if (str[index] == '=')
            {
                ParseToken('=', str, ref index);

                // A value starting with '{' is parsed as a nested extension; anything else as an
                // escaped identifier.
                if (str[index] == '{')
                {
                    value = ParseMarkupExtension(str, ref index);
                }
                else
                {
                    value = ParseIdentifier(str, ref index);
                }
            }
            else
            {
                value = string.Empty;
                TrimWhiteSpace(str, ref index);
            }
        }

        static void TrimWhiteSpace(string str, ref int index)
        {
            while (index < str.Length && char.IsWhiteSpace(str[index]))
                index++;
        }

        static string EscapeString(string toEscape)
        {
            // The backslash is doubled first so that backslashes added by the later replacements
            // are not escaped again. Example: "a b,c" becomes "a\ b\,c".
            return toEscape.Replace("\\", @"\\").Replace(",", @"\,").Replace("{", @"\{").Replace("}", @"\}").Replace("=", @"\=").Replace(" ", @"\ ").Replace("\n", "\\\n");
        }

        static string UnescapeString(string toUnescape)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < toUnescape.Length; i++)
            {
                // Each backslash is dropped and the character after it kept literally, so "a\ b"
                // becomes "a b" and a doubled backslash becomes one.
                if (toUnescape[i] == '\\')
                    i++;

                sb.Append(toUnescape[i]);
            }

            return sb.ToString();
        }
    }
}
