using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

// Written new: the border nodes a structure takes, the outside terminals it stands for (its terminal aliases), the
// tunnels it makes between its diagrams, how its nested diagrams follow one another and how far its border nodes may go
// (the VI model's structures call these, 351 and 381; the older generation's 094 Structure is the form they follow).
namespace NationalInstruments.SourceModel
{
    public abstract partial class Structure
    {
        private readonly List<Terminal> _terminalAliases = new List<Terminal>();

        /// <summary>
        /// Exposes a structure type's auto-grow setting (<see cref="AutoGrow"/>) as a saved property.
        /// </summary>
        /// <typeparam name="T">The structure type.</typeparam>
        /// <param name="autoGrow">The value not written to the file (the one a new structure has).</param>
        /// <returns>The symbol.</returns>
        public static PropertySymbol ExposeAutoGrowProperty<T>(bool autoGrow) where T : Structure
        {
            return ExposeStaticProperty<T>(
                nameof(AutoGrow), structure => structure.AutoGrow, (structure, value) => structure.AutoGrow = (bool)value, PropertySerializers.BooleanSerializer, autoGrow);
        }

        /// <summary>Gets the outside terminals of border nodes that stand as the structure's terminals on the diagram that holds it.</summary>
        public IEnumerable<Terminal> TerminalAliases => _terminalAliases;

        /// <summary>Gets the largest size the structure may grow to.</summary>
        public virtual SMSize MaximumSize => StockDiagramGeometries.MaximumSize;

        /// <summary>Gets the diagrams the structure's border nodes can join: the diagram that holds it, then its nested diagrams.</summary>
        public IEnumerable<Diagram> RelatedDiagrams
        {
            get
            {
                if (Diagram != null)
                {
                    yield return Diagram;
                }
                foreach (var diagram in NestedDiagrams)
                {
                    yield return diagram;
                }
            }
        }

        /// <summary>Adds a border node to the structure's border (as one of its components; nothing when it is already there).</summary>
        /// <param name="borderNode">The border node.</param>
        public void AddBorderNode(BorderNode borderNode)
        {
            if (borderNode == null)
            {
                throw new ArgumentNullException(nameof(borderNode));
            }
            if (borderNode.Owner != this)
            {
                AddComponent(borderNode);
            }
        }

        /// <summary>
        /// Makes an outside terminal of one of the structure's border nodes one of the structure's terminals on the diagram
        /// that holds it (once); the terminal faces that diagram.
        /// </summary>
        /// <param name="terminal">The terminal.</param>
        public void AddTerminalAlias(Terminal terminal)
        {
            if (terminal == null || _terminalAliases.Contains(terminal))
            {
                return;
            }
            if (terminal is BorderNodeTerminal borderNodeTerminal)
            {
                borderNodeTerminal.AssociatedDiagram = null;
                borderNodeTerminal.IsInner = false;
            }
            _terminalAliases.Add(terminal);
            TransactionRecruiter.EnlistListItem(this, nameof(TerminalAliases), e => ((Structure)e)._terminalAliases, ListChangeType.Add, null, terminal, _terminalAliases.Count - 1);
        }

        /// <summary>Takes a terminal out of the structure's terminals (<see cref="AddTerminalAlias"/>).</summary>
        /// <param name="terminal">The terminal.</param>
        public void RemoveTerminalAlias(Terminal terminal)
        {
            int index = _terminalAliases.IndexOf(terminal);
            if (index < 0)
            {
                return;
            }
            _terminalAliases.RemoveAt(index);
            TransactionRecruiter.EnlistListItem(this, nameof(TerminalAliases), e => ((Structure)e)._terminalAliases, ListChangeType.Remove, terminal, null, index);
        }

        /// <summary>Makes a tunnel of type <typeparamref name="T"/> on the structure joining the diagrams (see the other overload).</summary>
        /// <typeparam name="T">The tunnel type.</typeparam>
        /// <param name="diagrams">The diagrams.</param>
        /// <returns>The tunnel.</returns>
        public T MakeTunnel<T>(params Diagram[] diagrams) where T : Tunnel, new()
        {
            return MakeTunnel<T>((IEnumerable<Diagram>)diagrams);
        }

