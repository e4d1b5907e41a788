using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.SourceMapping;
using NationalInstruments.Restricted.Conversion.Classic.Converters;
using System;
using System.Collections.Generic;
using System.Linq;
namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    ///  A terminal mapping implemetnation that maps terminals based on their
    ///  names and leverages <see cref="NationalInstruments.Conversion.SourceMapping.NodeMutation"/>.
    /// </summary>
    public abstract class NodeMutationTerminalMapper : INodeTerminalMapper
    {
        /// <summary>
        /// Creates an instance of the <see cref="NodeMutationTerminalMapper"/> class.
        /// </summary>
        /// <param name="node">The <see cref="NationalInstruments.Conversion.Classic.Heap.Node"/> node whose terminals will be mapped.</param>
        /// <param name="nodeMutation">The <see cref="NationalInstruments.Conversion.SourceMapping.NodeMutation"/> object to
        /// use for retrieving the destination terminal names of the source node.</param>
        protected NodeMutationTerminalMapper(Node node, NodeMutation nodeMutation)
        {
            // Only the mutation is checked here. A null node fails later, when its terminals are
            // read.
            Verifier.VerifyArgumentIsNotNull(nodeMutation, "nodeMutation");

            NodeMutation = nodeMutation;
            Node = node;
        }

        /// <summary>
        /// Maps the specified terminal names to new names.
        /// </summary>
        /// <param name="terminalNames">The existing terminal names.</param>
        /// <returns>An array of <see cref="NationalInstruments.Conversion.SourceMapping.TerminalMappingResult"/> objects, each object representing
        /// the mapping for the terminal name at the corresponding index in the <paramref name="terminalNames"/> array.</returns>
        protected abstract TerminalMappingResult[] MapTerminals(string[] terminalNames);

        /// <summary>
        /// Gets the <see cref="NationalInstruments.Conversion.SourceMapping.NodeMutation"/> object used by the mapper.
        /// </summary>
        protected NodeMutation NodeMutation
        {
            get;
        }

        /// <summary>
        /// Gets the <see cref="NationalInstruments.Conversion.Classic.Heap.Node"/> node involved in the mutation.
        /// </summary>
        protected Node Node
        {
            get;
        }

        /// <summary>
        /// Gets a collection of key/value pairs mapping the index of a terminal to its new name.
        /// This collection is used to create new terminal mappings between the old and new nodes.
        /// </summary>
        /// <returns>A collection of key/value pairs mapping the index of a terminal to its new name.</returns>
        public IEnumerable<KeyValuePair<byte, string>> GetTerminalPairs()
        {
            // This is an iterator, so mapping runs only when the result is enumerated. Nodes that
            // provide their own terminal names take precedence over each terminal's TerminalName.
            var nameProvider = Node as ITerminalNameProvider;
            Func<Terminal, string> terminalNameFunction = (nameProvider != null)
                ? nameProvider.GetTerminalName
                : t => t.TerminalName;

            // Invalid terminals become null names so that array indices stay aligned with
            // Node.Terminals.
            string[] originalTerminalNames = Node.Terminals.Select(t =>
            {
                if (!t.IsValid)
                {
                    return null;
                }
                return terminalNameFunction(t);
            }).ToArray();

            var mappedTerminalNames = MapTerminals(originalTerminalNames);

            // The result array is read index for index against Node.Terminals. The cast to byte
            // keeps only the low 8 bits, so indices past 255 wrap.
            for (int i = 0; i < mappedTerminalNames.Length; i++)
            {
                var originalTerminal = Node.Terminals[i];
                if (originalTerminal.IsValid)
                {
                    var terminalMappingResult = mappedTerminalNames[i];
                    // Unmapped and removed terminals yield no pair; only terminals with a new name
                    // produce one.
                    if (terminalMappingResult == TerminalMappingResult.UnmappedTerminal)
                    {
                        var mappingTarget = (MappingTarget)NodeMutation.Owner;
                    }
                    else if (terminalMappingResult != TerminalMappingResult.RemovedTerminal)
                    {
                        yield return new KeyValuePair<byte, string>((byte)i, terminalMappingResult.NewTerminalName);
                    }
                }
            }
        }

        /// <summary>
        /// Warns about any terminals that were removed by the node mutation.
        /// </summary>
        /// <param name="conversionMessages">The list of conversion messages to recieve logs about any terminals that were
        /// removed by the node mutation.</param>
        /// <param name="terminalMapping">The terminal mapping whose unmapped signals will be updated to reflect the removed
        /// terminals.</param>
        public void WarnAboutRemovedTerminals(IMessageLog conversionMessages, Restricted.Conversion.Classic.Converters.TerminalMapping terminalMapping)
        {
            foreach (var removedTerminal in NodeMutation.TerminalMappings.Where(terminal => terminal.RemovedInNextGen))
            {
                // When several terminals share the removed name, the recorded old index picks one,
                // and an out-of-range index picks none. A single match is used directly, and no
                // match skips the entry.
                var matchingTerminals = Node.Terminals.Where(terminal => terminal.TerminalName == removedTerminal.OldName).ToList();
                Terminal terminalWithWire = matchingTerminals.Count > 1
                    ? removedTerminal.OldIndex >= 0 && removedTerminal.OldIndex < Node.Terminals.Count
                        ? Node.Terminals[removedTerminal.OldIndex] : null
                    : matchingTerminals.FirstOrDefault();
                if (terminalWithWire != null)
                {
                    // Removal is marked even for unwired terminals, but only wired ones log a
                    // message.
                    terminalMapping.MarkTerminalRemoved(terminalWithWire);
                    if (terminalWithWire.OwnerSignal != null)
                    {
                        conversionMessages.LogMessage(ConversionMessageFactory.WiredTerminalNoLongerExists());
                    }
                }
            }
        }
    }

    /// <summary>
    /// A <see cref="NodeMutationTerminalMapper"/> implementation that maps terminals
    /// by name and leverages <see cref="NationalInstruments.Conversion.SourceMapping.NodeMutation"/>.
    /// </summary>
    public class NodeMutationTerminalMapperByName : NodeMutationTerminalMapper
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NodeMutationTerminalMapperByName"/> class.
        /// </summary>
        /// <param name="node">The <see cref="NationalInstruments.Conversion.Classic.Heap.Node"/> node whose terminals will be mapped.</param>
        /// <param name="nodeMutation">The <see cref="NationalInstruments.Conversion.SourceMapping.NodeMutation"/> object to
        ///  use for retrieving the destination terminal names of the source node.</param>
        public NodeMutationTerminalMapperByName(Node node, NodeMutation nodeMutation) : base(node, nodeMutation)
        {
        }

        /// <summary>
        /// Maps the specified terminal names by name to the names that they were mapped to in the <see cref="NationalInstruments.Conversion.SourceMapping.NodeMutation"/> object
        /// passed in to the mapper's constructor.
        /// </summary>
        /// <param name="terminalNames">The existing terminal names.</param>
        /// <returns>An array of <see cref="NationalInstruments.Conversion.SourceMapping.TerminalMappingResult"/> objects, each object representing
        /// the mapping for the terminal name at the corresponding index in the <paramref name="terminalNames"/> array.</returns>
        protected override TerminalMappingResult[] MapTerminals(string[] terminalNames)
        {
            // Each name is looked up by name in the mutation's mappings.
            return NodeMutation.MapTerminalNamesByName(terminalNames);
        }
    }

    /// <summary>
    /// A <see cref="NodeMutationTerminalMapper"/> implementation that maps terminals
    /// by index and leverages <see cref="NationalInstruments.Conversion.SourceMapping.NodeMutation"/>.
    /// </summary>
    public class NodeMutationTerminalMapperByIndex : NodeMutationTerminalMapper
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NodeMutationTerminalMapperByIndex"/> class.
        /// </summary>
        /// <param name="node">The <see cref="NationalInstruments.Conversion.Classic.Heap.Node"/> node whose terminals will be mapped.</param>
        /// <param name="nodeMutation">The <see cref="NationalInstruments.Conversion.SourceMapping.NodeMutation"/> object to
        ///  use for retrieving the destination terminal names of the source node.</param>
        public NodeMutationTerminalMapperByIndex(Node node, NodeMutation nodeMutation) : base(node, nodeMutation)
        {
        }

        /// <inheritdoc />
        protected override TerminalMappingResult[] MapTerminals(string[] terminalNames)
        {
            // Names are mapped by their position in the array.
            return NodeMutation.MapTerminalNamesByIndex(terminalNames);
        }
    }
}
