using System.Linq;

namespace NationalInstruments.SourceModel
{
    // Written new: the clean-up 309's docked constants run before they hide the wire to their terminal.
    public partial class Wire
    {
        /// <summary>
        /// Takes out the wire's branches that end at the given terminals of the wire (309's wires pass the ends whose far
        /// terminal has a wire-breaking message): each end is disconnected and leaves the wire, and the segments left
        /// dangling go with it.
        /// </summary>
        /// <param name="terminals">The ends to take out; terminals that are no ends of this wire are passed over.</param>
        public void RemoveBrokenSegments(System.Collections.Generic.IEnumerable<Terminal> terminals)
        {
            foreach (var terminal in terminals.OfType<WireTerminal>().Where(t => t.Wire == this).ToList())
            {
                terminal.ConnectedTerminal = null;
                terminal.Joint = null;
                RemoveComponent(terminal);
            }
            RemoveDanglingSegments();
        }

        /// <summary>
        /// Removes the wire's loose ends: each joint that ends at no terminal and joins one other joint or none is
        /// taken out with its segment, until the wire's every end stands at a terminal (a wire that is only a loose
        /// branch is emptied).
        /// </summary>
        public void RemoveDanglingSegments()
        {
            WireJoint dangling;
            while ((dangling = Joints.FirstOrDefault(joint => joint.Dangling)) != null)
            {
                foreach (var adjacent in dangling.AdjacentJoints.ToList())
                {
                    dangling.Disconnect(adjacent);
                }
                RemoveComponent(dangling);
            }
        }
    }
}
