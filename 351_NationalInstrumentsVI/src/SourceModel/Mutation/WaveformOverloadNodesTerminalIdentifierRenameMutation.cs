/*
 * Supplies the base terminal-identifier rename mutation with a fixed table of terminal renames for
 * three waveform node element types, and marks the mutation to apply when a document is opened.
 * The constructor only forwards that shared static table, the given version and date, and the
 * apply-on-open attribute; the class keeps no other state.
 */
using NationalInstruments.SourceModel.Mutation;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace NationalInstruments.VI.SourceModel.Mutation
{
    /// <summary>
    /// Mutation for renames required for the waveform overload nodes.
    /// </summary>
    internal class WaveformOverloadNodesTerminalIdentifierRenameMutation : TerminalIdentifierRenameMutation
    {
        /// <summary>
        /// Creates a new rename mutation with the given information.
        /// </summary>
        public WaveformOverloadNodesTerminalIdentifierRenameMutation(Version version, DateTime dateAdded) : base(_mutationInfo, version, dateAdded, DynamicProperties.MutationAttributes.ShouldApplyOnOpen)
        {
        }

        #region Rename Data

        /// <summary>
        /// Keyed by each node's XML element name in the LabView 2009 namespace; each value lists
        /// identifier string pairs for that node's terminals, two of them for WaveformIndexArray.
        /// The verbatim @"...\)" and the escaped "\\)" both produce a literal backslash before the
        /// closing parenthesis, so these strings must keep that character exactly.
        /// </summary>
        private static readonly Dictionary<XName, IEnumerable<TerminalRenameMutationInfo>> _mutationInfo = new Dictionary<XName, IEnumerable<TerminalRenameMutationInfo>>()
        {
            {
                XName.Get("WaveformComplexToPolar", XmlConstants.LabViewNamespaceV2009),
                new []
                {
                    new TerminalRenameMutationInfo(@"r * e^(i*theta\)", "z"),
                }
            },
            {
                XName.Get("WaveformIndexArray", XmlConstants.LabViewNamespaceV2009),
                new []
                {
                    new TerminalRenameMutationInfo("c0t0v", "index"),
                    new TerminalRenameMutationInfo("c0out", "element"),
                }
            },
            {
                XName.Get("WaveformArraySize", XmlConstants.LabViewNamespaceV2009),
                new []
                {
                    new TerminalRenameMutationInfo("size", "size(s\\)"),
                }
            }
        };

        #endregion Rename Data
    }
}
