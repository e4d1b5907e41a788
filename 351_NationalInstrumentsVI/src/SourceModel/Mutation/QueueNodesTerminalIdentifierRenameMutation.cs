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
    internal class QueueNodesTerminalIdentifierRenameMutation : TerminalIdentifierRenameMutation
    {
        /// <summary>
        /// Creator.
        /// </summary>
        /// <param name="version">Mutator version</param>
        /// <param name="dateAdded">The DateTime when this mutation was added in UTC.</param>
        public QueueNodesTerminalIdentifierRenameMutation(Version version, DateTime dateAdded)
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
                            new TerminalRenameMutationInfo("name (unnamed\\)","name"),
                            new TerminalRenameMutationInfo("create if not found? (T\\)","create if not found?"),
                            new TerminalRenameMutationInfo("error in (no error\\)","error in"),
                            new TerminalRenameMutationInfo("max queue size (-1, unlimited\\)","max queue size")
                        }
                },
                {
                    XName.Get("ReleaseQueue",
                        "http://www.ni.com/LabVIEW.VI"),
                    new[]
                        {
                            new TerminalRenameMutationInfo("force destroy? (F\\)","force destroy?"),
                            new TerminalRenameMutationInfo("error in (no error\\)","error in")
                        }
                },
                {
                    XName.Get("GetQueueStatus",
                        "http://www.ni.com/LabVIEW.VI"),
                    new[]
                        {
                            new TerminalRenameMutationInfo("return elements? (F\\)","return elements?"),
                            new TerminalRenameMutationInfo("error in (no error\\)","error in")
                        }
                },
                {
                    XName.Get("EnqueueElement",
                        "http://www.ni.com/LabVIEW.VI"),
                    new[]
                        {
                            new TerminalRenameMutationInfo("timeout in ms (-1\\)","timeout in ms"),
                            new TerminalRenameMutationInfo("error in (no error\\)","error in")
                        }
                },
                {
                    XName.Get("LossyEnqueueElement",
                        "http://www.ni.com/LabVIEW.VI"),
                    new[]
                        {
                            new TerminalRenameMutationInfo("error in (no error\\)","error in")
                        }
                },
                {
                    XName.Get("PreviewQueueElement",
                        "http://www.ni.com/LabVIEW.VI"),
                    new[]
                        {
                            new TerminalRenameMutationInfo("timeout in ms (-1\\)","timeout in ms"),
                            new TerminalRenameMutationInfo("error in (no error\\)","error in")
                        }
                },
                {
                    XName.Get("FlushQueue",
                        "http://www.ni.com/LabVIEW.VI"),
                    new[]
                        {
                            new TerminalRenameMutationInfo("error in (no error\\)","error in"), 
                        }
                },
                {
                    XName.Get("ObtainNotifier",
                        "http://www.ni.com/LabVIEW.VI"),
                    new[]
                        {
                            new TerminalRenameMutationInfo("name (unnamed\\)","name"),
                            new TerminalRenameMutationInfo("create if not found? (T\\)","create if not found?"),
                            new TerminalRenameMutationInfo("error in (no error\\)","error in")
                        }
                },
                {
                    XName.Get("WaitOnOccurrence",
                        "http://www.ni.com/LabVIEW.VI"),
                    new[]
                        {
                            new TerminalRenameMutationInfo("ignore Previous (T\\)", "ignore previous"),
                            new TerminalRenameMutationInfo("ms timeOut (-1\\)", "ms timeout")
                        }
                }
            };
    }
}
