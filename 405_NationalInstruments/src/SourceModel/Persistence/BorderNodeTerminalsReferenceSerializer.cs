using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// Writes and reads the terminals of a border node whose terminals vary (a shift register's history, a stacked
    /// structure's tunnel with a terminal for each frame): each terminal by its identifier, "@k" when it faces the k-th
    /// nested diagram of its structure, and "=Id" with the identifier of the wire's end it is wired to, separated by ';'.
    /// A read makes the terminals the border node lacks, in order; once the parse is done each one faces its nested
    /// diagram again and is wired again to the wire's end of that identifier on one of the structure's diagrams.
    /// Written new: declared in no part; the VI model's variable border nodes (351's shift registers, stacked structure
    /// and flat sequence tunnels, in-place element posers) expose their terminals through it, as nodes do through
    /// <see cref="NodeTerminalsReferenceSerializer"/>.
    /// </summary>
    public sealed class BorderNodeTerminalsReferenceSerializer : BasePropertySerializer
    {
        private const char EntrySeparator = ';';
        private const char IdSeparator = '=';
        private const char DiagramSeparator = '@';

        /// <inheritdoc />
        public override void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
        {
            var entries = Terminals(value).Select(terminal =>
            {
                var entry = terminal.TerminalIdentifier ?? string.Empty;
                var nestedDiagram = terminal.IsInner ? terminal.Diagram as NestedDiagram : null;
                if (nestedDiagram != null && nestedDiagram.Index >= 0)
                {
                    entry += DiagramSeparator + nestedDiagram.Index.ToString(System.Globalization.CultureInfo.InvariantCulture);
                }
                var wireEnd = terminal.ConnectedTerminal as Content;
                return wireEnd == null ? entry : entry + IdSeparator + wireEnd.Identifier.ToParsableString();
            });
            generator.WriteValue(string.Join(EntrySeparator.ToString(), entries));
        }

        /// <inheritdoc />
        public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
        {
            value = null;
            var text = parser.PropertyValue;
            var borderNode = parser.Owner as BorderNode;
            if (text == null || borderNode == null)
            {
                return false;
            }
            var existing = borderNode.BorderNodeTerminals.ToList();
            var entries = text.Length == 0 ? new string[0] : text.Split(EntrySeparator);
            var fixups = new List<KeyValuePair<BorderNodeTerminal, KeyValuePair<int, IdContainer>>>();
            for (int i = 0; i < entries.Length; ++i)
            {
                var entry = entries[i];
                IdContainer container = null;
                var idAt = entry.LastIndexOf(IdSeparator);
                if (idAt >= 0)
                {
                    ContentId id;
                    if (!ContentId.TryParse(entry.Substring(idAt + 1).Trim(), out id))
                    {
                        return false;
                    }
                    container = new IdContainer(id);
                    // A merge gives the merged contents new identifiers: the reference follows its wire end's.
                    if (parser.ParseReason == ParseReason.Merge)
                    {
                        parser.RegisterIdentifierFixup(container);
                    }
                    entry = entry.Substring(0, idAt);
                }
                int diagramIndex = -1;
                var diagramAt = entry.LastIndexOf(DiagramSeparator);
                if (diagramAt >= 0 && int.TryParse(entry.Substring(diagramAt + 1), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out diagramIndex))
                {
                    entry = entry.Substring(0, diagramAt);
                }
                else
                {
                    diagramIndex = -1;
                }
                var terminal = i < existing.Count ? existing[i] : null;
                if (terminal == null)
                {
                    terminal = new BorderNodeTerminal();
                    borderNode.AddComponent(terminal);
                }
                terminal.TerminalIdentifier = entry;
                fixups.Add(new KeyValuePair<BorderNodeTerminal, KeyValuePair<int, IdContainer>>(terminal, new KeyValuePair<int, IdContainer>(diagramIndex, container)));
            }
            if (fixups.Any())
            {
                parser.RegisterPostParseFixup((element, services) => Connect(element as BorderNode, fixups));
            }
            value = borderNode.BorderNodeTerminals.ToList();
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

        private static IEnumerable<BorderNodeTerminal> Terminals(object value)
        {
            return (value as IEnumerable<Terminal>)?.OfType<BorderNodeTerminal>() ?? Enumerable.Empty<BorderNodeTerminal>();
        }

        // Each terminal faces its nested diagram again, then is wired to its wire's end on one of the structure's diagrams.
        private static void Connect(BorderNode borderNode, IEnumerable<KeyValuePair<BorderNodeTerminal, KeyValuePair<int, IdContainer>>> fixups)
        {
            var structure = borderNode?.Structure;
            if (structure == null)
            {
                return;
            }
            var nestedDiagrams = structure.NestedDiagrams.ToList();
            var wireEnds = structure.RelatedDiagrams.SelectMany(diagram => diagram.Wires).SelectMany(wire => wire.Terminals).ToList();
            foreach (var fixup in fixups)
            {
                var terminal = fixup.Key;
                int diagramIndex = fixup.Value.Key;
                if (diagramIndex >= 0 && diagramIndex < nestedDiagrams.Count)
                {
                    terminal.AssociatedDiagram = nestedDiagrams[diagramIndex];
                }
                var container = fixup.Value.Value;
                var wireEnd = container == null ? null : wireEnds.FirstOrDefault(end => end.Identifier == container.Identifier);
                if (wireEnd != null && wireEnd.ConnectedTerminal == null)
                {
                    wireEnd.ConnectedWireableTerminal = terminal;
                }
            }
        }
    }
}
