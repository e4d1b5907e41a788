using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;

// Written new: the components a structure owns, how it moves an element of its nested diagram into another diagram, what size it gives its
// border nodes and which guide places them (the VI model's loops and in-place element structure override them, 351 and 381).
namespace NationalInstruments.SourceModel
{
    public abstract partial class Structure
    {
        private OwnerComponentCollection _components;

        /// <summary>Gets the structure's components: it owns its nested diagrams and border nodes (and their order).</summary>
        public override IEnumerable<Element> Components => _components ?? (_components = new OwnerComponentCollection(this));

        /// <summary>
        /// Moves an element of one of the structure's diagrams into another diagram (a built-in has no place there: the
        /// structures that have counterparts map them).
        /// </summary>
        /// <param name="viewElement">The element.</param>
        /// <param name="endDiagram">The diagram it moves to.</param>
        /// <param name="terminalMappings">The terminal mappings of the move, to which counterparts add.</param>
        protected virtual void TransferViewElement(IViewElement viewElement, Diagram endDiagram, ICollection<Mapping<WireableTerminal>> terminalMappings)
        {
            var element = (Element)viewElement;
            if (element is StructureBuiltIn || element.Owner == endDiagram)
            {
                return;
            }
            element.Owner?.RemoveComponent(element);
            endDiagram.AddChild(viewElement);
        }

        /// <summary>Gets the size a border node takes on this structure (its default size unless the structure says otherwise).</summary>
        /// <param name="borderNode">The border node.</param>
        /// <returns>The size.</returns>
        public virtual SMSize GetDesiredBorderNodeSize(BorderNode borderNode)
        {
            return borderNode.DefaultSize;
        }

        /// <summary>
        /// Makes the border node that carries a wire from one of the structure's diagrams to another (or to the diagram that
        /// holds it); by default the structure takes none (null), and each structure that has tunnels makes its own.
        /// </summary>
        /// <param name="startDiagram">The diagram the wire starts in.</param>
        /// <param name="endDiagram">The diagram the wire ends in.</param>
        /// <param name="wire">The wire, or null.</param>
        /// <param name="intersection">Where the wire crosses the border, or null.</param>
        /// <returns>The border node, or null.</returns>
        public virtual BorderNode MakeDefaultBorderNode(Diagram startDiagram, Diagram endDiagram, Wire wire = null, StructureIntersection intersection = null)
        {
            return null;
        }

        /// <summary>Makes a border node of the given type on the structure's border (381's shift register tool makes a left
        /// shift register so), as <see cref="SimpleStructure.MakeSimpleTunnel{T}"/> makes a tunnel.</summary>
        /// <typeparam name="T">The border node type.</typeparam>
        /// <returns>The border node.</returns>
        public T MakeBorderNode<T>() where T : BorderNode, new()
        {
            var borderNode = new T();
            AddComponent(borderNode);
            return borderNode;
        }

        /// <summary>
        /// Keeps the structure's border nodes from overlapping one another: each group of them (by side and nested
        /// diagram) is handed to the given rule, by default <see cref="ViewElementOverlapHelper.PreventBorderNodeOverlap(IBorderNodeGrouping)"/>.
        /// </summary>
        /// <param name="preventOverlap">The rule for a group, or null for the default.</param>
        public void PreventBorderNodeOverlap(System.Action<IBorderNodeGrouping> preventOverlap = null)
        {
            ViewElementOverlapHelper.PreventBorderNodeOverlap(this, preventOverlap ?? ViewElementOverlapHelper.PreventBorderNodeOverlap);
        }

        /// <summary>
        /// Gets the guide that places a border node on the structure (by default along all four sides of the structure, on
        /// the side nearest the node, clear of the other border nodes).
        /// </summary>
        /// <param name="borderNode">The border node.</param>
        /// <returns>The guide.</returns>
        public virtual IBorderNodeGuide GetGuide(BorderNode borderNode)
        {
            return new RectangleBorderNodeGuide(
                new SMRect(0, 0, Width, Height),
                RectangleSides.All,
                BorderNodeDocking.None,
                OuterBorderThickness,
                BorderNodes.Where(node => node != borderNode).Select(node => node.Bounds));
        }
    }
}
