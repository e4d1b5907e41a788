using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A wire of a diagram: its terminals, joints and segments. The joints are its components; each segment joins two
    /// adjacent joints, and the ends at terminals are the joints that carry a wire terminal.
    /// </summary>
    public class Wire : Content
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
        public IEnumerable<WireTerminal> Terminals => Components.OfType<WireTerminal>();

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
