using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.VI.SourceModel.Mutation
{
    /// <area>Notifier Create</area>
    /// <things_to_know>
    ///  The LabVIEW function mutated is defined in the LabVIEW.VI namespace
    /// </things_to_know>
    internal class NotifierNodesTerminalIdentifierRenameMutation : TerminalIdentifierRenameMutation
    {
        /// <summary>
        /// Creator.
        /// </summary>
        /// <param name="version">Mutator version</param>
        /// <param name="dateAdded">The DateTime when this mutation was added in UTC.</param>
        public NotifierNodesTerminalIdentifierRenameMutation(Version version, DateTime dateAdded)
            : base(_mutationInfo, version, dateAdded, MutationAttributes.IsPersistent)
        {
        }

        /// <summary>
        ///  The info in how to mutate the terminals of the notifier nodes.
        /// </summary>
        private static readonly Dictionary<XName, IEnumerable<TerminalRenameMutationInfo>> _mutationInfo
            = new Dictionary<XName, IEnumerable<TerminalRenameMutationInfo>>
        {
            {
                XName.Get("WaitOnNotification",
                    "http://www.ni.com/LabVIEW.VI"),
                new TerminalRenameMutationInfo[]
                {
                    new TerminalRenameMutationInfo("ignore previous (F\\)", "ignore previous"),
                    new TerminalRenameMutationInfo("timeout in ms (-1\\)", "timeout in milliseconds")
                }
            },
            {
                XName.Get("WaitOnNotificationFromMultiple",
                    "http://www.ni.com/LabVIEW.VI"),
                new TerminalRenameMutationInfo[]
                {
                    new TerminalRenameMutationInfo("ignore previous (F\\)", "ignore previous"), 
                    new TerminalRenameMutationInfo("timeout in ms (-1\\)", "timeout in milliseconds")
                }
            },
            {
                XName.Get("WaitOnNotificationWithNotifierHistory",
                    "http://www.ni.com/LabVIEW.VI"),
                new[]
                {
                    new TerminalRenameMutationInfo("ignore previous (F\\)", "ignore previous"),
                    new TerminalRenameMutationInfo("timeout in ms (-1\\)", "timeout in milliseconds")
                }
            },
            {
                XName.Get("WaitOnNotificationFromMultipleWithNotifierHistory",
                    "http://www.ni.com/LabVIEW.VI"),
                new[]
                {
                    new TerminalRenameMutationInfo("ignore previous (F\\)", "ignore previous"),
                    new TerminalRenameMutationInfo("timeout in ms (-1\\)", "timeout in milliseconds")
                }
            },
            {
                XName.Get("WaitOnOccurrence",
                    "http://www.ni.com/LabVIEW.VI"),
                new[]
                {
                    new TerminalRenameMutationInfo("ignore previous (T\\)", "ignore previous"),
                    new TerminalRenameMutationInfo("ms timeout", "timeout in milliseconds")
                }
            },
            {
                XName.Get("ObtainNotifier",
                    "http://www.ni.com/LabVIEW.VI"),
                new[]
                {
                    new TerminalRenameMutationInfo("create if not found?", "create if not found")
                }
            },
            {
                XName.Get("GetNotifierStatus",
                "http://www.ni.com/LabVIEW.VI"),
                new[]
                {
                    new TerminalRenameMutationInfo("# waiting", "number waiting")
                }
            },
            {
                XName.Get("ReleaseNotifier",
                    "http://www.ni.com/LabVIEW.VI"),
                new[]
                {
                    new TerminalRenameMutationInfo("force destroy? (F\\)", "force destroy")
                }
            }
        };
    }
}
