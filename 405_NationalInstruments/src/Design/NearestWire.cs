using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    /// <summary>
    /// The wire the wiring tool found nearest to the pointer: the segment or joint (<see cref="Model"/>), the visual
    /// showing the wire, and the point of the pointer in the wire's diagram.
    /// </summary>
    public class NearestWire
    {
        /// <summary>Gets or sets the visual showing the wire.</summary>
        public PlatformVisual Presentation { get; set; }

        /// <summary>Gets or sets the segment or joint nearest to the pointer, with its distance.</summary>
        public NearWireChild Model { get; set; }

        /// <summary>Gets or sets the pointer's point in the wire's diagram.</summary>
        public DiagramPoint Point { get; set; }

        /// <summary>Gets the wire of the segment or joint.</summary>
        public Wire Wire => (Model?.Child as WireSegment)?.Wire ?? (Model?.Child as WireJoint)?.Wire;

        /// <summary>Gets the point a branch would leave the wire at: the joint's location, or the point of the segment
        /// nearest to the pointer.</summary>
        public DiagramPoint BranchPoint
        {
            get
            {
                var diagram = Wire?.OwningDiagram ?? Point.Diagram;
                var local = Point.TransformTo(diagram).Point;
                var joint = Model?.Child as WireJoint;
                var segment = Model?.Child as WireSegment;
                return new DiagramPoint(diagram, joint != null ? joint.Location : segment != null ? segment.PointOnSegment(local) : local);
            }
        }
    }
}
