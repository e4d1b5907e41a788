using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A wire of a diagram: its terminals, joints and segments. The joints are its components; each segment joins two
    /// adjacent joints, and the ends at terminals are the joints that carry a wire terminal.
    /// </summary>
    public partial class Wire : Connectable
    {
        private OwnerComponentCollection _components;
        private ImmutableList<WireSegment> _segments = ImmutableList<WireSegment>.Empty;

        /// <inheritdoc />
        public override IEnumerable<Element> Components => _components ?? (_components = new OwnerComponentCollection(this));

        /// <summary>Gets the joints of the wire.</summary>
        public IEnumerable<WireJoint> Joints => Components.OfType<WireJoint>();

        /// <summary>Gets the segments of the wire, one for each pair of adjacent joints.</summary>
        public IEnumerable<WireSegment> Segments => _segments;

        /// <summary>Gets the terminals of the wire: its ends, connected to the terminals of nodes.</summary>
        public new IEnumerable<WireTerminal> Terminals => Components.OfType<WireTerminal>();

        /// <summary>Gets the diagram that holds the wire (<see cref="OwningDiagram"/>; 341's cable wires ask by this name).</summary>
        public Diagram Diagram => OwningDiagram;

        /// <summary>
        /// Gets the data type of the wire: the type of the output terminal that drives it, else the first type among
        /// the terminals it is wired to; <see cref="ValriTor.Unset"/> when none is typed.
        /// </summary>
        public ValriTor DataType
        {
            get
            {
                var wiredTerminals = Terminals.Select(t => t.ConnectedTerminal).OfType<WireableTerminal>().Where(t => t.DataType != ValriTor.Unset).ToList();
                var driver = wiredTerminals.FirstOrDefault(t => t.Direction == Direction.Output);
                return (driver ?? wiredTerminals.FirstOrDefault())?.DataType ?? ValriTor.Unset;
            }
        }

        /// <summary>
        /// Gets the segments and joints of the wire within <paramref name="threshold"/> of a point, with their
        /// distances. With <paramref name="orthogonalOnly"/>, only the segments that the point lies beside (its
        /// perpendicular foot falls on the segment) count, at their perpendicular distance; otherwise every segment
        /// counts at the distance to its nearest point, and the joints count too.
        /// </summary>
        public IEnumerable<NearWireChild> GetNearWireChildren(DiagramPoint point, float threshold, bool orthogonalOnly)
        {
            var diagram = OwningDiagram;
            var p = diagram != null && point.Diagram != null ? point.TransformTo(diagram).Point : point.Point;
            var near = new List<NearWireChild>();
            foreach (var segment in Segments)
            {
                SMPoint a = segment.FirstJoint.Location, b = segment.SecondJoint.Location;
                float dx = b.X - a.X, dy = b.Y - a.Y, lengthSquared = (dx * dx) + (dy * dy);
                float t = lengthSquared == 0 ? 0 : (((p.X - a.X) * dx) + ((p.Y - a.Y) * dy)) / lengthSquared;
                if (orthogonalOnly && (t < 0 || t > 1))
                {
                    continue;
                }
                t = Math.Max(0, Math.Min(1, t));
                var distance = Distance(p, new SMPoint(a.X + (t * dx), a.Y + (t * dy)));
                if (distance <= threshold)
                {
                    near.Add(new NearWireChild(segment, distance));
                }
            }
            if (!orthogonalOnly)
            {
                near.AddRange(Joints.Select(j => new NearWireChild(j, Distance(p, j.Location))).Where(c => c.Distance <= threshold));
            }
            return near;
        }

        private static float Distance(SMPoint first, SMPoint second)
        {
            return (float)Math.Sqrt(((first.X - second.X) * (first.X - second.X)) + ((first.Y - second.Y) * (first.Y - second.Y)));
        }

        /// <summary>
        /// Makes a joint at a point of the wire's diagram and connects it to a joint of the wire.
        /// </summary>
        /// <param name="point">Where the joint goes.</param>
        /// <param name="jointToConnectTo">The joint of the wire to connect it to, or null.</param>
        /// <returns>The joint (the joint it was collapsed into, when <paramref name="jointToConnectTo"/> stands at the
        /// same point).</returns>
        public WireJoint MakeJoint(SMPoint point, WireJoint jointToConnectTo)
        {
            var joint = new WireJoint();
            joint.Location = point;
            AddComponent(joint);
            return jointToConnectTo != null ? joint.Connect(jointToConnectTo, null) : joint;
        }

        /// <summary>Deletes a joint of the wire: its segments to the adjacent joints go with it.</summary>
        /// <param name="joint">The joint.</param>
        public void DeleteJoint(WireJoint joint)
        {
            foreach (var adjacent in joint.AdjacentJoints.ToList())
            {
                joint.Disconnect(adjacent);
            }
            RemoveComponent(joint);
        }

        internal void AddSegment(WireSegment segment)
        {
            SetSegments(_segments.Add(segment));
        }

        internal void RemoveSegment(WireSegment segment)
        {
            SetSegments(_segments.Remove(segment));
        }

        private void SetSegments(ImmutableList<WireSegment> segments)
        {
            var oldValue = _segments;
            _segments = segments;
            TransactionRecruiter.EnlistPropertyItem(this, nameof(Segments), oldValue, segments, (v, _) => _segments = v);
        }
    }
}
