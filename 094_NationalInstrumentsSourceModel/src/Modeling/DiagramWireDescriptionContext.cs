using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// A concrete <see cref="IWireDescriptionContext"/> that operates on Diagram-valued wire parents. 
    /// </summary>
    public class DiagramWireDescriptionContext : IWireDescriptionContext
    {
        /// <summary>
        /// All lookups and segment checks use this diagram and its coordinate space.
        /// </summary>
        private Diagram _wireParentDiagram;

        /// <summary>
        /// Initializes a new instance of the <see cref="DiagramWireDescriptionContext"/> class.
        /// </summary>
        /// <param name="wireParentDiagram">The <see cref="Diagram"/> instance that represents the
        /// parent of the Wires being deserialized.</param>
        public DiagramWireDescriptionContext(Diagram wireParentDiagram)
        {
            _wireParentDiagram = wireParentDiagram;
        }

        #region IWireDescription Context Members

        /// <summary>
        /// Gets the IWireableTerminal with a terminal that has a specific id and its connected to a particular connectable.
        /// </summary>
        /// <param name="connectablId">The id of the connectable to find (Diagram).</param>
        /// <param name="terminalId">The id of the terminal, which is connected to the connectable.</param>
        /// <param name="terminal">The connectable terminal with the Terminals connected to Connectable with specified id and Terminals that have a specific id.</param>
        /// <returns>
        /// True if successfull, false otherwise.
        /// </returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
        public bool TryGetWireableTerminal(string connectablId, string terminalId, out WireableTerminal terminal)
        {
            // On failure terminal is null, whether the wireable is missing or has no terminal with
            // that id; with duplicate ids the first one wins.
            terminal = null;
            Wireable wireable;
            if (_wireParentDiagram.TryGetWireable(connectablId, out wireable))
            {
                IList<WireableTerminal> terminals = wireable.WireableTerminals;
                terminal = terminals.Where(t => t.Identifier == terminalId).FirstOrDefault();
                return terminal != null;
            }

            return false;
        }

        /// <summary>
        /// Gets the IWireableTerminal with a terminal that has a specific id and its connected to a particular connectable.
        /// </summary>
        /// <param name="connectablId">The id of the connectable to find (Diagram).</param>
        /// <param name="terminalId">The id of the terminal, which is connected to the connectable.</param>
        /// <returns>A wireable terminal.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
        public WireableTerminal GetWireableTerminal(string connectablId, string terminalId)
        {
            Wireable wireable = _wireParentDiagram.GetWireable(connectablId);
            // Returns null when no terminal has the id.
            return wireable.WireableTerminals.Where(t => t.Identifier == terminalId).FirstOrDefault();
        }

        /// <summary>
        /// Validates a wire segment between two points.
        /// </summary>
        /// <returns>True if the segment is valid, false otherwise.</returns>
        /// <param name="p1">The start of the segment.</param>
        /// <param name="p2">The end of the segment.</param>
        /// <param name="wiringBehavior">The wiring behavior to use in validating the specified points.</param>
        public bool ValidateSegment(Point p1, Point p2, IWiringBehavior wiringBehavior)
        {
            // A diagram without a model has no wiring behavior to consult, so every segment is
            // accepted.
            if (_wireParentDiagram.Model == null)
            {
                return true;
            }

            // An explicit behavior overrides the model's default; both points are read in the
            // parent diagram's coordinates.
            IWiringBehavior behavior = wiringBehavior ?? _wireParentDiagram.Model.DefaultWiringBehavior;

            return behavior.ValidateSegmentPoints(new DiagramPoint(_wireParentDiagram, p1), new DiagramPoint(_wireParentDiagram, p2));
        }

        /// <summary>
        /// Simplifies a wire.
        /// </summary>
        /// <param name="wire">The wire to be simplified.</param>
        public void SimplifyWire(Wire wire)
        {
            var wiringBehavior = wire.GetWiringBehavior();
            if (wiringBehavior != null)
            {
                // Overlaps are collapsed and dangling ends are kept; a wire without a wiring
                // behavior is left as it is.
                wiringBehavior.SimplifyWire(wire, null, WireOverlapHandling.Collapse, WireDanglingEndHandling.None);
            }
        }

        /// <summary>
        /// Shapes a wire.
        /// </summary>
        /// <param name="wire">The wire to be shaped, it needs to be called after the wire is created.</param>
        /// <returns>True if the wire is shaped, false otherwise.</returns>
        public bool ShapeWire(Wire wire)
        {
            // Shapes the wire toward the terminals connected at its terminating joints and always
            // reports success.
            wire.Shape(wire.Joints.Where(j => j.Terminating).Select(j => j.Terminal.ConnectedWireableTerminal), true);
            return true;
        }
        #endregion

        /// <summary>
        /// Fix up a wire that we couldn't completely deserialize.
        /// </summary>
        /// <param name="unfinishedWire">The unfinished wire to fix up.</param>
        /// <returns>True if the wire was fixed up, false otherwise.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
        public bool PatchUpBadWireWithJoints(WireDescription unfinishedWire)
        {
            // Returns false only when the diagram has no root; every other path returns true.
            if (_wireParentDiagram.RootDiagram == null) 
            {
                return false;
            }

            // If we could not create a wire because it's partially valid, attempt to create some valid joints out of it.
            if (unfinishedWire.Operations.Count == 0)
            {
                // Nothing to repair when the description has no operations.
                return true;
            }

            // The original wire is deleted before valid terminals are collected and rewired; its
            // Identifier is still read afterwards for the replacement.
            unfinishedWire.Wire.Delete();

            // Get terminals which we can connect to.
            var validTerminals = unfinishedWire.GetValidTerminals(this);

            // If we at least have two valid terminals connect them to each other.
            if (validTerminals.Count() > 1)
            {
                // Every later terminal is wired from the first one: with terminals A, B and C this
                // makes A-B, then A-C.
                IWiringStart start = validTerminals.First();
                Wire lastWire = null;

                foreach (WireableTerminal end in validTerminals.Skip(1))
                {
                    var wiringContext = start.StartWiring(WiringScope.IntraDiagram, WireDanglingEndHandling.Clip);
                    var wiringResult = end.EndWiring(wiringContext, WireRouteHint.AnyDirection);

                    // Get last wire in sequence.
                    lastWire = wiringResult.Joints.Select(j => j.Wire).Distinct().First();
                }

                // Only the wire from the last pass takes the original identifier and carries the
                // load error.
                lastWire.Identifier = unfinishedWire.Wire.Identifier;
                lastWire.ReportError(ErrorSourceCategory.FileFormat, (int)SourceModelErrorCodes.CouldNotLoadInvalidWire);
            }
            else
            {
                // With fewer than two valid terminals nothing is rewired: each existing terminal
                // is flagged and disconnected.
                IEnumerable<Terminal> existing = unfinishedWire.GetExistingTerminals(this);
                if (existing.Any())
                {
                    foreach (Terminal t in existing)
                    {
                        t.ReportError(ErrorSourceCategory.FileFormat, (int)SourceModelErrorCodes.CouldNotLoadInvalidWire);
                        t.ConnectedTerminal = null;
                    }
                }
            }

            return true;
        }
    }
}
