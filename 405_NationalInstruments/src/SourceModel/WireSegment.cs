using System;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A straight segment of a wire between two joints. Its bounds are the rectangle its joints span; moving the bounds
    /// moves both joints, so the segment keeps its length.
    /// </summary>
    public class WireSegment : Content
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
