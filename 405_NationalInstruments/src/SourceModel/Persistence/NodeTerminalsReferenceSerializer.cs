using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// Writes and reads the terminals of a node (the "Terminals" property of <see cref="Node.ExposeFixedNodeTerminalsProperty{T}"/>
    /// and <see cref="Node.ExposeReadOnlyVariableNodeTerminalsProperty{T}"/>): each terminal by its identifier, with the
    /// identifier of the wire's end it is wired to, "Name=Id" (a terminal that is not wired is written by its name
    /// alone), separated by ';'. The node makes its terminals itself, so a read names no new terminal: once the parse
    /// is done, each named terminal of the node is wired again to the wire's end of that identifier on the node's diagram.
    /// Written new: declared in no part; the nodes of 238, 258, 309, 351 and 381 expose their terminals through it.
    /// </summary>
    public sealed class NodeTerminalsReferenceSerializer : BasePropertySerializer
    {
        private const char EntrySeparator = ';';
        private const char IdSeparator = '=';

        /// <summary>Initializes a new instance of the <see cref="NodeTerminalsReferenceSerializer"/> class.</summary>
        /// <param name="connectedOnly">Whether only the wired terminals are written (else all of them).</param>
        public NodeTerminalsReferenceSerializer(bool connectedOnly)
            : this(connectedOnly, false)
        {
        }

        /// <summary>Initializes a new instance of the <see cref="NodeTerminalsReferenceSerializer"/> class.</summary>
        /// <param name="connectedOnly">Whether only the wired terminals are written (else all of them).</param>
        /// <param name="useContentId">Whether each terminal is named by its content identifier (terminals that are
        /// contents saved with their node, such as a system hardware's) instead of its terminal identifier.</param>
        public NodeTerminalsReferenceSerializer(bool connectedOnly, bool useContentId)
        {
            ConnectedOnly = connectedOnly;
            UseContentId = useContentId;
        }

        /// <summary>Gets whether each terminal is named by its content identifier.</summary>
        public bool UseContentId { get; }

        /// <summary>Gets whether only the wired terminals are written.</summary>
        public bool ConnectedOnly { get; }

        /// <inheritdoc />
        public override void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
        {
            var entries = Terminals(value).Select(terminal =>
            {
                var wireEnd = terminal.ConnectedTerminal as Content;
                var name = NameOf(terminal);
                return wireEnd == null ? name : name + IdSeparator + wireEnd.Identifier.ToParsableString();
            });
            generator.WriteValue(string.Join(EntrySeparator.ToString(), entries));
        }

        /// <inheritdoc />
        public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
        {
            value = null;
            var text = parser.PropertyValue;
            if (text == null)
            {
                return false;
            }
            var connections = new List<KeyValuePair<string, IdContainer>>();
            foreach (var entry in text.Split(new[] { EntrySeparator }, System.StringSplitOptions.RemoveEmptyEntries))
            {
                var separator = entry.LastIndexOf(IdSeparator);
                if (separator < 0)
                {
                    continue;
                }
                ContentId id;
                if (!ContentId.TryParse(entry.Substring(separator + 1).Trim(), out id))
                {
                    return false;
                }
                var container = new IdContainer(id);
                // A merge gives the merged contents new identifiers: the reference follows its wire end's.
                if (parser.ParseReason == ParseReason.Merge)
                {
                    parser.RegisterIdentifierFixup(container);
                }
                var name = entry.Substring(0, separator);
                if (UseContentId && parser.ParseReason == ParseReason.Merge && ContentId.TryParse(name, out var terminalId))
                {
                    // The terminal's own identifier changes in a merge too: the name follows it.
                    var terminalContainer = new IdContainer(terminalId);
                    parser.RegisterIdentifierFixup(terminalContainer);
                    connections.Add(new KeyValuePair<string, IdContainer>(null, terminalContainer));
                }
                connections.Add(new KeyValuePair<string, IdContainer>(name, container));
            }
            if (connections.Any())
            {
                parser.RegisterPostParseFixup((element, services) => Connect(element as Node, Pair(connections)));
            }
            value = (parser.Owner as Node)?.NodeTerminals.ToList();
            return true;
        }

        /// <inheritdoc />
        public override bool IsSet(SerializablePropertySymbol symbol, Element element, object currentValue, object defaultValue)
        {
            return Terminals(currentValue).Any();
        }

        /// <inheritdoc />
        public override bool AreEqual(object sourceValue, object targetValue)
        {
            return Terminals(sourceValue).Select(t => t.TerminalIdentifier).SequenceEqual(Terminals(targetValue).Select(t => t.TerminalIdentifier));
        }

        private IEnumerable<NodeTerminal> Terminals(object value)
        {
            var terminals = (value as IEnumerable<NodeTerminal>) ?? Enumerable.Empty<NodeTerminal>();
            return ConnectedOnly ? terminals.Where(terminal => terminal.Connected) : terminals;
        }

        private string NameOf(NodeTerminal terminal)
        {
            return UseContentId ? terminal.Identifier.ToParsableString() : terminal.TerminalIdentifier;
        }

        // A merged terminal's name entry (null key) precedes its connection: the connection takes the terminal's new id.
        private IEnumerable<KeyValuePair<string, IdContainer>> Pair(IEnumerable<KeyValuePair<string, IdContainer>> connections)
        {
            IdContainer renamed = null;
            foreach (var connection in connections)
            {
                if (connection.Key == null)
                {
                    renamed = connection.Value;
                    continue;
                }
                yield return new KeyValuePair<string, IdContainer>(renamed != null ? renamed.Identifier.ToParsableString() : connection.Key, connection.Value);
                renamed = null;
            }
        }

        private void Connect(Node node, IEnumerable<KeyValuePair<string, IdContainer>> connections)
        {
            var wireEnds = node?.OwningDiagram?.Wires.SelectMany(wire => wire.Terminals).ToList();
            if (wireEnds == null)
            {
                return;
            }
            foreach (var connection in connections)
            {
                var terminal = node.NodeTerminals.FirstOrDefault(t => NameOf(t) == connection.Key);
                var wireEnd = wireEnds.FirstOrDefault(end => end.Identifier == connection.Value.Identifier);
                if (terminal != null && wireEnd != null && wireEnd.ConnectedTerminal == null)
                {
                    wireEnd.ConnectedWireableTerminal = terminal;
                }
            }
        }
    }
}
