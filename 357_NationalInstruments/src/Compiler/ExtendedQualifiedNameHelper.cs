using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Extension methods to move between CompilableDefinitionName and ExtendedQualifiedName.
    /// </summary>
    public static class ExtendedQualifiedNameHelper
    {
        /// <summary>
        /// Creates a new <see cref="CompilableDefinitionName"/> using the values from the specified <see cref="ExtendedQualifiedName"/>.
        /// </summary>
        /// <param name="extendedQualifiedName">The <see cref="ExtendedQualifiedName"/> to convert to a <see cref="CompilableDefinitionName"/>.</param>
        /// <returns>The new <see cref="CompilableDefinitionName"/>.</returns>
        /// <exception cref="ArgumentException"><paramref name="extendedQualifiedName"/> has a subpart id.</exception>
        public static CompilableDefinitionName CreateCompilableDefinitionName(this ExtendedQualifiedName extendedQualifiedName)
        {
            // A subpart id has no field in CompilableDefinitionName, so converting would silently
            // lose it; reject instead.
            if (extendedQualifiedName.HasSubpartId)
            {
                throw new ArgumentException(
                    "argument contains a sub part id",
                    "extendedQualifiedName");
            }
            // ExtraInfo travels as the subscope of the compilable name;
            // CreateExtendedQualifiedName maps it back the same way.
            return new CompilableDefinitionName(extendedQualifiedName.Name, extendedQualifiedName.OwningComponentRuntimeName,extendedQualifiedName.ExtraInfo);
        }


        /// <summary>
        /// Creates a new <see cref="ExtendedQualifiedName"/> using the values from the specified <see cref="CompilableDefinitionName"/>.
        /// </summary>
        /// <param name="compiledName">The <see cref="CompilableDefinitionName"/> to convert to an <see cref="ExtendedQualifiedName"/>.</param>
        /// <returns>The new <see cref="ExtendedQualifiedName"/>.</returns>
        public static ExtendedQualifiedName CreateExtendedQualifiedName(this CompilableDefinitionName compiledName)
        {
            return ExtendedQualifiedName.CreateSubDefinitionName(compiledName.SourceName, compiledName.OwningComponentRuntimeName, compiledName.Subscope);
        }

        /// <summary>
        /// Gets a <see cref="CompilableEnvoyName"/> from the specified <see cref="ExtendedQualifiedName"/>.
        /// </summary>
        /// <param name="extendedQualifiedName">The <see cref="ExtendedQualifiedName"/> to convert to a <see cref="CompilableEnvoyName"/>.</param>
        /// <returns>The new <see cref="CompilableEnvoyName"/>.</returns>
        public static CompilableEnvoyName GetNameOfCompilableEnvoy(this ExtendedQualifiedName extendedQualifiedName)
        {
            return new CompilableEnvoyName(extendedQualifiedName.Name, extendedQualifiedName.OwningComponentRuntimeName);
        }

        /// <summary>
        /// Converts a <see cref="CompilableEnvoyName"/> to an <see cref="ExtendedQualifiedName"/>.
        /// </summary>
        /// <param name="envoyName">The <see cref="CompilableEnvoyName"/> to convert to an <see cref="ExtendedQualifiedName"/>.</param>
        /// <returns>The new <see cref="ExtendedQualifiedName"/>.</returns>
        public static ExtendedQualifiedName CreateExtendedQualifiedName(this CompilableEnvoyName envoyName)
        {
            return ExtendedQualifiedName.CreateDefinitionName(envoyName.QualifiedName, envoyName.OwningComponentRuntimeName);
        }

        /// <summary>
        /// Returns the name without its extra information: the definition itself, with its owning component and
        /// source-model content.
        /// </summary>
        /// <param name="extendedName">The name of a definition or of a part of it.</param>
        /// <returns>The name of the definition.</returns>
        /// <summary>
        /// Creates the extended qualified name of an envoy's definition: its absolute qualified name and the runtime name
        /// of the component that owns it (as its <see cref="CompilableEnvoyName"/>).
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>The name.</returns>
        public static ExtendedQualifiedName CreateExtendedQualifiedName(this NationalInstruments.SourceModel.Envoys.Envoy envoy)
        {
            return envoy.GetCompilableEnvoyName().CreateExtendedQualifiedName();
        }

        /// <summary>
        /// Creates the extended qualified name of a content of an envoy's definition: the envoy's name with the content's
        /// identifier.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <param name="contentId">The identifier of the content.</param>
        /// <returns>The name.</returns>
        public static ExtendedQualifiedName CreateContentExtendedQualifiedName(this NationalInstruments.SourceModel.Envoys.Envoy envoy, ContentId contentId)
        {
            return envoy.CreateExtendedQualifiedName().CreateContentName(contentId);
        }

        /// <summary>
        /// Creates the extended qualified name of a part of a content of an envoy's definition: the content's name
        /// (<see cref="CreateContentExtendedQualifiedName"/>) with the part's id.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <param name="contentId">The identifier of the content.</param>
        /// <param name="subpartId">The id of the part; null or empty for the content itself.</param>
        /// <returns>The name.</returns>
        public static ExtendedQualifiedName CreateSubContentExtendedQualifiedName(this NationalInstruments.SourceModel.Envoys.Envoy envoy, ContentId contentId, string subpartId)
        {
            return envoy.CreateContentExtendedQualifiedName(contentId).CreateSubContentName(subpartId ?? string.Empty);
        }

        public static ExtendedQualifiedName StripExtraInfo(ExtendedQualifiedName extendedName)
        {
            return ExtendedQualifiedName.CreateName(extendedName.Name, extendedName.OwningComponentRuntimeName, string.Empty, extendedName.SourceModelId, extendedName.SubpartId);
        }

        /// <summary>
        /// Encode the fully qualified directory name of the name path and return it in [{namepath}]{extraInfo} format, where
        /// the Namepath may contain a '{aa}' encoded identifer for any identifier with non-alphanumeric characters or characters that are
        /// special to encoded namepaths (such as []{}).
        /// </summary>
        /// <param name="extendedName">The extended fully qualified name.</param>
        /// <returns>The encoded string.</returns>
        public static string ToEncodedFullyQualifiedNameWithExtraNameInfo(this ExtendedQualifiedName extendedName)
        {
            if (string.IsNullOrEmpty(extendedName.ExtraInfo))
            {
                // With no extra info the result is just the serialized name, with no wrapping
                // QualifiedName.
                return extendedName.Name.ToSerializedString();
            }

            // The serialized name becomes a single identifier and ExtraInfo a second one, so both
            // are encoded together in one serialized string.
            var tempName = new QualifiedName(extendedName.Name.ToSerializedString(), extendedName.ExtraInfo);
            return tempName.ToSerializedString();
        }

        /// <summary>
        /// Gets the function name encoding of a <see cref="DfirDependencyName"/>, including its subscope if it has one.
        /// </summary>
        /// <param name="name">The dependency name to encode.</param>
        /// <returns>The encoded function name.</returns>
        public static string GetFunctionNameEncoding(DfirDependencyName name)
        {
            // Names without a subscope use the one-argument encoding, so the encoded form differs
            // by whether a subscope exists.
            if (name.HasSubscope)
            {
                return FunctionNameEncoding.Encode(name.QualifiedName, name.Subscope);
            }

            return FunctionNameEncoding.Encode(name.QualifiedName);
        }

        /// <summary>
        /// Encodes the name in simple encoding. We encode the namepath by any identifier with non-alphanumeric characters or characters that are
        /// special to namepaths '/' as well as namepath encoding charcters such as '{'.
        /// </summary>
        /// <param name="extendedName">The extended fully qualified name.</param>
        /// <returns>The encoded string.</returns>
        public static string ToSimplyEncodedFullyQualifiedNameWithExtraNameInfo(this ExtendedQualifiedName extendedName)
        {
            return ToSimplyEncodedFullyQualifiedNameWithExtraNameInfo(extendedName, true);
        }

        /// <summary>
        /// Encodes the name in simple encoding, optionally escaping reserved characters.
        /// </summary>
        /// <param name="extendedName">The extended fully qualified name.</param>
        /// <param name="escapeReservedCharacters">If true, reserved characters will be preceded with <c>\\</c>.</param>
        /// <returns>The encoded string.</returns>
        private static string ToSimplyEncodedFullyQualifiedNameWithExtraNameInfo(ExtendedQualifiedName extendedName, bool escapeReservedCharacters)
        {
            // An empty name encodes to an empty string rather than a bare "::".
            if (extendedName.IsEmpty)
            {
                return string.Empty;
            }

            if (string.IsNullOrEmpty(extendedName.ExtraInfo))
            {
                // Without extra info the name is followed by a trailing "::", so "a::b" encodes as
                // "a::b::". The parser treats the trailing separator as ending the last identifier
                // and adds no empty one.
                var encoded = new StringBuilder();
                // The joined name is passed through SimplyEncodeIdentifier a second time. Its
                // parts are already escaped, so any ':' or '\\' they contain, including the "::"
                // separators, gains another backslash when escaping is on.
                encoded.Append(SimplyEncodeIdentifier(ToSimplyEncodedString(extendedName.Name, escapeReservedCharacters), escapeReservedCharacters));
                encoded.Append("::");
                return encoded.ToString();
            }

            // With extra info the encoded name and ExtraInfo are joined by "::", and that whole
            // joined name is escaped again, like the no-extra-info case.
            return ToSimplyEncodedString(new[]
            {
                ToSimplyEncodedString(extendedName.Name, escapeReservedCharacters),
                extendedName.ExtraInfo
            }, escapeReservedCharacters);
        }

        /// <summary>
        /// Parse an extended fully qualified name that is already encoded in simple encoding and convert it to an extended qualified name.
        /// </summary>
        /// <param name="extendedName">The extended qualified name in simple encoding.</param>
        /// <returns>The parsed extended qualified name.</returns>
        public static ExtendedQualifiedName ParseSimpleFullyQualifiedNameWithExtraNameInfo(this string extendedName)
        {
            // Null or empty input comes back as null and maps to ExtendedQualifiedName.Empty.
            var components = ParseSimplyEncodedStringIdentifiers(extendedName);
            if (components == null)
            {
                return ExtendedQualifiedName.Empty;
            }
            // The first component is parsed again as a qualified name, which undoes the second
            // level of escaping that encoding added to the name part.
            var name = ParseSimplyEncodedString(components[0]);

            string shortNameWithInfo = string.Empty;
            // Only the second component is kept as extra info; any further components are dropped.
            if (components.Count > 1)
            {
                shortNameWithInfo = components[1];
            }

            return ExtendedQualifiedName.CreateSubDefinitionName(name, ExtendedQualifiedName.NoComponent, shortNameWithInfo);
        }

        /// <summary>
        /// Encodes an identifier with special characters. (Such as {}; for example: text{with}special[chars] -> text\{with\}special\[chars]).
        /// </summary>
        /// <param name="identifier">The identifier.</param>
        /// <param name="escapeReservedCharacters">If true, reserved characters will be preceded with <c>\\</c>.</param>
        /// <returns>The encoded identifier.</returns>
        private static string SimplyEncodeIdentifier(string identifier, bool escapeReservedCharacters)
        {
            // Returns the input instance when nothing needs escaping, avoiding an allocation on
            // the common path.
            if (!escapeReservedCharacters || !NeedsSimpleEncoding(identifier))
            {
                return identifier;
            }

            // if we know how long to make the buffer, we pass the size of buffer in along with the string in.
            // This will avoid allocations from within the combine method while adding substrings.
            int length = identifier.Length;
            // The capacity is a lower bound; each escaped character adds one more char and the
            // builder grows as needed.
            var encoded = new StringBuilder(length);

            for (int i = 0; i < length; i++)
            {
                char currentChar = identifier[i];
                if (IsEscapableCharacter(currentChar))
                {
                    // If the character is one of the special encoding characters, we add a '\\' before the character.
                    encoded.Append('\\');
                }

                // Add the character.
                encoded.Append(currentChar);
            }

            return encoded.ToString();
        }

        /// <summary>
        /// Charecters in an identifier that need encoding. These can occur in any place in the identifer.
        /// </summary>
        /// <param name="identifier">The identifier.</param>
        /// <returns><c>true</c> if the identifier should be encoded; otherwise, returns <c>false</c>.</returns>
        private static bool NeedsSimpleEncoding(string identifier)
        {
            // Null and empty identifiers need no escaping and are returned unchanged by
            // SimplyEncodeIdentifier.
            if (string.IsNullOrEmpty(identifier))
            {
                return false;
            }

            int length = identifier.Length;
            for (int i = 0; i < length; ++i)
            {
                if (IsEscapableCharacter(identifier[i]))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Encode the extra info portion of the extended qualified name. The first part of the long name of the extended qualified name
        /// is encoded with simple encoding for FQNs. The second part is already encoded with current the encoding for the identifier and so
        /// is only aggregated with the already encoded first part.
        /// </summary>
        /// <param name="extendedName">The extended fully qualified name.</param>
        /// <returns>Short name and extra info with each part encoded.</returns>
        public static string ToSimplyEncodedStringWithExtraNameInfo(this ExtendedQualifiedName extendedName)
        {
            // ExtraInfo is escaped here too, though the summary says it is already encoded. Null
            // ExtraInfo becomes an empty trailing identifier, so "x" with no extra info gives
            // "x::".
            return ToSimplyEncodedString(new[]
            {
                SimplyEncodeIdentifier(extendedName.Name.Last, true),
                extendedName.ExtraInfo ?? string.Empty
            }, true);
        }

        /// <summary>
        /// Encodes the multiple identifiers to a string separated with <c>::</c> There will be no leading or trailing <c>::</c>,
        /// </summary>
        /// <param name="identifiers">The identifiers to concatenate.</param>
        /// <param name="escapeReservedCharacters">If true, special characters will be escaped with <c>\\</c>.</param>
        private static string ToSimplyEncodedString(IEnumerable<string> identifiers, bool escapeReservedCharacters)
        {
            // Returns empty for no identifiers; a single identifier is returned with no separator.
            if (!identifiers.Any())
            {
                return string.Empty;
            }

            bool isFirst = true;

            var encoded = new StringBuilder();

            foreach (var identifier in identifiers)
            {
                // The namespace nomenclature uses :: to concatentate two names
                if (!isFirst)
                {
                    encoded.Append("::");
                }

                isFirst = false;

                encoded.Append(SimplyEncodeIdentifier(identifier, escapeReservedCharacters));
            }

            return encoded.ToString();
        }

        /// <summary>
        /// Encodes the QualifiedName to a string using <see cref="SimplyEncodeIdentifier"/>
        /// </summary>
        private static string ToSimplyEncodedString(QualifiedName name, bool escapeReservedCharacters)
        {
            return ToSimplyEncodedString(name.Identifiers, escapeReservedCharacters);
        }

        /// <summary>
        /// Characters that need to be encoded with '\\'. '\\' itself will also be encoded. \ is uses for escaping, : is special in Qualified names.
        /// </summary>
        private static bool IsEscapableCharacter(char c)
        {
            // Only ':' and '\\' are reserved; brackets and braces pass through unescaped.
            return c == ':' || c == '\\';
        }

        /// <summary>
        /// Parse a string that is encoded in a way similar to C# strings. '\\' is used for encoding characters, this is used  for decoding.
        /// </summary>
        /// <param name="text">String to parse.</param>
        /// <returns>Decoded qualified name.</returns>
        private static QualifiedName ParseSimplyEncodedString(string text)
        {
            var qualifiedName = ParseSimplyEncodedStringIdentifiers(text);
            if (qualifiedName == null)
            {
                return QualifiedName.Empty;
            }

            return new QualifiedName(qualifiedName);
        }

        /// <summary>
        /// Parse a string that is encoded in a way similar to C# strings. '\\' is used for encoding characters, this is used for decoding.
        /// </summary>
        /// <param name="text">String to parse.</param>
        /// <returns>Decoded qualified name.</returns>
        private static List<string> ParseSimplyEncodedStringIdentifiers(string text)
        {
            // Null or empty input yields null, not an empty list; callers map that to their own
            // Empty value.
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }

            var qualifiedName = new List<string>();

            // we trim up front, and then append a space if it ends in '\\ '
            var textTrimmed = text.Trim();
            // Trim would drop a space that a trailing backslash escapes. Restoring one space keeps
            // the final '\\' from looking dangling, and the escape check then rejects that space.
            if (text[text.Length - 1] == ' ' && textTrimmed[textTrimmed.Length - 1] == '\\')
            {
                textTrimmed += " " ;
            }

            // if we know how long to make the buffer, we pass the size of buffer in along with the string in. 
            // This will avoid allocations from within the combine method while adding substrings.
            int length = textTrimmed.Length;
            var result = new StringBuilder(length);

            for (int i = 0; i < length;)
            {
                char currentChar = textTrimmed[i++];

                // A single ':' also separates, since a lone unescaped ':' has no other meaning
                // here; "a:b" and "a::b" both parse to two identifiers.
                if (currentChar == ':')
                {
                    // Two :: constitute one separator.
                    if (i < length && textTrimmed[i] == ':')
                    {
                        i++;
                    }

                    // Separate identifiers
                    qualifiedName.Add(result.ToString());
                    result.Clear();
                }
                else if (currentChar == '\\')
                {
                    // Escaped special characters.
                    if (i >= length)
                    {
                        throw new InvalidQualifiedNameException(string.Format(
                           CultureInfo.CurrentCulture,
                           "The identifier '{0}' should not end in '\\'",
                           text));
                    }

                    // Only "\\:" and "\\\\" are valid escapes; any other escaped character throws.
                    char encodedChar = textTrimmed[i++];
                    if (IsEscapableCharacter(encodedChar))
                    {
                        result.Append(encodedChar);
                    }
                    else
                    {
                        throw new InvalidQualifiedNameException(string.Format(
                            CultureInfo.CurrentCulture,
                            "The character '{0}' should not be escaped with '\\' in '{1}'.",
                            encodedChar,
                            text));
                    }
                }
                else if (!IsEscapableCharacter(currentChar))
                {
                    // Append normal character.
                    result.Append(currentChar);
                }
                else
                {
                    // Unreachable in practice: the only escapable characters, ':' and '\\', are
                    // handled by the branches above.
                    throw new InvalidQualifiedNameException(string.Format(
                        CultureInfo.CurrentCulture,
                        "The character '{0}' should be escaped with '\\'. in '{1}'",
                        currentChar,
                        text));
                }
            }

            // Add the last identifier.
            if (result.Length > 0)
            {
                qualifiedName.Add(result.ToString());
            }

            return qualifiedName;
        }

        /// <summary>
        /// Returns the unqualified project item name from an extended qualified name. (The last identifier in the Name of an ExtendedQualifiedName).
        /// </summary>
        /// <param name="extendedName">The extended qualified name.</param>
        /// <returns>The unqualified project item name.</returns>
        public static string GetUnqualifiedProjectItemName(this ExtendedQualifiedName extendedName)
        {
            return extendedName.Name.Last;
        }

        /// <summary>
        /// Returns the last string identifier in an ExtendedQualifiedName.
        /// </summary>
        /// <param name="extendedName">The extended qualified name.</param>
        /// <returns>The last string identifier.</returns>
        public static string GetLastStringIdentifier(this ExtendedQualifiedName extendedName)
        {
            // With extra info, the last "::" segment of ExtraInfo is used instead of the name.
            // This split ignores backslash escaping.
            return string.IsNullOrEmpty(extendedName.ExtraInfo) ? extendedName.GetUnqualifiedProjectItemName() :
                extendedName.ExtraInfo.Split(new[] { "::" }, StringSplitOptions.None).Last();
        }

        /// <summary>
        /// The source-model ids of a DFIR element as one line of text (238's DSPD helpers write it into a replaced node's
        /// breadcrumb): each stack's names joined by '/', the stacks by ';'.
        /// </summary>
        /// <param name="sourceModelIds">The id stacks.</param>
        /// <returns>The text.</returns>
        public static string DisplayString(IEnumerable<IEnumerable<ExtendedQualifiedName>> sourceModelIds)
        {
            return string.Join(";", sourceModelIds.Select(stack => string.Join("/", stack.Select(name => name.ToString()))));
        }

        /// <summary>
        /// Given a DFIR URN style name, return the ExtendedQualifiedName representation used by the runtime.
        /// </summary>
        /// <param name="extendedName">The name that is in DFIR URN style format.</param>
        /// <returns>A string formatted the way runtimes expect.</returns>
        public static string DfirRootNameToRuntimeString(this ExtendedQualifiedName extendedName)
        {
            return ToSimplyEncodedFullyQualifiedNameWithExtraNameInfo(extendedName);
        }

        /// <summary>
        /// Takes a CSharp DFIR style name (<c>vars.titer.en]ter::reg[x#Update</c>) and converts it into an
        /// ExtendedQualifiedName
        /// </summary>
        /// <param name="dfirRootRuntimeName">The string to parse.</param>
        /// <returns>an ExtendedQualifiedName</returns>
        public static ExtendedQualifiedName ParseDfirRootNameFromRuntimeString(this string dfirRootRuntimeName)
        {
            return ParseSimpleFullyQualifiedNameWithExtraNameInfo(dfirRootRuntimeName);
        }

        /// <summary>
        /// Given a CompilableDefinitionName (fully qualified), return the string representation used by the runtimes.
        /// </summary>
        /// <param name="name">The name to format as a string.</param>
        /// <returns>A string formatted the way runtimes expect.</returns>
        public static string DfirRootNameToRuntimeString(this CompilableDefinitionName name)
        {
            // The owning component is dropped (NoComponent), so only the source name and subscope
            // reach the runtime string.
            return ExtendedQualifiedName.CreateSubDefinitionName(name.SourceName, ExtendedQualifiedName.NoComponent, name.Subscope).ToSimplyEncodedFullyQualifiedNameWithExtraNameInfo();
        }

        /// <summary>
        /// Given a QualifiedName (fully qualified), return the string representation used by the runtimes.
        /// </summary>
        /// <param name="name">The name to format as a string.</param>
        /// <returns>A string formatted the way runtimes expect.</returns>
        public static string DfirRootNameToRuntimeString(this QualifiedName name)
        {
            return ExtendedQualifiedName.CreateName(name, ExtendedQualifiedName.NoComponent, string.Empty, ContentId.EmptyId, string.Empty).ToSimplyEncodedFullyQualifiedNameWithExtraNameInfo();
        }

        /// <summary>
        /// Convert the editor extended qualified name to the string that would be used at runtime.
        /// </summary>
        /// <param name="editorName">The extended qualified name of the root in the editor.</param>
        /// <param name="targetName">The extended qualified name of the target that the root gets built into.</param>
        /// <returns>Runtime name.</returns>
        public static string ConvertToEncodedRuntimeName(this ExtendedQualifiedName editorName, QualifiedName targetName)
        {
            return EditorNameToRuntimeName(editorName, targetName).DfirRootNameToRuntimeString();
        }

        /// <summary>
        /// Convert the editor extended qualified name to the string that would be used at runtime. Do not escape reserved characters.
        /// </summary>
        /// <param name="editorName">The extended qualified name of the root in the editor.</param>
        /// <param name="targetName">The extended qualified name of the target that the root gets built into.</param>
        /// <returns>A simply encoded name, with no escaping of reserved characters. This is currently only used for debugging.</returns>
        public static string ConvertToEncodedRuntimeNameWithoutEscapingReservedCharacters(this ExtendedQualifiedName editorName, QualifiedName targetName)
        {
            return ToSimplyEncodedFullyQualifiedNameWithExtraNameInfo(EditorNameToRuntimeName(editorName, targetName), false);
        }

        /// <summary>
        /// Create an extended qualified name as the runtime would see it from the name it has in the editor. The Name will
        /// be trimmed to remove the path up to the section that matches the target name. The owning runtime will have the
        /// namepath replaced with the name of the target.
        /// </summary>
        /// <param name="editorName">The extended qualified name of the root in the editor.</param>
        /// <param name="targetName">The extended qualified name of the target that the root gets built into.</param>
        /// <returns>Runtime name.</returns>
        public static ExtendedQualifiedName EditorNameToRuntimeName(this ExtendedQualifiedName editorName, QualifiedName targetName)
        {
            // Strips as many leading identifiers as the target has, assuming the editor name
            // starts with the target path. For example, target "P::T" and editor "P::T::lib::vi"
            // give "lib::vi" before the runtime name is prepended.
            var numberOfIdentifiersToRemove = targetName.NumberOfIdentifiers;
            return CreateRuntimeName(editorName, numberOfIdentifiersToRemove);
        }

        /// <summary>
        /// Create the runtime name by removing the leading identifiers of the editor name and prepending the owning runtime name.
        /// </summary>
        /// <param name="editorName">The extended qualified name of the root in the editor.</param>
        /// <param name="stripIdentifierCount">The number of leading identifiers to remove.</param>
        /// <returns>Runtime name.</returns>
        private static ExtendedQualifiedName CreateRuntimeName(ExtendedQualifiedName editorName, int stripIdentifierCount)
        {
            var trimmedName = editorName.Name.RemoveIdentifiers(0, stripIdentifierCount);
            // The owning component runtime name becomes the first identifier, and the resulting
            // name carries no separate owning component.
            var runtimeIdentifiers = EnumerableHelper.Prepend(trimmedName.Identifiers, editorName.OwningComponentRuntimeName);
            var runtimeName = new QualifiedName(runtimeIdentifiers);
            return ExtendedQualifiedName.CreateName(runtimeName, string.Empty, editorName.ExtraInfo, editorName.SourceModelId, editorName.SubpartId);
        }

        /// <summary>
        /// Convert the editor extended qualified name string to the string that would be used at runtime.
        /// </summary>
        /// <param name="encodedEditorName">The encoded fully-qualified extended qualified name of the root in the editor.</param>
        /// <param name="targetName">The extended qualified name of the target that the root gets built into.</param>
        /// <returns>Runtime name.</returns>
        public static string EditorNameToRuntimeName(string encodedEditorName, QualifiedName targetName)
        {
            return ParseSimpleFullyQualifiedNameWithExtraNameInfo(encodedEditorName).ConvertToEncodedRuntimeName(targetName);
        }

        /// <summary>
        /// Convert the runtime name to the name it would be seen as in the editor.
        /// </summary>
        /// <param name="encodedRuntimeName">The encoded fully-qualified extended qualified name of the root in the editor.</param>
        /// <param name="targetName">The extended qualified name of the target that the root gets built into.</param>
        /// <returns>Editor name.</returns>
        public static string RuntimeNameToEditorName(string encodedRuntimeName, QualifiedName targetName)
        {
            // Results are memoized. The same inputs always map to the same editor string, so a
            // cached hit is equivalent to a recomputation.
            return runtimeNameToEditorNameCache.GetEditorName(encodedRuntimeName, targetName);
        }

        private static readonly RuntimeNameToEditorNameCache runtimeNameToEditorNameCache = new RuntimeNameToEditorNameCache();

        /// <summary>
        /// A least-recently-used cache of up to MaxEntries conversions, keyed by encoded runtime
        /// name and then by target name. Access is serialized by _lock.
        /// </summary>
        private sealed class RuntimeNameToEditorNameCache
        {
            /// <summary>
            /// <see cref="QualifiedName"/>'s comparer, but always case senstivie for Last identifier.
            /// </summary>
            private sealed class CaseSensitiveTargetNameComparer : IEqualityComparer<QualifiedName>
            {
                bool IEqualityComparer<QualifiedName>.Equals(QualifiedName x, QualifiedName y)
                {
                    // Targets are equal here when the whole names are equal and their last
                    // identifiers also match ordinally.
                    return x.Equals(y) && StringComparer.Ordinal.Equals(x.Last, y.Last);
                }

                int IEqualityComparer<QualifiedName>.GetHashCode(QualifiedName obj)
                {
                    // Don't need to hash the entire target name, since we are case senstivie on the last identifer anyways.
                    return obj.Last.GetHashCode();
                }
            }

            private static readonly CaseSensitiveTargetNameComparer TargetNameComparer = new CaseSensitiveTargetNameComparer();

            private readonly LinkedList<Tuple<string, QualifiedName, string>> _recentList = new LinkedList<Tuple<string, QualifiedName, string>>();

            private const int MaxEntries = 50;

            /// <summary>
            /// We need a nested dictionary, mapping from encodedRntimeName and targetName -> editorName, due to the sequence of events that must happen:
            ///	(a) User Renames utility from one target X to another target Y.
            ///	(b) Code is generated but not not compiled, causing us to attempt to clear error list(by adding to log service).)
            ///	(c) When LogService.LogMessageAdded event handler processes the CodeLocationAttribute, it calls RuntimeNameToEditorName
            ///		for each location.  This in turn calls runtimeNameToEditorNameCache.GetEditorName
            ///	(d) Will return old locations for all code locations in the utility, because EncodedRuntimeName is the same
            /// </summary>
            private readonly Dictionary<string, Dictionary<QualifiedName, LinkedListNode<Tuple<string, QualifiedName, string>>>> _results = new Dictionary<string, Dictionary<QualifiedName, LinkedListNode<Tuple<string, QualifiedName, string>>>>();

            /// <summary>
            /// The returned string is computed by RuntimeNameToEditorNameInternal. If that throws,
            /// nothing is cached and the list is unchanged.
            /// </summary>
            public string GetEditorName(string encodedRuntimeName, QualifiedName targetName)
            {
                lock (_lock)
                {
                    LinkedListNode<Tuple<string, QualifiedName, string>> nestedStrings;
                    // If we have cached the intermediate form for this name, use it (avoid re-parsing string).
                    if (_results.TryGetValue(encodedRuntimeName, out Dictionary<QualifiedName, LinkedListNode<Tuple<string, QualifiedName, string>>> result) && result.TryGetValue(targetName, out nestedStrings))
                    {
                        // Moving the node keeps _recentList ordered from most to least recently
                        // used, which eviction relies on.
                        if (!ReferenceEquals(_recentList.First, nestedStrings))
                        {
                            // Move this name to the beginning, marking it as the most recently used.
                            _recentList.Remove(nestedStrings);
                            _recentList.AddFirst(nestedStrings);
                        }
                        return nestedStrings.Value.Item3;
                    }

                    // We didn't find a cached intermediate form for the name, create one.
                    var converted = RuntimeNameToEditorNameInternal(encodedRuntimeName, targetName);

                    // If we are at the size limit, remove the least recently used entry.
                    if (_recentList.Count == MaxEntries)
                    {
                        // Evicting removes only the inner entry; an emptied inner dictionary stays
                        // under its runtime-name key.
                        var deleteNode = _recentList.Last;
                        _recentList.RemoveLast();
                        if (_results.TryGetValue(deleteNode.Value.Item1, out result))
                        {
                            result.Remove(deleteNode.Value.Item2);
                        }
                    }

                    // Add the new intermediate form.
                    var node = _recentList.AddFirst(Tuple.Create(encodedRuntimeName, targetName, converted));
                    if (!_results.TryGetValue(encodedRuntimeName, out result))
                    {
                        result = new Dictionary<QualifiedName, LinkedListNode<Tuple<string, QualifiedName, string>>>(TargetNameComparer);
                        _results[encodedRuntimeName] = result;
                    }
                    // Add cannot collide here, because a miss on this key was just established
                    // under the lock.
                    result.Add(targetName, node);

                    return converted;
                }
            }

            private readonly object _lock = new object();
        }

        internal static string RuntimeNameToEditorNameInternal(string encodedRuntimeName, QualifiedName targetName)
        {
            var nameFromRuntime = ParseSimpleFullyQualifiedNameWithExtraNameInfo(encodedRuntimeName);

            return ExtendedQualifiedName.CreateName(QualifiedName.JoinWhileRemoving(targetName, nameFromRuntime.Name), string.Empty, nameFromRuntime.ExtraInfo, nameFromRuntime.SourceModelId, nameFromRuntime.SubpartId)
                .DfirRootNameToRuntimeString();
        }
    }
}
