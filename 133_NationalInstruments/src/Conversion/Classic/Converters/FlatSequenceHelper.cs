/*
 * Serves as the base for helpers that build a flat sequence during conversion and route classic
 * terminals through it. Subclasses create the sequence and move between its frames. This class
 * gives each wired classic terminal exactly one tunnel, created on first use, with output tunnels
 * stacked down the sequence's right edge and all others down its left edge, and wires the tunnel's
 * inner terminal to the new terminal. CreateFlatSequence must run before CreateTerminalMapping or
 * GetOrCreateTunnel, because both use the FlatSequence property. It also computes placement bounds
 * that put new content to the right of a diagram's existing nodes.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Node = NationalInstruments.SourceModel.Node;
using Terminal = NationalInstruments.Conversion.Classic.Heap.Terminal;
using Diagram = NationalInstruments.SourceModel.Diagram;
using FlatSequence = NationalInstruments.VI.SourceModel.FlatSequence;
using FlatSequenceTunnel = NationalInstruments.VI.SourceModel.FlatSequenceTunnel;
namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// A class that helps with <see cref="FlatSequence"/>s and <see cref="FlatSequenceTunnel"/>s.
    /// </summary>
    public abstract class FlatSequenceHelper : IFlatSequenceHelper
    {
        /// <summary>
        /// Serves both as the vertical step between successive tunnels on one side and as the x and
        /// y margin in GetPlacementBoundsForDiagram.
        /// </summary>
        private const int _placementMargin = 20;
        /// <summary>
        /// Keeps one tunnel per classic terminal, so several new terminals fed from the same
        /// classic terminal share a tunnel.
        /// </summary>
        private readonly Dictionary<Terminal, FlatSequenceTunnel> _terminalToTunnelMap = new Dictionary<Terminal, FlatSequenceTunnel>();
        /// <summary>
        /// Y of the next left-edge tunnel, stepping by the margin: 10, then 30, then 50.
        /// </summary>
        private int _currentInputTunnelLocation = 10;
        /// <summary>
        /// Y of the next right-edge tunnel, advanced independently of the left edge.
        /// </summary>
        private int _currentOutputTunnelLocation = 10;

        /// <inheritdoc />
        public abstract void CreateFlatSequence(Rectangle originalBounds);

        /// <inheritdoc />
        public abstract void PopOutOfFlatSequence();

        /// <inheritdoc />
        public abstract void AdvanceDiagram();

        /// <inheritdoc />
        public abstract void SwitchToLastDiagram();

        /// <inheritdoc />
        public abstract void SwitchToFirstDiagram();

        /// <summary>
        /// Gets the network context that the conversion is taking place in.
        /// </summary>
        protected BasicObjectConversionContext Context { get; private set; }

        /// <summary>
        /// Gets or sets the created flat sequence instance.
        /// </summary>
        protected FlatSequence FlatSequence { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="FlatSequenceHelper"/> class.
        /// </summary>
        /// <param name="context">The conversion context to create the <see cref="FlatSequence"/> in.</param>
        protected FlatSequenceHelper(BasicObjectConversionContext context)
        {
            FlatSequence = null;
            Context = context;
        }

        /// <inheritdoc />
        public virtual void CreateTerminalMapping(Terminal currentGenTerminal, WireableTerminal nextGenTerminal)
        {
            // Mapping through tunnels is impossible until a subclass has created the sequence.
            if (FlatSequence == null)
            {
                throw new InvalidStateException(
                    "The property node terminal maps to multiple terminals but no flat sequence structure was created");
            }

            // Only a terminal with a signal goes through a tunnel; an unwired one maps directly to
            // the new terminal, if there is one.
            if (currentGenTerminal.OwnerSignal != null)
            {
                FlatSequenceTunnel tunnelToAttachTo = GetOrCreateTunnel(currentGenTerminal);
                if (nextGenTerminal != null)
                {
                    // When the new terminal is null, the tunnel is still created and mapped on its
                    // outer side, but nothing is wired inside.
                    Context.VirtualInstrument.WireTerminals(tunnelToAttachTo.InnerTerminals.First(), nextGenTerminal.ToEnumerable());
                }
            }
            else if (nextGenTerminal != null)
            {
                Context.TerminalMapping.CreateTerminalMapping(currentGenTerminal, nextGenTerminal);
            }
        }

        /// <summary>
        /// Gets the <see cref="Tunnel"/> associated with the given <see cref="Terminal"/>. If none exists, it creates and associates one.
        /// </summary>
        /// <param name="currentGenTerminal">The <see cref="Terminal"/> to search for.</param>
        /// <returns>The <see cref="Tunnel"/> that was associated or created.</returns>
        public FlatSequenceTunnel GetOrCreateTunnel(Terminal currentGenTerminal)
        {
            FlatSequenceTunnel tunnel;
            // A terminal already in the map returns its existing tunnel, so repeated calls create
            // no duplicate tunnels.
            if (!_terminalToTunnelMap.TryGetValue(currentGenTerminal, out tunnel))
            {
                // Output terminals get a tunnel at the sequence's right x; every other direction
                // gets one at x = 0.
                if (currentGenTerminal.Direction == Direction.Output)
                {
                    tunnel = FlatSequence.CreateTunnel<FlatSequenceTunnel>(true,
                        new Point((int)FlatSequence.Bounds.Right, _currentOutputTunnelLocation));
                    _currentOutputTunnelLocation += _placementMargin;
                }
                else
                {
                    tunnel = FlatSequence.CreateTunnel<FlatSequenceTunnel>(false, new Point(0, _currentInputTunnelLocation));
                    _currentInputTunnelLocation += _placementMargin;
                }

                _terminalToTunnelMap[currentGenTerminal] = tunnel;
                // The new tunnel is committed in its own transaction before the classic terminal
                // is mapped to the tunnel's outer terminal.
                Context.VirtualInstrument.CommitAndBeginNewTransaction();
                Context.TerminalMapping.CreateTerminalMapping(currentGenTerminal, tunnel.OuterTerminal);
            }

            return tunnel;
        }

        /// <inheritdoc />
        public Rectangle GetPlacementBoundsForDiagram(Rectangle currentBounds, Diagram diagram)
        {
            IEnumerable<Node> previousNodes = diagram.Components.OfType<Node>();
            int xLocation = _placementMargin;
            // Example: existing node bounds with right edges 50 and 120 union to a right edge of
            // 120, so x = 20 + 120 = 140; an empty diagram keeps x = 20.
            if (previousNodes.Any())
            {
                IEnumerable<SMRect> nodeBounds = previousNodes.Select(node => node.Bounds);
                // The first bounds seed the aggregate so that only real node rectangles are
                // unioned.
                SMRect totalArea = nodeBounds
                    .Skip(1)
                    .Aggregate(nodeBounds.ElementAt(0), (first, second) => SMRect.Union(first, second));

                xLocation += (int)totalArea.Right;
            }

            // Y is always the margin; width and height come unchanged from the given bounds.
            return new Rectangle(xLocation, _placementMargin, currentBounds.Width, currentBounds.Height);
        }
    }
}
