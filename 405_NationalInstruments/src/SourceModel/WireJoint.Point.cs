using NationalInstruments.Core;

// Written new: a joint's point, the name the comparison's wire wrappers read its location by.
namespace NationalInstruments.SourceModel
{
    public partial class WireJoint
    {
        /// <summary>Gets or sets the point the joint stands at, in the coordinates of the wire's diagram (<see cref="Location"/>).</summary>
        public SMPoint Point
        {
            get { return Location; }
            set { Location = value; }
        }

        /// <summary>Moves the joint to a point of its wire's diagram (<see cref="Point"/>).</summary>
        /// <param name="point">The point.</param>
        public void UpdatePoint(SMPoint point)
        {
            Point = point;
        }
    }
}