        /// <summary>
        /// Makes a tunnel of type <typeparamref name="T"/> on the structure joining the diagrams: a primary outside
        /// terminal when the diagram that holds the structure is one of them, and a primary inside terminal facing each of
        /// the structure's nested diagrams among them (a tunnel from one nested diagram to another has only these).
        /// </summary>
        /// <typeparam name="T">The tunnel type.</typeparam>
        /// <param name="diagrams">The diagrams.</param>
        /// <returns>The tunnel.</returns>
        public T MakeTunnel<T>(IEnumerable<Diagram> diagrams) where T : Tunnel, new()
        {
            var tunnel = new T();
            AddBorderNode(tunnel);
            var joined = diagrams.Where(d => d != null).Distinct().ToList();
            if (Diagram != null && joined.Contains(Diagram))
            {
                AddTerminalAlias(tunnel.MakePrimaryOuterTerminal(this));
            }
            foreach (var diagram in joined.OfType<NestedDiagram>().Where(d => d.Structure == this))
            {
                diagram.AddTerminalAlias(tunnel.MakePrimaryInnerTerminal(diagram));
            }
            return tunnel;
        }

        /// <summary>Gets whether the diagram is the structure's first nested diagram.</summary>
        /// <param name="diagram">The diagram.</param>
        /// <returns>Whether it is.</returns>
        public bool IsFirstNestedDiagram(NestedDiagram diagram)
        {
            return diagram != null && diagram.Structure == this && diagram.IsFirstNestedDiagram;
        }

        /// <summary>Gets whether the diagram is the structure's last nested diagram.</summary>
        /// <param name="diagram">The diagram.</param>
        /// <returns>Whether it is.</returns>
        public bool IsLastNestedDiagram(NestedDiagram diagram)
        {
            return diagram != null && diagram.Structure == this && diagram.IsLastNestedDiagram;
        }

        /// <summary>Gets the nested diagram after the given one; after the last, the first when wrapping, else null.</summary>
        /// <param name="diagram">The diagram.</param>
        /// <param name="wrap">Whether to wrap round.</param>
        /// <returns>The diagram, or null.</returns>
        public NestedDiagram GetNextNestedDiagram(NestedDiagram diagram, bool wrap)
        {
            var diagrams = NestedDiagrams.ToList();
            int index = diagrams.IndexOf(diagram);
            if (index < 0)
            {
                return null;
            }
            return index + 1 < diagrams.Count ? diagrams[index + 1] : (wrap ? diagrams[0] : null);
        }

        /// <summary>Gets the nested diagram before the given one; before the first, the last when wrapping, else null.</summary>
        /// <param name="diagram">The diagram.</param>
        /// <param name="wrap">Whether to wrap round.</param>
        /// <returns>The diagram, or null.</returns>
        public NestedDiagram GetPreviousNestedDiagram(NestedDiagram diagram, bool wrap)
        {
            var diagrams = NestedDiagrams.ToList();
            int index = diagrams.IndexOf(diagram);
            if (index < 0)
            {
                return null;
            }
            return index > 0 ? diagrams[index - 1] : (wrap ? diagrams[diagrams.Count - 1] : null);
        }

        /// <summary>
        /// Gets the farthest place (left, top) a border node may take on the structure: the right and bottom of its
        /// widest and longest nested diagram, less the node's size (the structure's inside, less its border, when it has
        /// no nested diagram with a size).
        /// </summary>
        /// <param name="structure">The structure.</param>
        /// <param name="borderNode">The border node.</param>
        /// <returns>The farthest left (X) and top (Y).</returns>
        public static SMPoint GetMaxXYForBorderNode(Structure structure, BorderNode borderNode)
        {
            var diagrams = structure.NestedDiagrams.Where(d => d.Width > 0 && d.Height > 0).ToList();
            float right = diagrams.Count > 0 ? diagrams.Max(d => d.Left + d.Width) : structure.Width - structure.OuterBorderThickness.Right;
            float bottom = diagrams.Count > 0 ? diagrams.Max(d => d.Top + d.Height) : structure.Height - structure.OuterBorderThickness.Bottom;
            return new SMPoint(right - borderNode.Width, bottom - borderNode.Height);
        }

        /// <summary>Gets the farthest place a border node may take on this structure (<see cref="GetMaxXYForBorderNode(Structure, BorderNode)"/>).</summary>
        /// <param name="borderNode">The border node.</param>
        /// <returns>The farthest left (X) and top (Y).</returns>
        public SMPoint GetMaxXYForBorderNode(BorderNode borderNode)
        {
            return GetMaxXYForBorderNode(this, borderNode);
        }
    }
}
