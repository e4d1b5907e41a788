using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;

// A plain stand-in for the Hightower wire router (this generation's router engine stands in no part; 001 holds the
// older generation's over 094's model): it lays a Manhattan route of a vertical run, a horizontal run and a vertical
// run, and moves the horizontal run off the horizontal segments of the diagram's wires that obstruct it (all but those
// GetNonObstructingSegments gives). It keeps the router's terminal information that routing algorithms read.
namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Routes wires around the wires already on the diagram.
    /// </summary>
    public class HightowerRoutingAlgorithm : IWireRoutingAlgorithm
    {
        /// <summary>The step the horizontal run is moved by to get off an obstructing segment.</summary>
        private const float RouteStep = 7f;

        /// <summary>Gets the router state of the route being laid: its start and end terminals.</summary>
        public HightowerRouter AutoRouter { get; } = new HightowerRouter();

        /// <inheritdoc />
        public IList<SMPoint> RouteWire(Wire wire, WireableTerminal source, WireableTerminal destination)
        {
            AutoRouter.StartTerminalInfo = new TerminalRoutingInfo(source);
            AutoRouter.EndTerminalInfo = new TerminalRoutingInfo(destination);
            var start = source.ActualHotspot;
            var end = destination.ActualHotspot;
            if (WireJoint.JointEqual(start.X, end.X) || WireJoint.JointEqual(start.Y, end.Y))
            {
                return new List<SMPoint> { start, end };
            }
            var nonObstructing = new HashSet<WireSegment>(GetNonObstructingSegments(wire));
            var obstacles = (wire.OwningDiagram?.Wires ?? Enumerable.Empty<Wire>())
                .SelectMany(w => w.Segments)
                .Where(s => !nonObstructing.Contains(s) && WireJoint.JointEqual(s.FirstJoint.Y, s.SecondJoint.Y))
                .ToList();
            float left = Math.Min(start.X, end.X), right = Math.Max(start.X, end.X);
            float top = Math.Min(start.Y, end.Y), bottom = Math.Max(start.Y, end.Y);
            Func<float, bool> isFree = y => !obstacles.Any(s => WireJoint.JointEqual(s.FirstJoint.Y, y)
                && Math.Max(s.FirstJoint.X, s.SecondJoint.X) > left && Math.Min(s.FirstJoint.X, s.SecondJoint.X) < right);

            // The horizontal run starts halfway and is tried one step further down and up in turn; when no run within
            // the span is free, it stays halfway.
            var middle = (start.Y + end.Y) / 2;
            var horizontal = middle;
            for (var step = 1; !isFree(horizontal); step++)
            {
                var offset = RouteStep * ((step + 1) / 2) * (step % 2 == 1 ? 1 : -1);
                if (Math.Abs(offset) >= (bottom - top) / 2)
                {
                    horizontal = middle;
                    break;
                }
                horizontal = middle + offset;
            }
            return new List<SMPoint> { start, new SMPoint(start.X, horizontal), new SMPoint(end.X, horizontal), end };
        }

        /// <summary>
        /// Gets the segments the route may run along (all other horizontal segments of the diagram's wires obstruct it).
        /// </summary>
        /// <param name="wire">The wire being routed.</param>
        protected virtual IEnumerable<WireSegment> GetNonObstructingSegments(Wire wire)
        {
            return Enumerable.Empty<WireSegment>();
        }
    }

    /// <summary>
    /// The state of a route being laid: the terminals it starts and ends at.
    /// </summary>
    public class HightowerRouter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HightowerRouter"/> class with its options (see
        /// <see cref="CreateRoutingOptions"/>).
        /// </summary>
        public HightowerRouter()
        {
            CreateRoutingOptions();
        }

        /// <summary>Gets or sets the options the router routes with.</summary>
        public HighTowerOptions Options { get; protected set; }

        /// <summary>Makes the router's options: the standard ones by default (a router of its own kind of wires makes
        /// its own kind of options).</summary>
        protected virtual void CreateRoutingOptions()
        {
            Options = new HighTowerOptions();
        }

        /// <summary>Puts options back to the values this router routes with: the standard ones by default.</summary>
        /// <param name="options">The options.</param>
        public virtual void ResetToDefaults(HighTowerOptions options)
        {
            options?.ResetToDefaults();
        }

        /// <summary>Gets or sets the terminal the route starts at.</summary>
        public TerminalRoutingInfo StartTerminalInfo { get; set; }

        /// <summary>Gets or sets the terminal the route ends at.</summary>
        public TerminalRoutingInfo EndTerminalInfo { get; set; }
    }

    /// <summary>
    /// A terminal a route starts or ends at: the terminal, its element and its hotspot.
    /// </summary>
    public class TerminalRoutingInfo
    {
        /// <summary>Initializes a new instance of the <see cref="TerminalRoutingInfo"/> class.</summary>
        /// <param name="terminal">The terminal.</param>
        public TerminalRoutingInfo(WireableTerminal terminal)
        {
            Terminal = terminal;
            Node = terminal.Owner as Wireable;
            HotSpot = terminal.ActualHotspot;
        }

        /// <summary>Gets the terminal.</summary>
        public WireableTerminal Terminal { get; }

        /// <summary>Gets the element of the terminal.</summary>
        public Wireable Node { get; }

        /// <summary>Gets the terminal's hotspot on the diagram.</summary>
        public SMPoint HotSpot { get; }
    }
}
