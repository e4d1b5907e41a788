using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.VI.SourceModel.Mutation
{
    /// <area>Queue Functions</area>
    /// <things_to_know>
    ///  The LabVIEW function mutated is defined in the LabVIEW.VI namespace
    /// </things_to_know>
    internal class QueueNodesTerminalIdentifierRenameMutation2 : TerminalIdentifierRenameMutation
    {
        /// <summary>
        /// Creator.
        /// </summary>
        /// <param name="version">Mutator version</param>
        /// <param name="dateAdded">The DateTime when this mutation was added in UTC.</param>
        public QueueNodesTerminalIdentifierRenameMutation2(Version version, DateTime dateAdded)
            : base(_mutationInfo, version, dateAdded, MutationAttributes.IsPersistent)
        {
        }

        /// <summary>
        ///  The list of info for how to mutate the queue node
        /// </summary>
        private static readonly Dictionary<XName, IEnumerable<TerminalRenameMutationInfo>> _mutationInfo
            = new Dictionary<XName, IEnumerable<TerminalRenameMutationInfo>>
            {
                {
                    XName.Get("ObtainQueue",
                        "http://www.ni.com/LabVIEW.VI"),
                    new[]
                        {
                            new TerminalRenameMutationInfo("create if not found?","create if not found"),
                        }
                },
                {
                    XName.Get("ReleaseQueue",
                        "http://www.ni.com/LabVIEW.VI"),
                    new[]
                        {
                            new TerminalRenameMutationInfo("force destroy?","force destroy"),
                        }
                },
                {
                    XName.Get("GetQueueStatus",
                        "http://www.ni.com/LabVIEW.VI"),
                    new[]
                        {
                            new TerminalRenameMutationInfo("return elements?","return elements"),
                        }
                },
            };
    }
}
