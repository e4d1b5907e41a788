using System.Linq;

namespace NationalInstruments.SourceModel
{
    // Written new: the clean-up 309's docked constants run before they hide the wire to their terminal.
    public partial class Wire
    {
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
