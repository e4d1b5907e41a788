using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;

// Written new: a wire's ends, the terminals and elements it connects, and the wiring behavior of its diagram (the
// hierarchy viewer builds and reads its wires through them).
namespace NationalInstruments.SourceModel
{
    public partial class Wire
    {
        /// <summary>Gets the ends of the wire.</summary>
        public IEnumerable<WireTerminal> WireTerminals => Terminals;

        /// <summary>Gets the end of the wire that data flows in through (the end at the driving terminal), or null.</summary>
        public WireTerminal SourceTerminal => Terminals.FirstOrDefault(t => t.Direction == Direction.Input);

        /// <summary>Gets the wireable terminals the wire's ends are connected to.</summary>
        public IEnumerable<WireableTerminal> ConnectedWireableTerminals => Terminals.Select(t => t.ConnectedWireableTerminal).Where(t => t != null);

        /// <summary>Gets the elements whose terminals the wire connects, each once.</summary>
        public IEnumerable<Wireable> ConnectedWireables => ConnectedWireableTerminals.Select(t => t.Owner).OfType<Wireable>().Distinct();

        /// <summary>Makes a joint of the wire at a point of its diagram, connected to no other joint.</summary>
        /// <param name="point">Where the joint goes.</param>
        public WireJoint MakeJoint(SMPoint point)
        {
            return MakeJoint(point, null);
        }

        /// <summary>Makes a joint of the wire at a point of its diagram, connected to the active joint (<see cref="MakeJoint(SMPoint, WireJoint)"/>).</summary>
        /// <param name="point">Where the joint goes.</param>
        /// <param name="activeJoint">The joint to connect it to, or null.</param>
        public WireJoint AddNew(SMPoint point, WireJoint activeJoint)
        {
            return MakeJoint(point, activeJoint);
        }

        /// <summary>Adds an end to the wire, connected to nothing yet.</summary>
        public WireTerminal AddNewWireTerminal()
        {
            var terminal = new WireTerminal();
            AddComponent(terminal);
            return terminal;
        }

        /// <summary>Takes an end out of the wire (the opposite of <see cref="AddNewWireTerminal"/>): it leaves its joint,
        /// which stays on the wire.</summary>
        /// <param name="terminal">The end; one of another wire is passed over.</param>
        public void RemoveWireTerminal(WireTerminal terminal)
        {
            if (terminal?.Wire == this)
            {
                terminal.Joint = null;
                RemoveComponent(terminal);
            }
        }

        /// <summary>Gets the wiring behavior of the definition the wire's diagram is in.</summary>
        public IWiringBehavior GetWiringBehavior()
        {
            return GetFirstAncestorOfType<DiagramDefinition>().WiringBehavior;
        }

        /// <summary>Gets whether the wire may branch from a segment (its wiring behavior supports segment branching).</summary>
        public bool CanBranch => (GetFirstAncestorOfType<DiagramDefinition>()?.WiringBehavior as ManhattanWiringBehavior)?.SupportsSegmentBranching ?? false;

        /// <summary>Removes the wire from its diagram (<see cref="Element.Delete"/>).</summary>
        public void DeleteWire()
        {
            Delete();
        }
    }
}
