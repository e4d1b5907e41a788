using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;

// Written new: which side of the border a border node's terminals face, how many it has, where it docks, and the
// virtuals the VI model's tunnels, shift registers and posers override (351's and 381's border nodes, the DFIR builder).
namespace NationalInstruments.SourceModel
{
    public abstract partial class BorderNode
    {
        private BorderNodeDocking _docking;

        /// <summary>Gets the structure whose border holds the border node, or null.</summary>
        public Structure Structure => Owner as Structure;

        /// <summary>Gets how many terminals the border node has on each side (one outside, one inside by default).</summary>
        public virtual BorderNodeMultiplicity Multiplicity => BorderNodeMultiplicity.OneToOne;

        /// <summary>Gets how the diagrams its terminals face are related (from outside in by default).</summary>
        public virtual BorderNodeRelationship Relationship => BorderNodeRelationship.AncestorToDescendant;

        /// <summary>Gets or sets the side of the border the node is docked on.</summary>
        public BorderNodeDocking Docking
        {
            get
            {
                return _docking;
            }

            set
            {
                if (_docking != value)
                {
                    var oldValue = _docking;
                    _docking = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(Docking), oldValue, value, (v, _) => _docking = v);
                }
            }
        }

        /// <summary>Gets the terminals on the outside: those that face the diagram holding the structure.</summary>
        public IEnumerable<BorderNodeTerminal> OuterTerminals => BorderNodeTerminals.Where(t => !t.IsInner);

        /// <summary>Gets the terminals on the inside: those that face one of the structure's nested diagrams.</summary>
        public IEnumerable<BorderNodeTerminal> InnerTerminals => BorderNodeTerminals.Where(t => t.IsInner);

        /// <summary>
        /// Gets the terminals that face sibling diagrams (for a border node that joins diagrams side by side, its inner
        /// terminals; none otherwise).
        /// </summary>
        public IEnumerable<BorderNodeTerminal> SiblingTerminals =>
            Relationship == BorderNodeRelationship.CrossSiblingDiagram || Relationship == BorderNodeRelationship.PrimarySibling
                ? InnerTerminals
                : Enumerable.Empty<BorderNodeTerminal>();

        /// <summary>Gets the primary outside terminal, or null.</summary>
        public BorderNodeTerminal PrimaryOuterTerminal => OuterTerminals.FirstOrDefault(t => t.Primary);

        /// <summary>Gets the primary inside terminals.</summary>
        public IEnumerable<BorderNodeTerminal> PrimaryInnerTerminals => InnerTerminals.Where(t => t.Primary);

        /// <summary>Gets the primary terminals that face sibling diagrams.</summary>
        public IEnumerable<BorderNodeTerminal> PrimarySiblingTerminals => SiblingTerminals.Where(t => t.Primary);

        /// <summary>Gets whether the terminal identifiers must match those of the structure's aliases (true by default).</summary>
        public virtual bool TerminalIdentifiersMatchAliasParent => true;

        /// <summary>Gets whether the border node is removed once none of its terminals is wired (true by default).</summary>
        public virtual bool RemoveOnDisconnected => true;

        /// <summary>Gets whether the border node may be trimmed away with the composite wire running through it.</summary>
        public virtual bool CanTrimCompositeWireJoint => CanDelete;

        /// <summary>Gets the size a new border node of this kind takes.</summary>
        public virtual SMSize DefaultSize => new SMSize(10, 10);

        /// <summary>Makes a terminal on the outside of the border node.</summary>
        /// <param name="terminalIdentifier">The terminal's identifier.</param>
        /// <param name="name">The terminal's name (not kept: the identifier names it).</param>
        /// <param name="structure">The structure the terminal is on the outside of (the owner when null).</param>
        /// <returns>The terminal.</returns>
        public BorderNodeTerminal MakeOuterTerminal(string terminalIdentifier, string name = null, Structure structure = null)
        {
            var terminal = new BorderNodeTerminal { TerminalIdentifier = terminalIdentifier ?? string.Empty };
            AddComponent(terminal);
            return terminal;
        }

        /// <summary>Adds a terminal of an identifier whose side its role gives later (351's timed loop built-ins add their
        /// terminals so, then give the inside ones <see cref="BorderNodeTerminalRole.WireBelongsInner"/>); until then it stands outside.</summary>
        /// <param name="terminalIdentifier">The terminal's identifier.</param>
        /// <returns>The terminal.</returns>
        public BorderNodeTerminal AddTerminal(string terminalIdentifier)
        {
            return MakeOuterTerminal(terminalIdentifier);
        }

