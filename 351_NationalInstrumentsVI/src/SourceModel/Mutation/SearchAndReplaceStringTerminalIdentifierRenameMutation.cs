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
    internal class SearchAndReplaceStringTerminalIdentifierRenameMutation : TerminalIdentifierRenameMutation
    {
        /// <summary>
        /// Creator.
        /// </summary>
        /// <param name="version">Mutator version</param>
        /// <param name="dateAdded">The DateTime when this mutation was added in UTC.</param>
        public SearchAndReplaceStringTerminalIdentifierRenameMutation(Version version, DateTime dateAdded)
            : base(_mutationInfo, version, dateAdded, MutationAttributes.IsPersistent)
        {
        }

        /// <summary>
        /// Unlike the other rename steps, the new names keep the "(F\\)" suffix and only drop the
        /// question mark, for example "ignore case? (F\\)" becomes "ignore case (F\\)".
        /// </summary>
        private static readonly Dictionary<XName, IEnumerable<TerminalRenameMutationInfo>> _mutationInfo
            = new Dictionary<XName, IEnumerable<TerminalRenameMutationInfo>>
        {
            {
                XName.Get("SearchAndReplaceString",
                    "http://www.ni.com/LabVIEW.VI"),
                new TerminalRenameMutationInfo[]
                {
                    new TerminalRenameMutationInfo("ignore case? (F\\)", "ignore case (F\\)"),
                    new TerminalRenameMutationInfo("replace all? (F\\)", "replace all (F\\)")
                }
            }
        };
    }
}
