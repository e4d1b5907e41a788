using System;
using System.Text;
using NationalInstruments.Core;

namespace NationalInstruments.Linking
{
    // Written new (declared in no part; about 190 files of later parts name it, in this namespace): the compiler's name
    // of a model element. A debug message carries it as its source (as text) so the output window can lead to the
    // element; the compiler (357) names its roots, dependencies and cache rows with it and keeps it in its database as
    // text. Only what the tree uses: the definition's qualified name, the component that owns it at run time, the extra
    // information (a sub-definition such as a text range, shown beside the element), the identifier of the source-model
    // content it came from and a sub-part of that content, the encoded text that reads back to the same name, and the
    // factories the callers use.

    /// <summary>
    /// The qualified name of a definition with the component that owns it, the extra information that names a part of
    /// it, and the source-model content (and sub-part) it stands for.
    /// </summary>
    public sealed class ExtendedQualifiedName : IEquatable<ExtendedQualifiedName>
    {
        /// <summary>The owning component of a name that no component owns (the empty text).</summary>
        public const string NoComponent = "";

        /// <summary>The name of nothing: every part empty.</summary>
        public static readonly ExtendedQualifiedName Empty = new ExtendedQualifiedName(QualifiedName.Empty, NoComponent, string.Empty, ContentId.EmptyId, string.Empty);

        private ExtendedQualifiedName(QualifiedName name, string extraInfo)
            : this(name, NoComponent, extraInfo, ContentId.EmptyId, string.Empty)
        {
        }

        private ExtendedQualifiedName(QualifiedName name, string owningComponentRuntimeName, string extraInfo, ContentId sourceModelId, string subpartId)
        {
            Name = name ?? QualifiedName.Empty;
            OwningComponentRuntimeName = owningComponentRuntimeName ?? NoComponent;
            ExtraInfo = extraInfo ?? string.Empty;
            SourceModelId = sourceModelId;
            SubpartId = subpartId ?? string.Empty;
        }

        /// <summary>Gets the qualified name of the definition.</summary>
        public QualifiedName Name { get; }

        /// <summary>Gets the run-time name of the component that owns the definition, or <see cref="NoComponent"/>.</summary>
        public string OwningComponentRuntimeName { get; }

        /// <summary>Gets the run-time name of the component that owns the definition (another name of <see cref="OwningComponentRuntimeName"/>).</summary>
        public string ComponentName => OwningComponentRuntimeName;

        /// <summary>Gets the extra information that names a part of the definition, or an empty string.</summary>
        public string ExtraInfo { get; }

        /// <summary>Gets the identifier of the source-model content the name stands for, or <see cref="ContentId.EmptyId"/>.</summary>
        public ContentId SourceModelId { get; }

        /// <summary>Gets the sub-part of the source-model content the name stands for, or an empty string.</summary>
        public string SubpartId { get; }

        /// <summary>Gets whether the name has extra information.</summary>
        public bool HasExtraInfo => ExtraInfo.Length > 0;

        /// <summary>Gets whether the name names a sub-part of its content.</summary>
        public bool HasSubpartId => SubpartId.Length > 0;

        /// <summary>Gets whether every part of the name is empty.</summary>
        public bool IsEmpty => Name.IsEmpty && OwningComponentRuntimeName.Length == 0 && !HasExtraInfo && SourceModelId == ContentId.EmptyId && !HasSubpartId;

        /// <summary>Makes a name from all of its parts.</summary>
        public static ExtendedQualifiedName CreateName(QualifiedName name, string owningComponentRuntimeName = NoComponent, string extraInfo = "", ContentId sourceModelId = default, string subpartId = "") =>
            new ExtendedQualifiedName(name, owningComponentRuntimeName, extraInfo, sourceModelId, subpartId);

        /// <summary>Makes the name of a definition owned by a component.</summary>
        public static ExtendedQualifiedName CreateDefinitionName(QualifiedName name, string owningComponentRuntimeName) =>
            new ExtendedQualifiedName(name, owningComponentRuntimeName, string.Empty, ContentId.EmptyId, string.Empty);

        /// <summary>Makes the name of a part (<paramref name="subScope"/>, the extra information) of a definition owned by a component.</summary>
        public static ExtendedQualifiedName CreateSubDefinitionName(QualifiedName name, string owningComponentRuntimeName, string subScope) =>
            new ExtendedQualifiedName(name, owningComponentRuntimeName, subScope, ContentId.EmptyId, string.Empty);

        /// <summary>
        /// Returns the name of a part of this definition: <paramref name="subDefinitionName"/> appended to the extra
        /// information (after "::" when there is some already).
        /// </summary>
        public ExtendedQualifiedName CreateSubDefinitionName(string subDefinitionName) =>
            new ExtendedQualifiedName(Name, OwningComponentRuntimeName, HasExtraInfo ? ExtraInfo + "::" + subDefinitionName : subDefinitionName, SourceModelId, SubpartId);

        /// <summary>Returns this name standing for the source-model content with the given identifier.</summary>
        public ExtendedQualifiedName CreateContentName(ContentId sourceModelId) =>
            new ExtendedQualifiedName(Name, OwningComponentRuntimeName, ExtraInfo, sourceModelId, string.Empty);

        /// <summary>Returns this name standing for a sub-part of its source-model content.</summary>
        public ExtendedQualifiedName CreateSubContentName(string subpartId) =>
            new ExtendedQualifiedName(Name, OwningComponentRuntimeName, ExtraInfo, SourceModelId, subpartId);

