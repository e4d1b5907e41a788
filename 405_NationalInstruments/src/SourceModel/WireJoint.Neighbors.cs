using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

// Written new: a joint's neighbours written with it (the identifiers of its adjacent joints, and of the wire terminal
// that ends at it), so that a wire read back keeps its shape.
namespace NationalInstruments.SourceModel
{
    public partial class WireJoint
    {
        /// <summary>The joints adjacent to this one, written by their identifiers and joined again once the parse is done.</summary>
        public static readonly PropertySymbol AdjacentJointsPropertySymbol = ExposeStaticProperty<WireJoint>(
            nameof(AdjacentJoints), joint => joint.AdjacentJoints.Cast<Content>().ToList(), JoinedAfterParse, new NeighborsSerializer(false), null);

        /// <summary>The wire terminal that ends at this joint, written by its identifier and found again once the parse is done.</summary>
        public static readonly PropertySymbol TerminalPropertySymbol = ExposeStaticProperty<WireJoint>(
            nameof(Terminal), joint => joint.Terminal == null ? new List<Content>() : new List<Content> { joint.Terminal }, JoinedAfterParse, new NeighborsSerializer(true), null);

        // The value read is not set: the joint is joined to the contents it names once the parse is done.
        private static void JoinedAfterParse(WireJoint joint, object value)
        {
        }

        /// <summary>Writes contents of a joint's wire as their identifiers, separated by ';', and finds them again after a parse.</summary>
        private sealed class NeighborsSerializer : BasePropertySerializer
        {
            private const char Separator = ';';
            private readonly bool _terminal;

            public NeighborsSerializer(bool terminal)
            {
                _terminal = terminal;
            }

            public override void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
            {
                generator.WriteValue(string.Join(Separator.ToString(), Contents(value).Select(c => c.Identifier.ToParsableString())));
            }

            public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
            {
                value = null;
                if (parser.PropertyValue == null)
                {
                    return false;
                }
                var containers = new List<IdContainer>();
                foreach (var entry in parser.PropertyValue.Split(new[] { Separator }, System.StringSplitOptions.RemoveEmptyEntries))
                {
                    ContentId id;
                    if (!ContentId.TryParse(entry.Trim(), out id))
                    {
                        return false;
                    }
                    var container = new IdContainer(id);
                    if (parser.ParseReason == ParseReason.Merge)
                    {
                        parser.RegisterIdentifierFixup(container);
                    }
                    containers.Add(container);
                }
                parser.RegisterPostParseFixup((element, services) => Join(element as WireJoint, containers, _terminal));
                return true;
            }

            public override bool IsSet(SerializablePropertySymbol symbol, Element element, object currentValue, object defaultValue)
            {
                return Contents(currentValue).Any();
            }

            private static IEnumerable<Content> Contents(object value)
            {
                return (value as IEnumerable<Content>) ?? Enumerable.Empty<Content>();
            }

            private static void Join(WireJoint joint, IEnumerable<IdContainer> containers, bool terminal)
            {
                var wire = joint?.Wire;
                if (wire == null)
                {
                    return;
                }
                foreach (var container in containers)
                {
                    var found = wire.Components.OfType<Content>().FirstOrDefault(c => c.Identifier == container.Identifier);
                    if (terminal && found is WireTerminal wireTerminal)
                    {
                        joint.Terminal = wireTerminal;
                    }
                    else if (!terminal && found is WireJoint adjacent && !ReferenceEquals(adjacent, joint) && !joint.IsAdjacent(adjacent))
                    {
                        Link(joint, adjacent);
                    }
                }
            }
        }
    }
}
