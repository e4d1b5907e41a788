using System.Linq;

// Written new: the wireable terminal a wire's end is connected to, and the joint the end lies at.
namespace NationalInstruments.SourceModel
{
    public partial class WireTerminal
    {
        /// <summary>Gets or sets the wireable terminal (a node's) the end is connected to.</summary>
        public virtual WireableTerminal ConnectedWireableTerminal
        {
            get { return ConnectedTerminal as WireableTerminal; }
            set { ConnectedTerminal = value; }
        }

        /// <summary>Gets or sets the joint of the wire the end lies at (the joint whose terminal this is).</summary>
        public WireJoint Joint
        {
            get
            {
                return Wire?.Joints.FirstOrDefault(j => j.Terminal == this);
            }

            set
            {
                var oldJoint = Joint;
                if (oldJoint == value)
                {
                    return;
                }
                if (oldJoint != null)
                {
                    oldJoint.Terminal = null;
                }
                if (value != null)
                {
                    value.Terminal = this;
                }
            }
        }
    }
}
