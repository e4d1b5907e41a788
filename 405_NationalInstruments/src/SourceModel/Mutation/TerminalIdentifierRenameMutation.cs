using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;

// Written new (no part declares it): the base of the file upgrades that rename the terminals of nodes (351's and 258's
// *TerminalIdentifierRenameMutation classes hand it their renames, keyed by the node's XML name). It works as
// VirtualInstrumentTerminalIdMutation does for method calls: the node's Terminal ids and the wire joints that name them.
namespace NationalInstruments.SourceModel.Mutation
{
    /// <summary>
    /// Renames the terminal identifiers of the nodes of given XML names: each such node's terminals, and the joints of the
    /// wires connected to them ("(nodeId:terminalId)").
    /// </summary>
    public class TerminalIdentifierRenameMutation : IXmlMutation
    {
        private static readonly XName _idXName = XName.Get("Id");
        private static readonly XName _terminalXName = XName.Get("Terminal", "http://www.ni.com/PlatformFramework");
        private static readonly XName _wireXName = XName.Get("Wire", "http://www.ni.com/PlatformFramework");
        private static readonly XName _jointsXName = XName.Get("Joints");

        private readonly Dictionary<XName, IEnumerable<TerminalRenameMutationInfo>> _mutationInfo;

        /// <summary>
        /// Initializes the mutation.
        /// </summary>
        /// <param name="mutationInfo">The terminal renames, keyed by the XML name of the nodes they apply to.</param>
        /// <param name="version">The version the mutation brings a file to.</param>
        /// <param name="dateAdded">The date the mutation was added.</param>
        /// <param name="attributes">The mutation's attributes.</param>
        public TerminalIdentifierRenameMutation(Dictionary<XName, IEnumerable<TerminalRenameMutationInfo>> mutationInfo, Version version, DateTime dateAdded, MutationAttributes attributes)
        {
            _mutationInfo = mutationInfo;
            Version = version;
            DateAdded = dateAdded;
            Attributes = attributes;
        }

        /// <inheritdoc />
        public MutationAttributes Attributes { get; }

        /// <inheritdoc />
        public Version Version { get; }

        /// <inheritdoc />
        public DateTime DateAdded { get; }

        /// <inheritdoc />
        public bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            return Mutate(rootElement, true);
        }

        /// <inheritdoc />
        public bool MutateBackward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            return Mutate(rootElement, false);
        }

        private bool Mutate(XElement rootElement, bool forward)
        {
            var modified = false;
            var renamesByNodeId = new Dictionary<string, IEnumerable<TerminalRenameMutationInfo>>();
            foreach (var node in rootElement.DescendantsAndSelf().Where(element => _mutationInfo.ContainsKey(element.Name)).ToList())
            {
                var renames = _mutationInfo[node.Name];
                var nodeId = node.Attribute(_idXName);
                if (nodeId != null)
                {
                    renamesByNodeId[nodeId.Value] = renames;
                }
                foreach (var terminalId in node.Descendants(_terminalXName).Select(terminal => terminal.Attribute(_idXName)).Where(id => id != null))
                {
                    var rename = renames.FirstOrDefault(info => (forward ? info.OldTerminalIdentifier : info.NewTerminalIdentifier) == terminalId.Value);
                    if (rename != null)
                    {
                        terminalId.SetValue(forward ? rename.NewTerminalIdentifier : rename.OldTerminalIdentifier);
                        modified = true;
                    }
                }
            }

            if (renamesByNodeId.Count == 0)
            {
                return modified;
            }
            foreach (var joints in rootElement.Descendants(_wireXName).Select(wire => wire.Attribute(_jointsXName)).Where(joints => joints != null))
            {
                var value = joints.Value;
                foreach (var node in renamesByNodeId)
                {
                    var jointPrefix = string.Format(CultureInfo.InvariantCulture, "({0}:", node.Key);
                    if (!value.Contains(jointPrefix))
                    {
                        continue;
                    }
                    // Placeholders keep a later rename from matching a joint an earlier one already rewrote.
                    var pending = new List<string>();
                    foreach (var rename in node.Value)
                    {
                        var from = jointPrefix + (forward ? rename.OldTerminalIdentifier : rename.NewTerminalIdentifier) + ")";
                        var to = jointPrefix + (forward ? rename.NewTerminalIdentifier : rename.OldTerminalIdentifier) + ")";
                        value = value.Replace(from, jointPrefix + "\u0001" + pending.Count.ToString(CultureInfo.InvariantCulture) + ")");
                        pending.Add(to);
                    }
                    for (var i = 0; i < pending.Count; i++)
                    {
                        value = value.Replace(jointPrefix + "\u0001" + i.ToString(CultureInfo.InvariantCulture) + ")", pending[i]);
                    }
                }
                if (value != joints.Value)
                {
                    joints.SetValue(value);
                    modified = true;
                }
            }
            return modified;
        }
    }
}
