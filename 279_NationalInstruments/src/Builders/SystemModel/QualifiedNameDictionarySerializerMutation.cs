/*
 * Rewrites persisted Component.ResourceMappings attribute values from older files into the current
 * qualified-name form. Its overrides supply a test for files that need no change, the attributes
 * to rewrite, and the rewrite of one attribute value, which passes every key and value through
 * encoding, delimiter and hardware resource name mutations.
 */
using NationalInstruments.Composition;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.Builders.SystemModel
{
    internal class QualifiedNameDictionarySerializerMutation : QualifiedNameMutationBase
    {
        private const string EscapeString = " = ";

        /// <summary>
        /// Initializes a new instance of the <see cref="QualifiedNameDictionarySerializerMutation"/> class.
        /// </summary>
        /// <param name="host">The host.</param>
        public QualifiedNameDictionarySerializerMutation(ICompositionHost host) :
            base(host, "4.5.0f0", new DateTime(2018, 05, 07), BuildersSystemModelNamespaceSchema.ParsableNamespaceName)
        {
        }

        protected override bool CheckIfAlreadyPersistedCorrectly(System.Xml.Linq.XElement rootElement)
        {
            // Reads the Version of the first ParsableNamespace element named for this mutation's
            // namespace; only a version strictly greater than
            // LastPersistenceVersionWithSingleColonDelimiters skips the rewrite, and First throws
            // if no such element exists.
            return VersionExtensions.Parse(rootElement.Descendants(XName.Get("ParsableNamespace", "http://www.ni.com/PlatformFramework"))
                                                 .First(x => x.Attribute("Name").Value == MutationNamespace)
                                                 .Attribute("Version").Value) > LastPersistenceVersionWithSingleColonDelimiters;
        }

        /// <summary>
        /// Gets the serialized scalar attributes.
        /// </summary>
        /// <param name="rootElement">The root element.</param>
        /// <param name="factory">The factory.</param>
        protected override IEnumerable<XAttribute> GetSerializedScalarAttributes(XElement rootElement, ParsedElementFactory factory)
        {
            // Searches the root and all descendants, so mapping attributes at any depth are
            // rewritten.
            return rootElement.DescendantsAndSelf().Attributes(ComponentSymbols.ResourceMappings.FullyQualifiedName);
        }

        /// <summary>
        /// Mutate from old qualified name to new qualified name.
        /// </summary>
        /// <param name="oldQualifiedName">The old qualified name.</param>
        protected override string MutateOldQualifiedNameToNewQualifiedName(string oldQualifiedName)
        {
            // Example: "A = B, C = D" splits into "A = B" and " C = D".
            string[] keyValuePairs = StringUtilities.SplitOnUnescapedCharacter(',', oldQualifiedName);
            List<string> mutatedKeyValuePairs = new();
            foreach (string keyValuePair in keyValuePairs)
            {
                // Each pair needs a " = " so that index 1 exists; trimming removes the space left
                // after each comma.
                string[] keyValued = keyValuePair.Split(new[] { EscapeString }, StringSplitOptions.None)
                    .Select(item => item.Trim()).ToArray();

                keyValued[0] = MutateHardwareResourceName(MutateDelimiter(MutateEncoding(keyValued[0])));
                keyValued[1] = MutateHardwareResourceName(MutateDelimiter(MutateEncoding(keyValued[1])));

                mutatedKeyValuePairs.Add(string.Join(EscapeString, keyValued));
            }
            // Pairs are rejoined with ", ", so output spacing is uniform whatever the input had.
            return string.Join(", ", mutatedKeyValuePairs);
        }

        private string MutateHardwareResourceName(string resourceName)
        {
            var splitByDotGrsc = resourceName.Split(new[] { ".grsc" }, StringSplitOptions.None);

            if (splitByDotGrsc.Length == 2)
            {
                // Runs only when ".grsc" occurs exactly once; the literal is two backslash
                // characters. Example: "R.grsc\\Y", with \\ as two backslashes, splits into "" and
                // "Y" and becomes "R.grsc/Y".
                var splitByDoubleSlash = splitByDotGrsc[1].Split(new[] { "\\\\" }, StringSplitOptions.None);

                if (splitByDoubleSlash.Length > 1)
                {
                    var srcPathSection = string.Join("/", splitByDoubleSlash);
                    return splitByDotGrsc[0] + ".grsc" + srcPathSection;
                }
            }

            // Unchanged when ".grsc" is absent or repeated, or no double backslash follows it.
            return resourceName;
        }
    }
}
