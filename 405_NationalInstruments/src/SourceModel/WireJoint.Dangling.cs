using System.Linq;

namespace NationalInstruments.SourceModel
{
    // Written new: whether a joint is a loose end of its wire (341's system diagram wiring tool keeps such ends while it
    // previews a wire).
    public partial class WireJoint
    {
        /// <summary>Gets whether the joint is a loose end: it ends at no terminal and joins one joint or none.</summary>
        public bool Dangling => !Terminating && AdjacentJoints.Count() <= 1;
    }
}