        /// <summary>
        /// Gets the text <see cref="FromEncodedString"/> reads back: the owning component, the definition's encoded
        /// qualified name in brackets, the extra information, then the content identifier and sub-part in braces
        /// separated by '|' when there are any. '\', '[', ']', '{', '}' and '|' in the parts are escaped with '\'.
        /// A name with only a qualified name and extra information is "[name]extra".
        /// </summary>
        public string ToEncodedString()
        {
            var text = new StringBuilder();
            Escape(text, OwningComponentRuntimeName);
            text.Append('[');
            Escape(text, Name.ToEncodedString());
            text.Append(']');
            Escape(text, ExtraInfo);
            if (SourceModelId != ContentId.EmptyId || HasSubpartId)
            {
                text.Append('{');
                if (SourceModelId != ContentId.EmptyId)
                {
                    Escape(text, SourceModelId.ToParsableString());
                }
                text.Append('|');
                Escape(text, SubpartId);
                text.Append('}');
            }
            return text.ToString();
        }

        /// <summary>Gets the text that stays the same across sessions (the encoded text).</summary>
        public string ToSerializedString() => ToEncodedString();

        /// <summary>Gets the text a user reads: the qualified name, then the extra information after "::".</summary>
        public string ToUserVisibleString() =>
            HasExtraInfo ? Name.ToUserVisibleString() + "::" + ExtraInfo : Name.ToUserVisibleString();

        /// <summary>Reads a name from its encoded text; empty text gives <see cref="Empty"/>.</summary>
        /// <exception cref="FormatException">The text is not an encoded name.</exception>
        public static ExtendedQualifiedName FromEncodedString(string encodedString)
        {
            if (string.IsNullOrEmpty(encodedString))
            {
                return Empty;
            }
            if (!TryCreateFromEncodedString(encodedString, out var name))
            {
                throw new FormatException("Not an encoded extended qualified name: " + encodedString);
            }
            return name;
        }

        /// <summary>Reads a name from its encoded text (see <see cref="ToEncodedString"/>).</summary>
        /// <param name="encodedString">The encoded text.</param>
        /// <param name="name">The name read, or null.</param>
        /// <returns>Whether the text is an encoded name.</returns>
        public static bool TryCreateFromEncodedString(string encodedString, out ExtendedQualifiedName name)
        {
            name = null;
            if (string.IsNullOrEmpty(encodedString))
            {
                return false;
            }
            var index = 0;
            var component = ReadUntil(encodedString, ref index, '[');
            if (index >= encodedString.Length)
            {
                return false;
            }
            index++;
            var qualifiedName = ReadUntil(encodedString, ref index, ']');
            if (index >= encodedString.Length)
            {
                return false;
            }
            index++;
            var extraInfo = ReadUntil(encodedString, ref index, '{');
            var sourceModelId = ContentId.EmptyId;
            var subpartId = string.Empty;
            if (index < encodedString.Length)
            {
                index++;
                var id = ReadUntil(encodedString, ref index, '|');
                if (index >= encodedString.Length)
                {
                    return false;
                }
                index++;
                subpartId = ReadUntil(encodedString, ref index, '}');
                if (index != encodedString.Length - 1 || (id.Length > 0 && !ContentId.TryParse(id, out sourceModelId)))
                {
                    return false;
                }
            }
            name = new ExtendedQualifiedName(QualifiedName.Parse(qualifiedName), component, extraInfo, sourceModelId, subpartId);
            return true;
        }

        /// <inheritdoc />
        public bool Equals(ExtendedQualifiedName other) =>
            other is object
            && Name.Equals(other.Name)
            && OwningComponentRuntimeName == other.OwningComponentRuntimeName
            && ExtraInfo == other.ExtraInfo
            && SourceModelId == other.SourceModelId
            && SubpartId == other.SubpartId;

        /// <inheritdoc />
        public override bool Equals(object obj) => Equals(obj as ExtendedQualifiedName);

        /// <inheritdoc />
        public override int GetHashCode()
        {
            unchecked
            {
                var hash = Name.GetHashCode();
                hash = (hash * 397) ^ OwningComponentRuntimeName.GetHashCode();
                hash = (hash * 397) ^ ExtraInfo.GetHashCode();
                hash = (hash * 397) ^ SourceModelId.GetHashCode();
                return (hash * 397) ^ SubpartId.GetHashCode();
            }
        }

        /// <summary>Compares two names by their parts.</summary>
        public static bool operator ==(ExtendedQualifiedName left, ExtendedQualifiedName right) =>
            ReferenceEquals(left, right) || (left is object && left.Equals(right));

        /// <summary>Compares two names by their parts.</summary>
        public static bool operator !=(ExtendedQualifiedName left, ExtendedQualifiedName right) => !(left == right);

        /// <inheritdoc />
        public override string ToString() => ToUserVisibleString();

        private static void Escape(StringBuilder text, string part)
        {
            foreach (var c in part)
            {
                if (c == '\\' || c == '[' || c == ']' || c == '{' || c == '}' || c == '|')
                {
                    text.Append('\\');
                }
                text.Append(c);
            }
        }

        // Reads an escaped part up to the first unescaped stop character (or the end), leaving the index on it; an
        // escaped character stands for itself.
        private static string ReadUntil(string text, ref int index, char stop)
        {
            var part = new StringBuilder();
            for (; index < text.Length && text[index] != stop; index++)
            {
                if (text[index] == '\\' && index + 1 < text.Length)
                {
                    index++;
                }
                part.Append(text[index]);
            }
            return part.ToString();
        }
    }
}
