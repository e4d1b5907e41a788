using NationalInstruments.SourceModel.Modeling;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Context used by wiring behavior to find wireables and terminals.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Connectables", Justification = "TODO")]
    public class ConnectablesWireDescriptionContext : IWireDescriptionContext
    {
        List<Wireable> _wireables;

        /// <summary>
        /// Constructs a connectables context given a source of wireables.
        /// </summary>
        /// <param name="wireables">A list of wireables.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "wireables", Justification = "TODO")]
        public ConnectablesWireDescriptionContext(IEnumerable<Wireable> wireables)
        {
            // The input is copied, so later changes to the source sequence do not affect lookups.
            _wireables = new List<Wireable>(wireables);
        }

        /// <summary>
        /// Gets the specified wireable and terminal if they exist in the blockdiagram/structure.
        /// </summary>
        /// <param name="wireableId">The wireable id.</param>
        /// <param name="terminalId">The terminal id.</param>
        /// <param name="terminal">WireableTerminal object.</param>
        /// <returns>True if the wireable and terminal exist and false otherwise..</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
        public bool TryGetWireableTerminal(string wireableId, string terminalId, out WireableTerminal terminal)
        {
            terminal = null;
            // Top-level wireables are searched before border nodes. If an id is found here but the
            // terminal is not, the method returns false without trying border nodes.
            var wireable = _wireables.FirstOrDefault(c => c.Identifier == wireableId);
            if (wireable != null)
                return wireable.TryGetWireableTerminal(terminalId, out terminal);

            // Border nodes are only reached through Structure items in the list, and the first
            // match by identifier wins.
            var borderNode = _wireables.OfType<Structure>().SelectMany(s => s.BorderNodes).Where(b => b.Identifier == wireableId).FirstOrDefault();
            return borderNode != null && borderNode.TryGetWireableTerminal(terminalId, out terminal);
        }

        /// <summary>
        /// Returns the specified wireable and terminal.  Throws InvalidOperation if the wireable and terminal doesn't exist.
        /// </summary>
        /// <param name="wireableId">The wireable id.</param>
        /// <param name="terminalId">The terminal id.</param>
        /// <returns>WireableConnection object if it exists.  Throws InvalidOperation if the wireable and terminal doesn't exist.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "wireable", Justification = "TODO")]
        public WireableTerminal GetWireableTerminal(string wireableId, string terminalId)
        {
            WireableTerminal terminal;
            if (TryGetWireableTerminal(wireableId, terminalId, out terminal))
                return terminal;

            // A missing wireable and a missing terminal both end up in this one exception.
            throw new System.InvalidOperationException("Cannot find wireable with terminal");
        }

        /// <summary>
        /// Validates a wire segment.  IWiringBehavior.IsVisualFunctionAllowed can be called to determine if the segment is allowed.
        /// </summary>
        /// <param name="p1">Point 1 of the segment.</param>
        /// <param name="p2">Point 2 of the segment.</param>
        /// <param name="wiringBehavior">The wiring behavior.</param>
        /// <returns>True if the segment is valid and false if the segment is invalid.</returns>
        public bool ValidateSegment(Point p1, Point p2, IWiringBehavior wiringBehavior)
        {
            return true;
        }

        /// <summary>
        /// Simplifies a wire.
        /// </summary>
        /// <param name="wire">The wire to simplify.</param>
        public void SimplifyWire(Wire wire)
        {
        }

        /// <summary>
        /// Shapes a wire.
        /// </summary>
        /// <param name="wire">The wire to shape.</param>
        /// <returns>True if we shaped the wire and false otherwise.</returns>
        public bool ShapeWire(Wire wire)
        {
            return false;
        }

        /// <summary>
        /// Patches up an unfinishedWire.  Fixes situations where strict angles are enforced and there are not enough
        /// joints.  Should be used with dragging and preview wires.
        /// </summary>
        /// <param name="unfinishedWire">The dragged or preview wire.</param>
        /// <returns>True for adding a joint and false for not adding a joint.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
        public bool PatchUpBadWireWithJoints(WireDescription unfinishedWire)
        {
            return false;
        }
    }
}
