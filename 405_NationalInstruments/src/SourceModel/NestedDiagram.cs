using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A diagram inside a structure.
    /// </summary>
    public abstract class NestedDiagram : Diagram
    {
        private readonly List<Terminal> _terminalAliases = new List<Terminal>();

        /// <summary>Gets the structure that holds the diagram.</summary>
        public Structure Structure => Owner as Structure;

        /// <summary>Gets the smallest size the diagram may have; none by default.</summary>
        public virtual SMSize MinimumSize => SMSize.Empty;

        /// <summary>Gets the position of the diagram among its structure's nested diagrams, or -1 outside a structure.</summary>
        public int Index => Structure?.NestedDiagrams.ToList().IndexOf(this) ?? -1;

        /// <summary>Gets the nested diagram after this one in its structure, or null.</summary>
        public NestedDiagram NextNestedDiagram => Index >= 0 ? Structure.NestedDiagrams.ElementAtOrDefault(Index + 1) : null;

        /// <summary>Gets the nested diagram before this one in its structure, or null.</summary>
        public NestedDiagram PreviousNestedDiagram => Index > 0 ? Structure.NestedDiagrams.ElementAtOrDefault(Index - 1) : null;

        /// <summary>Gets whether this is its structure's first nested diagram.</summary>
        public bool IsFirstNestedDiagram => Index == 0;

        /// <summary>Gets whether this is its structure's last nested diagram.</summary>
        public bool IsLastNestedDiagram => Structure != null && ReferenceEquals(Structure.NestedDiagrams.LastOrDefault(), this);

        /// <summary>
        /// Ensures the diagram's view after its place or size changed: with a size hint, a diagram made smaller than its
        /// <see cref="MinimumSize"/> grows back to it (351's sequence rules call it on each frame they move).
        /// </summary>
        /// <param name="hints">What to ensure.</param>
        public virtual void EnsureView(EnsureViewHints hints)
        {
            if ((hints & EnsureViewHints.Size) == 0)
            {
                return;
            }
            var minimum = MinimumSize;
            if (Width < minimum.Width)
            {
                Width = minimum.Width;
            }
            if (Height < minimum.Height)
            {
                Height = minimum.Height;
            }
        }

        /// <summary>Gets the inside terminals of border nodes that stand as the diagram's terminals (<see cref="AddTerminalAlias"/>).</summary>
        public IEnumerable<Terminal> TerminalAliases => _terminalAliases;

        /// <summary>
        /// Makes an inside terminal of one of the structure's border nodes one of this diagram's terminals (once): the
        /// terminal faces this diagram.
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
                borderNodeTerminal.AssociatedDiagram = this;
            }
            _terminalAliases.Add(terminal);
            TransactionRecruiter.EnlistListItem(this, nameof(TerminalAliases), e => ((NestedDiagram)e)._terminalAliases, ListChangeType.Add, null, terminal, _terminalAliases.Count - 1);
        }

        /// <summary>Takes a terminal out of the diagram's terminals (<see cref="AddTerminalAlias"/>).</summary>
        /// <param name="terminal">The terminal.</param>
        public void RemoveTerminalAlias(Terminal terminal)
        {
            int index = _terminalAliases.IndexOf(terminal);
            if (index < 0)
            {
                return;
            }
            _terminalAliases.RemoveAt(index);
            TransactionRecruiter.EnlistListItem(this, nameof(TerminalAliases), e => ((NestedDiagram)e)._terminalAliases, ListChangeType.Remove, terminal, null, index);
        }

        /// <summary>
        /// Takes the bounds a <see cref="MakeSpaceHelper"/> works out for the diagram when it grows it to hold its elements
        /// and the space made: by default the diagram (where it is a view element) takes them; a diagram whose layout
        /// accounts for its elements itself may leave its bounds alone.
        /// </summary>
        /// <param name="helper">The helper making the space.</param>
        /// <param name="newBounds">The bounds worked out.</param>
        public virtual void SizeDelta(MakeSpaceHelper helper, SMRect newBounds)
        {
            if (this is IViewElement element)
            {
                element.Bounds = newBounds;
            }
        }

        /// <summary>
        /// Grows the diagram, when its structure grows automatically (<see cref="Structure.AutoGrow"/>), so that it holds
        /// the bounds (in its own coordinates): its right and bottom edges move out as far as the bounds' (267's
        /// text-code rule grows a node's diagram around the node and its terminals).
        /// </summary>
        /// <param name="bounds">The bounds to hold.</param>
        public void AutoGrowAroundBoundsIfNecessary(SMRect bounds)
        {
            if (Structure?.AutoGrow != true)
            {
                return;
            }
            var current = Bounds;
            float width = System.Math.Max(current.Width, bounds.Right);
            float height = System.Math.Max(current.Height, bounds.Bottom);
            if (width != current.Width || height != current.Height)
            {
                Bounds = new SMRect(current.Left, current.Top, width, height);
            }
        }
    }
}
