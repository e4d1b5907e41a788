using NationalInstruments.Core;

namespace NationalInstruments.Linking
{
    // Written new (declared in no part; about 190 files of later parts name it, in this namespace): the compiler's name
    // of a model element, which a debug message carries as its source (as text) so the output window can lead to the
    // element. Only what the built files use: the definition's qualified name, the extra information (a sub-definition
    // such as a text range, shown beside the element) and the encoded text "[name]extra" that the message carries, as
    // 357's ExtendedQualifiedNameHelper describes the encoded form.

    /// <summary>
    /// The qualified name of a definition with the extra information that names a part of it.
    /// </summary>
    public sealed class ExtendedQualifiedName
    {
        private ExtendedQualifiedName(QualifiedName name, string extraInfo)
        {
            Name = name;
            ExtraInfo = extraInfo;
        }

        /// <summary>Gets the qualified name of the definition.</summary>
        public QualifiedName Name { get; }

        /// <summary>Gets the extra information that names a part of the definition, or an empty string.</summary>
        public string ExtraInfo { get; }

        /// <summary>
        /// Reads a name from its encoded text: the definition's encoded qualified name in brackets (a ']' in it is
        /// escaped with '\'), followed by the extra information.
        /// </summary>
        /// <param name="encodedString">The encoded text.</param>
        /// <param name="name">The name read, or null.</param>
        /// <returns>Whether the text is an encoded name.</returns>
        public static bool TryCreateFromEncodedString(string encodedString, out ExtendedQualifiedName name)
        {
            name = null;
            if (string.IsNullOrEmpty(encodedString) || encodedString[0] != '[')
            {
                return false;
            }
            for (var i = 1; i < encodedString.Length; i++)
            {
                if (encodedString[i] == '\\')
                {
                    i++;
                }
                else if (encodedString[i] == ']')
                {
                    name = new ExtendedQualifiedName(QualifiedName.Parse(encodedString.Substring(1, i - 1)), encodedString.Substring(i + 1));
                    return true;
                }
            }
            return false;
        }
    }
}
