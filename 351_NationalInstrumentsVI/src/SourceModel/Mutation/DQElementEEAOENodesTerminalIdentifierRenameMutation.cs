using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.VI.SourceModel.Mutation
{
    /// <area>DQ Element</area>
    /// <things_to_know>
    ///  The LabVIEW function mutated is defined in the LabVIEW.VI namespace
    /// </things_to_know>
    internal class DQElementEEAOENodesTerminalIdentifierRenameMutation : TerminalIdentifierRenameMutation
    {
        /// <summary>
        /// Creator.
        /// </summary>
        /// <param name="version">Mutator version</param>
        /// <param name="dateAdded">The DateTime when this mutation was added in UTC.</param>
        public DQElementEEAOENodesTerminalIdentifierRenameMutation(Version version, DateTime dateAdded)
            : base(_mutationInfo, version, dateAdded, MutationAttributes.IsPersistent)
        {
        }

        /// <summary>
        ///  The mutation info for DeqElement and EnqOppositeEnd nodes
        /// </summary>
        private static readonly Dictionary<XName, IEnumerable<TerminalRenameMutationInfo>> _mutationInfo
            = new Dictionary<XName, IEnumerable<TerminalRenameMutationInfo>>
            {
                {
                    XName.Get("DequeueElement",
                        "http://www.ni.com/LabVIEW.VI"),
                    new[]
                        {
                            new TerminalRenameMutationInfo("timeout in ms (-1\\)", "timeout in ms"),
                            new TerminalRenameMutationInfo("error in (no error\\)","error in")                            
                        }
                },
                {
                    XName.Get("EnqueueElementAtOppositeEnd",
                        "http://www.ni.com/LabVIEW.VI"),
                    new[]
                        {
                            new TerminalRenameMutationInfo("timeout in ms (-1\\)", "timeout in ms"),
                            new TerminalRenameMutationInfo("error in (no error\\)","error in")
                        }
                }
            };
        
    }
}
