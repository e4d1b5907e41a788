using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

// Written new: the axis a border node slides along, its docking kept on its structure's border, the terminal it offers
// each diagram and its view (the VI model's structures, tunnels and their batch rules use them, 351 and 381; the older
// generation's 094 BorderNode is the form they follow).
namespace NationalInstruments.SourceModel
{
    public abstract partial class BorderNode
    {
        private ViewElementTemplate _template = ViewElementTemplate.Default;

        /// <summary>Gets or sets the view the border node is drawn in (its icon view by default, or the list of its terminals).</summary>
        public ViewElementTemplate Template
        {
            get
            {
                return _template;
            }

            set
            {
                if (_template != value)
                {
                    var oldValue = _template;
                    _template = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(Template), oldValue, value, (v, _) => _template = v);
                }
            }
        }

        /// <summary>
        /// Exposes the terminals of a border node type whose terminals vary (the node makes them from its settings or its
        /// structure's diagrams): the property writes them with the diagrams they face and the wire ends they are wired to,
        /// and the read makes them again (<see cref="Persistence.BorderNodeTerminalsReferenceSerializer"/>). Its XML name is "Terminals", as
        /// 307's file upgrade writes a flat sequence tunnel's terminals and as the compare engine's border-node wrapper leaves it out.
        /// </summary>
        /// <typeparam name="T">The border node type.</typeparam>
        /// <param name="serializer">The serializer (<see cref="Persistence.PropertySerializers.BorderNodeTerminalsAllVariableReferenceSerializer"/>).</param>
        /// <returns>The symbol.</returns>
        public static PropertySymbol ExposeVariableBorderNodeTerminalsProperty<T>(IElementPropertySerializer serializer) where T : BorderNode
        {
            return ExposeStaticProperty<T>(Node.NodeTerminalsPropertyName, borderNode => borderNode.BorderNodeTerminals.ToList(), (borderNode, value) => { }, serializer);
        }

        /// <summary>
        /// Gets the axis a border node with the given docking slides along: horizontal on the top or the bottom, none
        /// when it isn't docked, vertical otherwise.
        /// </summary>
        /// <param name="docking">The docking.</param>
        /// <returns>The axis.</returns>
        public static BorderNodeDockingAxis GetBorderNodeDockingAxis(BorderNodeDocking docking)
        {
            switch (docking)
            {
                case BorderNodeDocking.None:
                    return BorderNodeDockingAxis.None;
                case BorderNodeDocking.Top:
                case BorderNodeDocking.Bottom:
                case BorderNodeDocking.OuterTop:
                case BorderNodeDocking.OuterBottom:
                    return BorderNodeDockingAxis.Horizontal;
                default:
                    return BorderNodeDockingAxis.Vertical;
            }
        }

        /// <summary>
        /// Puts the border node back on the side it is docked on, as its structure's guide places it there
        /// (<see cref="IBorderNodeGuide.EnforceDocking"/>); its docking stays. Nothing happens outside a structure.
        /// </summary>
        public void EnsureDocking()
        {
            var guide = Structure?.GetGuide(this);
            if (guide != null)
            {
                Bounds = guide.EnforceDocking(new BorderNodeGeometry(Bounds, Docking));
            }
        }

        /// <summary>
        /// Gets the primary terminal the border node offers a diagram (the one wires in that diagram connect to): the
        /// primary outside terminal for the diagram that holds the structure, the primary inside terminal that faces a
        /// nested diagram of the structure.
        /// </summary>
        /// <param name="diagram">The diagram that holds the structure, or one of its nested diagrams.</param>
        /// <returns>The terminal; null outside a structure or when none faces the diagram.</returns>
        public BorderNodeTerminal GetPrimaryTerminal(Diagram diagram)
        {
            var structure = Structure;
            if (structure == null)
            {
                return null;
            }
            if (structure.Diagram == diagram)
            {
                return PrimaryOuterTerminal;
            }
            if (diagram is NestedDiagram nestedDiagram && nestedDiagram.Structure == structure)
            {
                return BorderNodeTerminals.FirstOrDefault(t => t.IsInner && t.Primary && t.Diagram == diagram);
            }
            throw new ArgumentException("The diagram has no relation to this border node", nameof(diagram));
        }

        /// <summary>Gets the terminal of the border node that faces a diagram, or null (<see cref="GetAssociatedTerminal"/>).</summary>
        /// <param name="diagram">The diagram.</param>
        /// <returns>The terminal, or null.</returns>
        public BorderNodeTerminal GetTerminalInDiagram(Diagram diagram) => GetAssociatedTerminal(diagram);

        /// <summary>Gets whether the border node joins the two diagrams (it has a terminal facing each).</summary>
        /// <param name="firstDiagram">One diagram.</param>
        /// <param name="secondDiagram">The other diagram.</param>
        /// <returns>Whether it joins them.</returns>
        public bool IsBetweenDiagram(Diagram firstDiagram, Diagram secondDiagram)
        {
            return GetAssociatedTerminal(firstDiagram) != null && GetAssociatedTerminal(secondDiagram) != null;
        }

        /// <summary>
        /// Gets the primary terminals on the other side of the border node from a primary terminal: the inside ones for
        /// the outside terminal, the outside one for an inside terminal, and for a border node that joins sibling
        /// diagrams the primary terminals facing the other diagrams.
        /// </summary>
        /// <param name="terminal">A primary terminal of the border node.</param>
        /// <returns>The terminals.</returns>
        public IEnumerable<BorderNodeTerminal> GetOppositePrimaryTerminals(BorderNodeTerminal terminal)
        {
            if (terminal == null)
            {
                throw new ArgumentNullException(nameof(terminal));
            }
            if (!terminal.Primary)
            {
                throw new ArgumentException("must be a primary terminal", nameof(terminal));
            }
            if (!terminal.IsInner)
            {
                return PrimaryInnerTerminals;
            }
            if (SiblingTerminals.Any())
            {
                return PrimarySiblingTerminals.Where(t => t.Diagram != terminal.Diagram);
            }
            return OuterTerminals.Where(t => t.Primary);
        }
    }
}
