/*
 * Supplies the base terminal-rename mutation with a fixed table of old-to-new terminal identifiers
 * for six variant node kinds, keyed by their XML element names in the LabVIEW.VI namespace. The
 * constructor forwards that table, together with the caller's version and date, and marks the
 * mutation NoBackward. All instances share the same static table, so the constructor only picks
 * when the mutation applies, not what it renames.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.VI.SourceModel.Mutation
{
    /// <summary>
    /// A mutation for updating older terminal identifiers to new ones regarding variant nodes.
    /// </summary>
    internal class VariantNodesTerminalIdentifierRenameMutation : TerminalIdentifierRenameMutation
    {
        /// <summary>
        /// The constructor for <see cref="VariantNodesTerminalIdentifierRenameMutation"/>.
        /// </summary>
        /// <param name="version">The version to apply the mutation in.</param>
        /// <param name="dateAdded">The date that this version was released at.</param>
        public VariantNodesTerminalIdentifierRenameMutation(Version version, DateTime dateAdded)
            : base(_mutationInfo, version, dateAdded, DynamicProperties.MutationAttributes.NoBackward)
        {
        }

        /// <summary>
        /// Static initializers run before the first instance is built, so the table is ready when
        /// the constructor passes it to the base class. In each pair the first string is the older
        /// identifier and the second is the newer one; for example "Type String" pairs with "type
        /// string". Under GetVariantAttribute, both "Duplicate value" and "duplicate variant" pair
        /// with "variant out". The "error in" entries are verbatim strings, so the backslash before
        /// the closing parenthesis is kept as a literal character.
        /// </summary>
        private static readonly Dictionary<XName, IEnumerable<TerminalRenameMutationInfo>> _mutationInfo = new Dictionary<XName, IEnumerable<TerminalRenameMutationInfo>>
        {
            {   // Variant To Data.vi
                XName.Get("VariantToData", "http://www.ni.com/LabVIEW.VI"),
                new[]
                {
                    new TerminalRenameMutationInfo("Variant", "variant"),
                    new TerminalRenameMutationInfo("Type", "type"),
                    new TerminalRenameMutationInfo("Data", "data")
                }
            },
            {   // Variant To Flattened Byte Array.vi
                XName.Get("VariantToFlattenedByteArray", "http://www.ni.com/LabVIEW.VI"),
                new[]
                {
                    new TerminalRenameMutationInfo("Variant", "variant"),
                    new TerminalRenameMutationInfo("Type String", "type string"),
                    new TerminalRenameMutationInfo("Data String", "data string")
                }
            },
            {   // Set Variant Attribute.vi
                XName.Get("SetVariantAttribute", "http://www.ni.com/LabVIEW.VI"),
                new[]
                {
                    new TerminalRenameMutationInfo("Replaced", "replaced"),
                    new TerminalRenameMutationInfo("Variant Out", "variant out"),
                    new TerminalRenameMutationInfo(@"error in (no error\)", "error in"),
                    new TerminalRenameMutationInfo("Value", "value"),
                    new TerminalRenameMutationInfo("Name", "name"),
                    new TerminalRenameMutationInfo("Variant", "variant")
                }
            },
            {   // Get Variant Attribute.vi
                XName.Get("GetVariantAttribute", "http://www.ni.com/LabVIEW.VI"),
                new[]
                {
                    new TerminalRenameMutationInfo(@"error in (no error\)", "error in"),
                    new TerminalRenameMutationInfo("Default value", "default value"),
                    new TerminalRenameMutationInfo("Name", "name"),
                    new TerminalRenameMutationInfo("Names", "names"),
                    new TerminalRenameMutationInfo("Values", "values"),
                    new TerminalRenameMutationInfo("Variant", "variant"),
                    new TerminalRenameMutationInfo("Duplicate value", "variant out"),
                    new TerminalRenameMutationInfo("duplicate variant", "variant out"),
                }
            },
            {   // Delete Variant Attribute.vi
                XName.Get("DeleteVariantAttribute", "http://www.ni.com/LabVIEW.VI"),
                new[]
                {
                    new TerminalRenameMutationInfo("Found", "found"),
                    new TerminalRenameMutationInfo("Variant Out", "variant out"),
                    new TerminalRenameMutationInfo(@"error in (no error\)", "error in"),
                    new TerminalRenameMutationInfo("Names", "names"),
                    new TerminalRenameMutationInfo("Variant In", "variant in")
                }
            },
            {   // Flattened Byte Array To Variant.vi
                XName.Get("FlattenedByteArrayToVariant", "http://www.ni.com/LabVIEW.VI"),
                new[]
                {
                    new TerminalRenameMutationInfo("Variant Out", "variant out"),
                    new TerminalRenameMutationInfo(@"error in (no error\)", "error in"),
                    new TerminalRenameMutationInfo("Data String", "data string"),
                    new TerminalRenameMutationInfo("Type String", "type string")
                }
            }
        };
    }
}
