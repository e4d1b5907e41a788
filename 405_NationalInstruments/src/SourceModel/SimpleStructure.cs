using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A structure with one nested diagram whose border nodes are simple tunnels (the loops, the in-place element
    /// structure). Replaced by a sibling structure (a while loop by a for loop), it hands its nested diagram's contents,
    /// its built-ins and its border nodes on to the replacement, and the wires of each mapped terminal follow.
    /// Written new: declared in no part of this generation; the members are the ones the VI model's structures (351,
    /// 381) use and override.
    /// </summary>
    public abstract class SimpleStructure : Structure
    {
        /// <summary>Gets the structure's one nested diagram.</summary>
        public NestedDiagram NestedDiagram => PrimaryNestedDiagram;

        /// <summary>Makes a simple tunnel of the given type on the structure's border.</summary>
        /// <typeparam name="T">The tunnel type.</typeparam>
        /// <returns>The tunnel.</returns>
        public T MakeSimpleTunnel<T>() where T : SimpleTunnel, new()
        {
            var tunnel = new T();
            AddComponent(tunnel);
            return tunnel;
        }

        /// <summary>
        /// Makes a border node that has come onto the structure known to it: its outside terminals stand as the
        /// structure's terminals and its inside terminals as its nested diagram's (<see cref="Structure.AddTerminalAlias"/>,
        /// <see cref="SourceModel.NestedDiagram.AddTerminalAlias"/>).
        /// </summary>
        /// <param name="borderNode">The border node.</param>
        public void AssociateBorderNodeWithSimpleStructure(BorderNode borderNode)
        {
            foreach (var terminal in borderNode.OuterTerminals.ToList())
            {
                AddTerminalAlias(terminal);
            }
            var nestedDiagram = NestedDiagram;
            if (nestedDiagram != null)
            {
                foreach (var terminal in borderNode.InnerTerminals.ToList())
                {
                    nestedDiagram.AddTerminalAlias(terminal);
                }
            }
        }

        /// <summary>
        /// Hands the structure's contents on to the structure that replaces it, where it accepts it as a sibling
        /// (<see cref="TryTransferToSiblingStructure"/>): the border nodes (<see cref="TransferBorderNodes"/>), each
        /// element of the nested diagram (<see cref="Structure.TransferViewElement"/>), then each mapped terminal's wire.
        /// </summary>
        /// <param name="destination">The replacing content.</param>
        /// <param name="options">The transfer options.</param>
        public override void TransferProperties(Content destination, PropertyTransferOptions options)
        {
            base.TransferProperties(destination, options);
            var structure = destination as SimpleStructure;
            if (structure == null || options.Reason != PropertyTransferReason.Replace || !TryTransferToSiblingStructure(structure))
            {
                return;
            }
            var mappings = TransferBorderNodes(structure, BorderNodes.ToList());
            var source = NestedDiagram;
            var target = structure.NestedDiagram;
            if (source != null && target != null)
            {
                foreach (var element in source.Components.OfType<IViewElement>().ToList())
                {
                    TransferViewElement(element, target, mappings);
                }
                foreach (var wire in source.Wires.ToList())
                {
                    source.RemoveWire(wire);
                    target.AddWire(wire);
                }
            }
            foreach (var mapping in mappings)
            {
                var connected = mapping.From?.ConnectedTerminal;
                if (connected != null && mapping.To != null)
                {
                    mapping.From.ConnectedTerminal = null;
                    mapping.To.ConnectedTerminal = connected;
                }
            }
        }

        /// <summary>Gets whether the structure's contents can move into the given structure (none by default).</summary>
        /// <param name="destination">The replacing structure.</param>
        /// <returns>Whether they can.</returns>
        protected virtual bool TryTransferToSiblingStructure(Structure destination)
        {
            return false;
        }

        /// <summary>Makes the replacement's counterparts of the border nodes and maps their terminals (none by default).</summary>
        /// <param name="destination">The replacing structure.</param>
        /// <param name="sourceBorderNodes">This structure's border nodes.</param>
        /// <returns>The terminal mappings.</returns>
        protected virtual List<Mapping<WireableTerminal>> TransferBorderNodes(Structure destination, IEnumerable<BorderNode> sourceBorderNodes)
        {
            return new List<Mapping<WireableTerminal>>();
        }
    }
}
