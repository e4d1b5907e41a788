using System;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SourceModel;

// Written new: how a border node takes its place and size on its structure's border and lays its terminals out (the
// VI model's tunnels, shift registers and posers override these, 351 and 381).
namespace NationalInstruments.SourceModel
{
    public abstract partial class BorderNode
    {
        /// <summary>Gets the width of the border node (of its bounds).</summary>
        public float Width => Bounds.Width;

        /// <summary>Gets the height of the border node (of its bounds).</summary>
        public float Height => Bounds.Height;

        /// <summary>Gets the smallest size the border node may have (none by default).</summary>
        public virtual SMSize MinimumSize => SMSize.Empty;

        /// <summary>Gets the bounds other border nodes keep clear of when they are laid out (the node's bounds by default).</summary>
        public virtual SMRect BoundsToAvoidForLayout => Bounds;

        /// <summary>
        /// Places the border node where it is a view element: an empty size becomes the size its structure gives it (at least
        /// <see cref="MinimumSize"/>), the structure's guide keeps it on an allowed side (<see cref="Structure.GetGuide"/>),
        /// then the terminals are laid out (<see cref="ArrangeTerminals"/>).
        /// </summary>
        /// <param name="hints">What to ensure.</param>
        public virtual void EnsureView(EnsureViewHints hints)
        {
            var view = this as IViewElement;
            if (view == null)
            {
                return;
            }
            var bounds = view.Bounds;
            if (bounds.Width <= 0 || bounds.Height <= 0)
            {
                var size = Structure?.GetDesiredBorderNodeSize(this) ?? DefaultSize;
                bounds = new SMRect(bounds.X, bounds.Y, Math.Max(size.Width, MinimumSize.Width), Math.Max(size.Height, MinimumSize.Height));
            }
            var guide = Structure?.GetGuide(this);
            if (guide != null)
            {
                var geometry = guide.ConstrainBounds(new BorderNodeGeometry(bounds, Docking), default(RectDifference));
                bounds = geometry.Bounds;
                Docking = geometry.Docking;
            }
            view.Bounds = bounds;
            ArrangeTerminals();
        }

        /// <summary>Places the border node and lays its terminals out, all of its view (<see cref="EnsureView(EnsureViewHints)"/>, as a node's EnsureView with no hints).</summary>
        public void EnsureView()
        {
            EnsureView(EnsureViewHints.All);
        }

        /// <summary>
        /// Lays the terminals out on the border node: outside terminals at the middle of the edge that faces out of the
        /// structure, inside terminals at the middle of the opposite edge.
        /// </summary>
        protected virtual void ArrangeTerminals()
        {
            float width = Width, height = Height;
            SMPoint outer, inner;
            switch (Docking)
            {
                case BorderNodeDocking.Right:
                case BorderNodeDocking.OuterRight:
                    outer = new SMPoint(width, height / 2);
                    inner = new SMPoint(0, height / 2);
                    break;
                case BorderNodeDocking.Top:
                case BorderNodeDocking.OuterTop:
                    outer = new SMPoint(width / 2, 0);
                    inner = new SMPoint(width / 2, height);
                    break;
                case BorderNodeDocking.Bottom:
                case BorderNodeDocking.OuterBottom:
                    outer = new SMPoint(width / 2, height);
                    inner = new SMPoint(width / 2, 0);
                    break;
                default:
                    outer = new SMPoint(0, height / 2);
                    inner = new SMPoint(width, height / 2);
                    break;
            }
            foreach (var terminal in OuterTerminals)
            {
                terminal.Hotspot = outer;
            }
            foreach (var terminal in InnerTerminals)
            {
                terminal.Hotspot = inner;
            }
        }

        /// <summary>Gets the value a terminal of the border node takes when nothing is wired to it (none by default).</summary>
        /// <param name="terminal">The terminal.</param>
        /// <returns>The value, or null.</returns>
        public virtual object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            return null;
        }

        /// <summary>
        /// Gets the terminal wiring starts from when it starts at one of this node's terminals along a diagram path (the
        /// terminal that faces the path's first diagram where there is one, else the given one).
        /// </summary>
        /// <param name="path">The diagram path of the wiring.</param>
        /// <param name="currentStartTerminal">The terminal wiring starts from now.</param>
        /// <returns>The terminal to start from.</returns>
        public virtual BorderNodeTerminal SwitchWireableTerminalIfNecessary(DiagramPath path, BorderNodeTerminal currentStartTerminal)
        {
            var firstDiagram = path?.Start;
            return (firstDiagram == null ? null : GetAssociatedTerminal(firstDiagram)) ?? currentStartTerminal;
        }
    }
}
