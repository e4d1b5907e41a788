using System.Linq;

// Written new: the wireable terminal a wire's end is connected to, the joint the end lies at and its hotspot there.
namespace NationalInstruments.SourceModel
{
    public partial class WireTerminal
    {
        /// <summary>Gets or sets the wireable terminal (a node's) the end is connected to.</summary>
        public new virtual WireableTerminal ConnectedWireableTerminal
        {
            get { return ConnectedTerminal as WireableTerminal; }
            set { ConnectedTerminal = value; }
        }

        /// <summary>
        /// Gets the point of the wire's diagram the end lies at: its joint's location, else (no joint yet) the diagram
        /// point of the terminal it is wired to.
        /// </summary>
        /// <returns>The hotspot.</returns>
        protected override Core.SMPoint GetHotspot()
        {
            return Joint?.Location ?? ConnectedWireableTerminal?.ActualHotspot ?? base.GetHotspot();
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