        /// <summary>Makes a terminal on the inside of the border node, facing a nested diagram.</summary>
        /// <param name="terminalIdentifier">The terminal's identifier.</param>
        /// <param name="name">The terminal's name (not kept: the identifier names it).</param>
        /// <param name="diagram">The nested diagram it faces (when null, the structure's primary one, see <see cref="BorderNodeTerminal.Diagram"/>).</param>
        /// <returns>The terminal.</returns>
        public BorderNodeTerminal MakeInnerTerminal(string terminalIdentifier, string name = null, Diagram diagram = null)
        {
            var terminal = new BorderNodeTerminal { TerminalIdentifier = terminalIdentifier ?? string.Empty, IsInner = true };
            terminal.AssociatedDiagram = diagram;
            AddComponent(terminal);
            return terminal;
        }

        /// <summary>Makes the primary outside terminal (identifier "o{n}").</summary>
        /// <param name="structure">The structure (the owner when null).</param>
        /// <returns>The terminal.</returns>
        public BorderNodeTerminal MakePrimaryOuterTerminal(Structure structure = null)
        {
            var terminal = MakeOuterTerminal("o" + OuterTerminals.Count(), string.Empty, structure);
            terminal.Primary = true;
            return terminal;
        }

        /// <summary>Makes a primary inside terminal (identifier "i{n}") facing a nested diagram.</summary>
        /// <param name="diagram">The nested diagram (the structure's first when null).</param>
        /// <returns>The terminal.</returns>
        public BorderNodeTerminal MakePrimaryInnerTerminal(Diagram diagram = null)
        {
            var terminal = MakeInnerTerminal("i" + InnerTerminals.Count(), string.Empty, diagram);
            terminal.Primary = true;
            return terminal;
        }

        /// <summary>
        /// Makes a primary terminal facing one of the structure's nested diagrams beside others (a placeholder tunnel between
        /// sibling diagrams, 351's and 381's placeholder structures): a primary inside terminal of that diagram with the
        /// <see cref="BorderNodeTerminalRole.Sibling"/> role.
        /// </summary>
        /// <param name="diagram">The nested diagram (the structure's first when null).</param>
        /// <returns>The terminal.</returns>
        public BorderNodeTerminal MakePrimarySiblingTerminal(NestedDiagram diagram)
        {
            var terminal = MakePrimaryInnerTerminal(diagram);
            terminal.Role = BorderNodeTerminalRole.Sibling;
            return terminal;
        }

        /// <summary>
        /// Gets the terminal that wiring should use when it reaches the border node from a diagram path (the terminal
        /// facing the nearest diagram of the path).
        /// </summary>
        /// <param name="diagramPathEndToStart">The diagrams of the wiring path, from its end to its start.</param>
        /// <param name="nearPoint">The point the wiring is near.</param>
        /// <returns>The terminal, or null.</returns>
        public virtual BorderNodeTerminal GetPreferredWireableTerminal(IEnumerable<Diagram> diagramPathEndToStart, DiagramPoint nearPoint)
        {
            foreach (var diagram in diagramPathEndToStart)
            {
                var terminal = GetAssociatedTerminal(diagram);
                if (terminal != null)
                {
                    return terminal;
                }
            }
            return null;
        }

        /// <summary>
        /// Keeps the border node on its side when its structure's bounds change: a node docked right or bottom moves by
        /// the growth of the structure's width or height (its bounds are in the structure's coordinates).
        /// </summary>
        /// <param name="hints">What to ensure.</param>
        /// <param name="oldBoundsMinusNewBounds">The structure's old bounds less its new bounds.</param>
        public virtual void EnsureViewDirectional(EnsureViewHints hints, RectDifference oldBoundsMinusNewBounds)
        {
            var view = this as IViewElement;
            if (view == null)
            {
                return;
            }
            if (Docking == BorderNodeDocking.Right || Docking == BorderNodeDocking.OuterRight)
            {
                view.Left -= oldBoundsMinusNewBounds.Width;
            }
            else if (Docking == BorderNodeDocking.Bottom || Docking == BorderNodeDocking.OuterBottom)
            {
                view.Top -= oldBoundsMinusNewBounds.Height;
            }
        }

        /// <summary>Transfers this border node's placement and stored properties to the border node that replaces it.</summary>
        /// <param name="replacementNode">The replacing border node.</param>
        public virtual void TransferProperties(BorderNode replacementNode)
        {
            replacementNode.Docking = Docking;
            var view = this as IViewElement;
            var replacementView = replacementNode as IViewElement;
            if (view != null && replacementView != null)
            {
                replacementView.Bounds = view.Bounds;
            }
            TransferProperties(replacementNode, new PropertyTransferOptions(PropertyTransferReason.Replace));
        }

        /// <summary>Gets the documentation of one of the border node's terminals (the node's own by default).</summary>
        /// <param name="terminal">The terminal.</param>
        /// <returns>The documentation.</returns>
        public virtual IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            return Documentation;
        }

        /// <summary>Gets the specific kind of one of the border node's terminals (the node's kind and the terminal's identifier).</summary>
        /// <param name="terminal">The terminal.</param>
        /// <returns>The kind.</returns>
        public virtual string TerminalSpecificKind(Terminal terminal)
        {
            return SpecificKind + "." + terminal.TerminalIdentifier;
        }
    }
}
