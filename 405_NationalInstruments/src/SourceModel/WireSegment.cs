using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A straight segment of a wire between two joints. Its bounds are the rectangle its joints span; moving the bounds
    /// moves both joints, so the segment keeps its length.
    /// </summary>
    public partial class WireSegment : Content, IWiringStart
    {
        /// <summary>Initializes a new instance of the <see cref="WireSegment"/> class between two joints.</summary>
        public WireSegment(WireJoint firstJoint, WireJoint secondJoint)
        {
            FirstJoint = firstJoint;
            SecondJoint = secondJoint;
        }

        /// <summary>Gets the joint at the first end.</summary>
        public WireJoint FirstJoint { get; }

        /// <summary>Gets the joint at the second end.</summary>
        public WireJoint SecondJoint { get; }

        /// <summary>Gets the segment's two joints, the first end first (300's hierarchy wires draw a highlight through them).</summary>
        public IEnumerable<WireJoint> Joints => new[] { FirstJoint, SecondJoint };

        /// <summary>Gets the wire of the segment; null once the segment is no longer part of it (its joints were
        /// disconnected or collapsed).</summary>
        public Wire Wire
        {
            get
            {
                var wire = FirstJoint.Wire;
                return wire != null && wire.Segments.Contains(this) ? wire : null;
            }
        }

        /// <summary>
        /// Gets the output terminals of the wire (the ends that carry data to the terminals they are wired to) that lie
        /// downstream of the segment: on the side of it away from the wire's input end. When neither side holds an
        /// input end, every output end of the wire is downstream.
        /// </summary>
        public IEnumerable<Terminal> GetDownstreamOutputTerminalsFromWireSegment()
        {
            var firstSide = GetJointsOnSide(FirstJoint, SecondJoint);
            var secondSide = GetJointsOnSide(SecondJoint, FirstJoint);
            Func<IEnumerable<WireJoint>, IEnumerable<Terminal>> terminals = joints => joints.Select(j => j.Terminal).Where(t => t != null);
            var downstream = terminals(firstSide).Any(t => t.Direction == Direction.Input) ? secondSide
                : terminals(secondSide).Any(t => t.Direction == Direction.Input) ? firstSide
                : firstSide.Union(secondSide);
            return terminals(downstream).Where(t => t.Direction == Direction.Output).ToList();
        }

        private static HashSet<WireJoint> GetJointsOnSide(WireJoint start, WireJoint across)
        {
            var reached = new HashSet<WireJoint> { start };
            var pending = new Stack<WireJoint>(reached);
            while (pending.Count > 0)
            {
                var joint = pending.Pop();
                foreach (var adjacent in joint.AdjacentJoints)
                {
                    if (!(joint == start && adjacent == across) && reached.Add(adjacent))
                    {
                        pending.Push(adjacent);
                    }
                }
            }
            return reached;
        }

        /// <summary>Gets the distance between the two joints.</summary>
        public float Length
        {
            get
            {
                SMPoint first = FirstJoint.Location, second = SecondJoint.Location;
                return (float)Math.Sqrt(((first.X - second.X) * (first.X - second.X)) + ((first.Y - second.Y) * (first.Y - second.Y)));
            }
        }

        /// <summary>Gets the direction in which the segment runs.</summary>
        public SpatialOrientation Orientation
        {
            get
            {
                SMPoint first = FirstJoint.Location, second = SecondJoint.Location;
                if (first.X == second.X && first.Y == second.Y)
                {
                    return SpatialOrientation.None;
                }
                if (first.X == second.X)
                {
                    return SpatialOrientation.Vertical;
                }
                return first.Y == second.Y ? SpatialOrientation.Horizontal : SpatialOrientation.Diagonal;
            }
        }

        /// <summary>Gets or sets the rectangle the joints span; setting it moves both joints by the change of its
        /// location.</summary>
        public SMRect Bounds
        {
            get
            {
                SMPoint first = FirstJoint.Location, second = SecondJoint.Location;
                return new SMRect(Math.Min(first.X, second.X), Math.Min(first.Y, second.Y), Math.Abs(first.X - second.X), Math.Abs(first.Y - second.Y));
            }

            set
            {
                var bounds = Bounds;
                float dx = value.X - bounds.X, dy = value.Y - bounds.Y;
                if (dx != 0 || dy != 0)
                {
                    FirstJoint.Location = new SMPoint(FirstJoint.Location.X + dx, FirstJoint.Location.Y + dy);
                    SecondJoint.Location = new SMPoint(SecondJoint.Location.X + dx, SecondJoint.Location.Y + dy);
                }
            }
        }

        /// <summary>Gets or sets the left edge.</summary>
        public float Left
        {
            get { return Bounds.Left; }
            set { var bounds = Bounds; Bounds = new SMRect(value, bounds.Y, bounds.Width, bounds.Height); }
        }

        /// <summary>Gets or sets the top edge.</summary>
        public float Top
        {
            get { return Bounds.Top; }
            set { var bounds = Bounds; Bounds = new SMRect(bounds.X, value, bounds.Width, bounds.Height); }
        }

        /// <summary>Gets the segment's joint farther left (the first of two level ones).</summary>
        public WireJoint LeftJoint => SecondJoint.X < FirstJoint.X ? SecondJoint : FirstJoint;

        /// <summary>Gets the segment's joint farther up (the first of two level ones).</summary>
        public WireJoint TopJoint => SecondJoint.Y < FirstJoint.Y ? SecondJoint : FirstJoint;

        /// <summary>Gets the right edge.</summary>
        public float Right => Bounds.Right;

        /// <summary>Gets the bottom edge.</summary>
        public float Bottom => Bounds.Bottom;

        /// <summary>Gets the width.</summary>
        public float Width => Bounds.Width;

        /// <summary>Gets the height.</summary>
        public float Height => Bounds.Height;
    }
}
