using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.VI.SourceModel.Mutation
{
    /// <area>Static VI Reference</area>
    /// <things_to_know>
    ///  The Mutation updates parent vi and project to changed static VI reference constant (miss compiled but renamed parameter)
    /// </things_to_know>
    internal class StaticVIReferenceTerminalNameMutation : TerminalIdentifierRenameMutation
    {
        /// <summary>
        /// Creator.
        /// </summary>
        /// <param name="version">Mutator version</param>
        /// <param name="dateAdded">The DateTime when this mutation was added in UTC.</param>
        public StaticVIReferenceTerminalNameMutation(Version version, DateTime dateAdded)
            : base(_mutationInfo, version, dateAdded, MutationAttributes.IsPersistent)
        {
        }

        /// <summary>
        /// This renames a parameter of the StaticVIReference node itself, not the label shown on a
        /// terminal. Files that refer to the old name "VIFileReference" are moved to "VIReference".
        /// </summary>
        private static readonly Dictionary<XName, IEnumerable<TerminalRenameMutationInfo>> _mutationInfo
            = new Dictionary<XName, IEnumerable<TerminalRenameMutationInfo>>
        {
            {
                XName.Get("StaticVIReference",
                    "http://www.ni.com/LabVIEW.VI"),
                new[]
                {
                    new TerminalRenameMutationInfo("VIFileReference", "VIReference")
                }
            }
        };
    }
}
