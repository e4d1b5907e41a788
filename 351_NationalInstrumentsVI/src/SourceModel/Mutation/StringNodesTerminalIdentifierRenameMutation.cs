/*
 * Supplies the base terminal rename mutation with old-to-new terminal names for the PickLine and
 * ReplaceSubstring nodes in the LabVIEW.VI namespace, and marks the result persistent.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.VI.SourceModel.Mutation
{
    /// <area>String</area>
    /// <things_to_know>
    ///  The LabVIEW function mutated is defined in the LabVIEW.VI namespace
    /// </things_to_know>
    internal class StringNodesTerminalIdentifierRenameMutation : TerminalIdentifierRenameMutation
    {
        /// <summary>
        /// Creator.
        /// </summary>
        /// <param name="version">Mutator version</param>
        /// <param name="dateAdded">The DateTime when this mutation was added in UTC.</param>
        public StringNodesTerminalIdentifierRenameMutation(Version version, DateTime dateAdded)
            : base(_mutationInfo, version, dateAdded, MutationAttributes.IsPersistent)
        {
        }

        /// <summary>
        /// Keyed by node XName, with each entry listing the renames for that node's terminals. The
        /// PickLine old name reads string (""\) once the C# escapes are resolved. ReplaceSubstring
        /// lists offset both with and without the backslash before the closing parenthesis, giving
        /// each spelling a rename to offset.
        /// </summary>
        private static readonly Dictionary<XName, IEnumerable<TerminalRenameMutationInfo>> _mutationInfo
            = new Dictionary<XName, IEnumerable<TerminalRenameMutationInfo>>
        {
            {
                XName.Get("PickLine",
                    "http://www.ni.com/LabVIEW.VI"),
                new TerminalRenameMutationInfo[]
                {
                    new TerminalRenameMutationInfo("string (\"\"\\)", "string")
                }
            },
            {
                XName.Get("ReplaceSubstring",
                    "http://www.ni.com/LabVIEW.VI"),
                new TerminalRenameMutationInfo[]
                {
                    new TerminalRenameMutationInfo("substring (\"\"\\)", "substring"),
                    new TerminalRenameMutationInfo("offset (0\\)", "offset"),
                    new TerminalRenameMutationInfo("offset (0)", "offset")
                }
            }
        };
    }
}
