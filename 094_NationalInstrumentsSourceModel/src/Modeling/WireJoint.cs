#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

#endregion

namespace NationalInstruments.SourceModel.Modeling
{
#pragma warning disable 419
    /// <summary>
    /// A joint of a wire.
    /// </summary>
    [DebuggerDisplay("WireJoint, Point = {Point}")]
    public class WireJoint : Content, IWiringStart, IWiringEnd, IWireChild, ICompositeWireJoint
    {
        /// <summary>
        /// Diagram precision digits.
        /// </summary>
        private const int JointPrecisionDigits = 5;

        /// <summary>
        /// The precision based on coordinate system calculations.
        /// </summary>
        public static readonly double JointDoubleEpsilon = 1.0 / Math.Pow(10.0, 2.0);

        /// <summary>
        /// Name of the property of the wire that changes when a joint moves.
        /// </summary>
        public static readonly string SyntheticPropertyName = "Joints";

        private Point _point;
        private SiblingCollection<WireJoint> _adjacentJoints;
        private ReadOnlyObservableCollection<WireJoint> _readOnlyAdjacentJoints;

        /// <summary>
        /// Constructor
        /// </summary>
        public WireJoint() : this(new Point(0.0, 0.0))
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "p", Justification = "TODO")]
        public WireJoint(Point p)
        {
            // Joints are leaves; CheckModel asserts that they have no children.
            CanHaveChildren = false;
            // The sibling collection is owned by this joint and holds the joints it shares a
            // segment with; every entry must list this joint back.
            _adjacentJoints = new SiblingCollection<WireJoint>(this);
            _point = p;
        }

        /// <summary>
        /// The wire associated with this joint.
        /// </summary>
        public Wire Wire
        {
            get
            {
                if (Parent != null)
                {
                    // A direct cast, so a parent of any type other than Wire throws here; the
                    // property returns null only when there is no parent.
                    return (Wire)Parent;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// The purpose of this joint.
        /// </summary>
        public WireJointPurpose Purpose
        {
            get
            {
                //Object has a single wire terminal attached.
                if (Terminal != null)
                {
                    // With a terminal, one neighbour means the line ends on the terminal and two
                    // or more mean it also branches there.
                    if (_adjacentJoints.Count == 1)
                    {
                        return WireJointPurpose.TerminalEnd;
                    }
                    else if (_adjacentJoints.Count > 1)
                    {
                        return WireJointPurpose.TerminalBranch;
                    }
                    else
                    {
                        return WireJointPurpose.Unknown;
                    }
                }
                //Object is a wire-to-wire connection object.
                else
                {
                    // Without a terminal the neighbour count alone decides: three or more is a
                    // branch, two a bend, one a loose end, zero is Unknown.
                    if (_adjacentJoints.Count > 2)
                    {
                        return WireJointPurpose.Branch;
                    }
                    else if (_adjacentJoints.Count == 2)
                    {
                        return WireJointPurpose.Bend;
                    }
                    else if (_adjacentJoints.Count == 1)
                    {
                        return WireJointPurpose.End;
                    }
                    else
                    {
                        return WireJointPurpose.Unknown;
                    }
                }
            }
        }

        /// <summary>
        /// True if this joint is the end of this wire not connected to a terminal.
        /// </summary>
        public bool Dangling
        {
            get
            {
                return _adjacentJoints.Count == 1 && Terminal == null;
            }
        }

        /// <summary>
        /// True if this joint is collapsible, in this case, one whose associated
        /// terminal is null.  Terminals are black boxes and cannot be cancelled.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Collapsable", Justification = "TODO")]
        public bool Collapsable
        {
            get
            {
                return Terminal == null;
            }
        }

        /// <summary>
        /// Convenience property meaning the inverse of collapsable.  True 
        /// if this joint is attached to a terminal.  If the terminal is not
        /// connected, then it's joint is must be terminating as well.
        /// </summary>
        public bool Terminating
        {
            get
            {
                return Terminal != null;
            }
        }

        /// <summary>
        /// X coordinate of this joint.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "X", Justification = "TODO")]
        public double X
        {
            get
            {
                return _point.X;
            }
            set
            {
                Point = new Point(value, _point.Y);
            }
        }

        /// <summary>
        /// Y coordinate of this joint.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Y", Justification = "TODO")]
        public double Y
        {
            get
            {
                return _point.Y;
            }
            set
            {
                Point = new Point(_point.X, value);
            }
        }

        /// <summary>
        /// Location of this joint.
        /// </summary>
        public Point Point
        {
            get
            {
                return _point;
            }
            set
            {
                UpdatePoint(value, true);
            }
        }

        /// <summary>
        /// Update the point of this joint.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="updateSegments"></param>
        internal void UpdatePoint(Point value, bool updateSegments)
        {
            // The comparison uses the unrounded value, so setting a point that rounds to the
            // current one still records an undo entry.
            if (_point != value)
            {
                var originalPoint = _point;
                // Coordinates are kept to five decimal places, so 1.234567 is stored as 1.23457.
                _point.X = Math.Round(value.X, 5);
                _point.Y = Math.Round(value.Y, 5);

                //Only want this event fired once.
                TransactionRecruiter.EnlistPropertyItem(this, "Point", originalPoint, _point,
                    (v, _) => _point = v, TransactionHints.Visual);

                // Wire is read without a null check, so updateSegments must be false for a joint
                // with no parent, or this throws.
                if (updateSegments)
                    Wire.UpdateSegmentsPoints(this);
                // The wire is told that its joints changed, so watchers of the wire see the move
                // as well as watchers of the joint.
                TransactionRecruiter.EnlistPropertyChanged(Wire, "Joints");
            }
        }

        /// <summary>
        /// Diagram space coordinate for this joint.
        /// </summary>
        public DiagramPoint DiagramPoint
        {
            get
            {
                if (Parent == null || !(Parent is Wire))
                    throw new InvalidOperationException("The joint must be a child of a wire");
                if (Wire.Parent == null || !(Wire.Parent is Diagram))
                    throw new InvalidOperationException("The joint's wire must be a child of a diagram");

                return new DiagramPoint(Wire.Diagram, _point);
            }
        }

        /// <summary>
        /// Terminal associated with this joint.
        /// </summary>
        public WireTerminal Terminal
        {
            get
            {
                //For some reason, a joint can exist with no parent.  This should be considered a bug
                //and probably shouldn't be checked for here, but on the large number of files tested,
                //not a single case was seen where this would be hit.  This check is being performed
                //to avoid crashing elements.
                if (Parent is Wire)
                {
                    // Scans the wire's terminals on every call, so Purpose, Dangling and
                    // Terminating cost time in proportion to the number of terminals.
                    for (int i = 0; i < Wire.WireTerminals.Count; i++)
                    {
                        if (Wire.WireTerminals[i].Joint == this)
                        {
                            return Wire.WireTerminals[i];
                        }
                    }
                }
                return null;
            }
        }

        /// <inheritdoc/>
        public ReadOnlyObservableCollection<WireJoint> AdjacentJoints
        {
            get
            {
                // Created on first use and reused afterwards; it wraps the live collection, so
                // later changes show through it.
                if (_readOnlyAdjacentJoints == null)
                    _readOnlyAdjacentJoints = new ReadOnlyObservableCollection<WireJoint>(_adjacentJoints);
                return _readOnlyAdjacentJoints;
            }
        }

        /// <summary>
        /// Creates an IEnumerable that contains pairs of joints for walking along the joints in the wire.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "TODO")]
        public IEnumerable<AdjacentOrderedPair<WireJoint>> WalkJoints()
        {
            if (Parent == null || !(Parent is Wire))
                throw new InvalidOperationException("Cannot walk from a joint not on a wire");
            return Wire.WalkJoints(this);
        }

        /// <summary>
        /// Creates an IEnumerable that contains pairs of joints for walking along the joints in the wire.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "TODO")]
        public IEnumerable<AdjacentOrderedPair<WireJoint>> WalkJoints(WireJoint skipJoint)
        {
            if (Parent == null || !(Parent is Wire))
                throw new InvalidOperationException("Cannot walk from a joint not on a wire");
            return Wire.WalkJoints(this, skipJoint);
        }

        /// <inheritdoc/>
        public bool IsAdjacent(WireJoint sibling)
        {
            // Both directions are checked, so a link recorded on only one side does not count as
            // adjacent.
            return Parent == sibling.Parent && //check if children are siblings
                _adjacentJoints.Contains(sibling) &&  //check if they are connected with a segment, need from both
                sibling._adjacentJoints.Contains(this);
        }

        /// <inheritdoc/>
        public bool AreAdjacent(IEnumerable<WireJoint> siblings)
        {
            return siblings.All(s => Parent == s.Parent && //check if children are siblings
                _adjacentJoints.Contains(s) &&  //check if they are connected with a segment, need from both
                s._adjacentJoints.Contains(this));
        }

        /// <inheritdoc/>
        protected override void OnDeleting()
        {
            // Links are removed before the base deletion so that the neighbours and the wire's
            // segments no longer refer to this joint.
            Disconnect();

            base.OnDeleting();
        }

        /// <inheritdoc/>
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "nonAdjacent", Justification = "TODO")]
        public void Connect(WireJoint nonAdjacentJoint)
        {
            if (nonAdjacentJoint == null)
                throw new ArgumentNullException("nonAdjacentJoint");
            if (!(Parent is Wire))
                throw new InvalidOperationException("Cannot connect siblings joints without a parent");
            if (Parent != nonAdjacentJoint.Parent)
                throw new ArgumentException("Sibling joints must have the same parent", "nonAdjacentJoint");
            if (IsAdjacent(nonAdjacentJoint))
                throw new ArgumentException("Joints must no be siblings", "nonAdjacentJoint");

            // Both sides are linked before the segment is added, matching the two-way check in
            // IsAdjacent.
            _adjacentJoints.Add(nonAdjacentJoint);
            nonAdjacentJoint._adjacentJoints.Add(this);
            Wire.AddSegment(this, nonAdjacentJoint);
        }

        /// <inheritdoc/>
        public void Disconnect(WireJoint adjacentJoint)
        {
            if (adjacentJoint == null)
                throw new ArgumentNullException("adjacentJoint");
            if (!(Parent is Wire))
                throw new InvalidOperationException("Cannot connect siblings joints without a parent");
            if (Parent != adjacentJoint.Parent)
                throw new ArgumentException("Joints must have the same parent", "adjacentJoint");
            if (!IsAdjacent(adjacentJoint))
                throw new ArgumentException("Joints must be siblings", "adjacentJoint");

            // The segment must be looked up before the links are removed, because GetSegment
            // requires the joints to still be adjacent.
            var segment = GetSegment(adjacentJoint);

            //Remove each other from each other's sibling list.
            _adjacentJoints.Remove(adjacentJoint);
            adjacentJoint._adjacentJoints.Remove(this);

            //remove the segment from the wire.
            Wire.RemoveSegment(segment);
        }

        /// <inheritdoc/>
        public void Disconnect()
        {
            // A copy is taken because the loop removes entries from the collection it would
            // otherwise be walking.
            var adjacentJoints = new List<WireJoint>(AdjacentJoints);
            foreach (var adjacentJoint in adjacentJoints)
            {
                // Looked up while the two joints are still linked; once unlinked, GetSegment would
                // throw.
                var segment = GetSegment(adjacentJoint);

                //Remove each other from each other's sibling list.
                _adjacentJoints.Remove(adjacentJoint);
                adjacentJoint._adjacentJoints.Remove(this);

                //remove the segment from the wire.
                Wire.RemoveSegment(segment);
            }
        }

        /// <inheritdoc/>
        public void Split(WireJoint joint1, WireJoint joint2)
        {
            if (joint1 == null)
                throw new ArgumentNullException("joint1");
            if (joint2 == null)
                throw new ArgumentNullException("joint2");
            if (!(Parent is Wire))
                throw new InvalidOperationException("Cannot connect siblings joints without a parent");
            if (Parent != joint1.Parent || Parent != joint2.Parent)
                throw new ArgumentException("Joints must have the same parent", "joint1");
            if (!joint1.IsAdjacent(joint2))
                throw new ArgumentException("joint1 and joint2 must be adjacent", "joint1");

            //Get the segment that we're going to split.
            var segmentToSplit = joint1.GetSegment(joint2);

            //remove joints from each other's sibling lists...move ourselves in between joint1 and joint2
            joint1._adjacentJoints.Remove(joint2);
            joint2._adjacentJoints.Remove(joint1);

            this._adjacentJoints.Add(joint1);
            joint1._adjacentJoints.Add(this);

            this._adjacentJoints.Add(joint2);
            joint2._adjacentJoints.Add(this);

            //reset the split segment to reference the new joint.
            segmentToSplit.ReplaceJoint(joint2, this);

            //Our joint is complete, add the final segment.
            this.Wire.AddSegment(this, joint2);
        }

        /// <inheritdoc/>
        public void Replace(WireJoint oldJoint)
        {
            if (oldJoint == null)
                throw new ArgumentNullException("oldJoint");
            if (!(Parent is Wire))
                throw new InvalidOperationException("Cannot connect siblings joints without a parent");
            if (Parent != oldJoint.Parent)
                throw new ArgumentException("Joints must have the same parent", "oldJoint");
            if (IsAdjacent(oldJoint))
                throw new ArgumentException("Cannot replace a sibling joint", "oldJoint");

            //store the joint's sibling list.
            var subJoints = new List<WireJoint>(oldJoint.AdjacentJoints);

            //store off old joint's segments
            var segmentsOfOldJoint = new List<WireSegment>();
            // Segments are collected while oldJoint is still linked, because GetSegment throws
            // once it is not.
            foreach (var subJoint in subJoints)
            {
                var wireSegment = oldJoint.GetSegment(subJoint);
                segmentsOfOldJoint.Add(wireSegment);
            }

            //remove old joint form the siblings.
            foreach (var subJoint in subJoints)
            {
                subJoint._adjacentJoints.Remove(oldJoint);
                oldJoint._adjacentJoints.Remove(subJoint);
            }

            //place the new joint where the old joint was.
            foreach (var subJoint in subJoints)
            {
                // A neighbour that this joint is already linked to gets a second entry here, since
                // nothing checks for duplicates.
                subJoint._adjacentJoints.Add(this);
                this._adjacentJoints.Add(subJoint);
            }

            //also replace old joint in the segments.
            foreach (var segment in segmentsOfOldJoint)
            {
                segment.ReplaceJoint(oldJoint, this);
            }
        }

        /// <inheritdoc/>
        public void Collapse(WireJoint adjacentJoint)
        {
            if (adjacentJoint == null)
                throw new ArgumentNullException("adjacentJoint");
            if (!(Parent is Wire))
                throw new InvalidOperationException("Cannot connect siblings joints without a parent");
            if (Parent != adjacentJoint.Parent)
                throw new ArgumentException("Joints must have the same parent", "adjacentJoint");
            if (!IsAdjacent(adjacentJoint))
                throw new ArgumentException("Joints must be adjacent", "adjacentJoint");

            //store the joint's sibling list.
            var subJoints = new List<WireJoint>(adjacentJoint.AdjacentJoints);

            //storeand remove the segment we're going to collapse.
            var segment = GetSegment(adjacentJoint);

            //store off old joint's segments
            var segmentsOfOldJoint = new List<WireSegment>();
            foreach (var subJoint in subJoints)
            {
                if (subJoint != this)
                {
                    segmentsOfOldJoint.Add(adjacentJoint.GetSegment(subJoint));
                }
            }

            //remove old joint form the siblings.
            foreach (var subJoint in subJoints)
            {
                subJoint._adjacentJoints.Remove(adjacentJoint);
                adjacentJoint._adjacentJoints.Remove(subJoint);
            }

            //place the new joint where the old joint was.
            foreach (var subJoint in subJoints)
            {
                if (subJoint != this)
                {
                    this._adjacentJoints.Add(subJoint);
                    subJoint._adjacentJoints.Add(this);
                }
            }

            //also replace old joint in the segments.
            foreach (var segmentOfOldJoint in segmentsOfOldJoint)
            {
                segmentOfOldJoint.ReplaceJoint(adjacentJoint, this);
            }

            // After this, adjacentJoint has no links or segments but stays on the wire.
            this.Wire.RemoveSegment(segment);
        }

        /// <inheritdoc/>
        public void Join(WireJoint adjacentSibling1, WireJoint adjacentSibling2)
        {
            if (adjacentSibling1 == null)
                throw new ArgumentNullException("adjacentSibling1");
            if (adjacentSibling2 == null)
                throw new ArgumentNullException("adjacentSibling2");
            if (!(Parent is Wire))
                throw new InvalidOperationException("Cannot connect siblings joints without a parent");
            // Only a joint with exactly two neighbours can be taken out of a line and have its
            // neighbours joined directly.
            if (this._adjacentJoints.Count != 2)
                throw new InvalidOperationException("Cannot join two siblings joints if we have more don't have two siblings");
            if (Parent != adjacentSibling1.Parent || Parent != adjacentSibling2.Parent)
                throw new ArgumentException("Joints must have the same parent", "adjacentSibling1");
            if (!IsAdjacent(adjacentSibling1))
                throw new ArgumentException("Joints must be adjacent", "adjacentSibling1");
            if (!IsAdjacent(adjacentSibling2))
                throw new ArgumentException("Joints must be adjacent", "adjacentSibling2");
            // Rejects neighbours that are already linked, which would give a duplicate link and a
            // duplicate segment.
            if (adjacentSibling1.IsAdjacent(adjacentSibling2))
                throw new ArgumentException("Siblings are not adjacent", "adjacentSibling1");

            //The segments in question
            var segment1 = GetSegment(adjacentSibling1);
            var segment2 = GetSegment(adjacentSibling2);

            //Now remove us from the sibling connection already there and join the siblings together.
            adjacentSibling1._adjacentJoints.Remove(this);
            this._adjacentJoints.Remove(adjacentSibling1);

            adjacentSibling2._adjacentJoints.Remove(this);
            this._adjacentJoints.Remove(adjacentSibling2);

            adjacentSibling1._adjacentJoints.Add(adjacentSibling2);
            adjacentSibling2._adjacentJoints.Add(adjacentSibling1);

            //Make segment1 go from us to the new joint.
            segment1.ReplaceJoint(this, adjacentSibling2);

            //Done now that adjacentSibling2 doesn't have us listed in it's list still, but doesn't reference us
            //due to segement1 having the replace joint call.

            //Delete segment2
            Wire.RemoveSegment(segment2);
        }

        //If this doesn't have adjacent joints, I'm not sure this should hang around.
        /// <inheritdoc/>
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "nonAdjacent", Justification = "TODO")]
        public void Redirect(WireJoint adjacentJoint, WireJoint nonAdjacentJoint)
        {
            if (adjacentJoint == null)
                throw new ArgumentNullException("adjacentJoint");
            if (nonAdjacentJoint == null)
                throw new ArgumentNullException("nonAdjacentJoint");
            if (!IsAdjacent(adjacentJoint))
                throw new ArgumentException("Must be adjacent", "adjacentJoint");
            if (IsAdjacent(nonAdjacentJoint))
                throw new ArgumentException("Must not be adjacent", "nonAdjacentJoint");

            // Cannot be reached when the two arguments are the same joint, because one adjacency
            // check or the other throws first.
            if (adjacentJoint != nonAdjacentJoint)
            {
                // Unlike Connect, nonAdjacentJoint's parent is not checked here, so a caller could
                // link joints on different wires.
                var segment = GetSegment(adjacentJoint);

                _adjacentJoints.Remove(adjacentJoint);
                adjacentJoint._adjacentJoints.Remove(this);
                _adjacentJoints.Add(nonAdjacentJoint);
                nonAdjacentJoint._adjacentJoints.Add(this);

                segment.ReplaceJoint(adjacentJoint, nonAdjacentJoint);
            }
        }

        /// <inheritdoc/>
        public double GetDistance(WireJoint joint)
        {
            return GetDistance(joint.Point);
        }

        /// <inheritdoc/>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "p", Justification = "TODO")]
        public double GetDistance(Point p)
        {
            // Straight-line distance; for example, (0,0) to (3,4) gives 5.
            return Math.Sqrt(Math.Pow(_point.X - p.X, 2.0) + Math.Pow(_point.Y - p.Y, 2.0));
        }

        /// <inheritdoc/>
        public bool Hit(Point point, bool useEpsilon)
        {
            return Hit(point.X, point.Y, useEpsilon);
        }

        /// <inheritdoc/>
        public bool Hit(double left, double top, bool useEpsilon)
        {
            if (useEpsilon)
            {
                // The tolerance is 0.01 per axis, so a point at (1.005, 2) hits a joint at (1, 2).
                return JointEqual(left, X) && JointEqual(top, Y);
            }
            else
            {
                // Exact comparison; stored coordinates are rounded to five decimals, so an
                // unrounded value may miss.
                return left == X && top == Y;
            }
        }

        /// <summary>
        /// Does this joint have the same X and Y coordinate as the joint passed 
        /// into the method?
        /// </summary>
        public bool HasSamePoint(WireJoint otherJoint)
        {
            if (JointEqual(_point.X, otherJoint.Point.X))
            {
                return JointEqual(_point.Y, otherJoint.Point.Y);
            }
            return false;
        }

        /// <summary>
        /// Used to order joints along x.
        /// </summary>
        public static int CompareJointsByX(WireJoint joint1, WireJoint joint2)
        {
            // Values within 0.01 of each other compare as equal, so sorting puts such joints in no
            // particular order relative to each other.
            if (JointEqual(joint1.X, joint2.X))
            {
                return 0;
            }
            else if (joint1.X < joint2.X)
            {
                return -1;
            }
            else
            {
                return 1;
            }
        }

        /// <summary>
        /// Used to order joints along Y.
        /// </summary>
        public static int CompareJointsByY(WireJoint joint1, WireJoint joint2)
        {
            if (JointEqual(joint1.Y, joint2.Y))
            {
                return 0;
            }
            else if (joint1.Y < joint2.Y)
            {
                return -1;
            }
            else
            {
                return 1;
            }
        }

        /// <summary>
        /// Compares two doubles using a special epsilon defined for joints.
        /// </summary>
        /// <param name="value1"></param>
        /// <param name="value2"></param>
        /// <returns></returns>
        public static bool JointEqual(double value1, double value2)
        {
            var difference = Math.Abs(value1 - value2);
            // The bound is inclusive: a difference of exactly 0.01 counts as equal. Equality is
            // not transitive, so 0 equals 0.008 and 0.008 equals 0.016, but 0 does not equal
            // 0.016.
            if (difference <= JointDoubleEpsilon)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Compares two points using a special epsilon defined for joints.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "p", Justification = "TODO")]
        public static bool ArePointsEqual(Point p1, Point p2)
        {
            return JointEqual(p1.X, p2.X) && JointEqual(p1.Y, p2.Y);
        }

        /// <inheritdoc/>
        public override bool CheckModel(ValidationContext context)
        {
            context.Assert(Parent == null || Parent is Wire, "invalid parent");
            context.Assert(Children.Count == 0, "invalid children, no children allowed");

            //If the joint isn't connected, then it has no relationships, but if it is connected,
            //it should have a bi-direction connection with an adjacent joint.

            if (Parent != null)
            {
                // A joint with no parent is not checked, since it cannot be linked to anything.
                foreach (var sibling in _adjacentJoints)
                    context.Assert(sibling._adjacentJoints.Contains(this), "invalid joints; joints not properly connected");
            }

            return base.CheckModel(context);
        }

        /// <inheritdoc/>
        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "WireJoint", Justification = "TODO")]
        public WireSegment GetSegment(WireJoint adjacentJoint)
        {
            if (adjacentJoint == null)
                throw new ArgumentNullException("adjacentJoint");
            if (!IsAdjacent(adjacentJoint))
                throw new ArgumentException("Joint must be adjacent", "adjacentJoint");
            if (Parent == null || !(Parent is Wire))
                throw new InvalidOperationException("WireJoint must be a child of a Wire");

            return Wire.GetSegment(this, adjacentJoint);
        }

        /// <inheritdoc/>
        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "WireJoint", Justification = "TODO")]
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        public IEnumerable<WireSegment> GetSegments()
        {
            if (Parent == null || !(Parent is Wire))
                throw new InvalidOperationException("WireJoint must be a child of a Wire");
            // The exception above is raised only when enumeration begins, not when the method is
            // called, because this is an iterator.
            foreach (WireJoint j in this._adjacentJoints)				
                yield return Wire.GetSegment(this, j);
        }

        /// <inheritdoc/>
        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "WireJoint", Justification = "TODO")]
        public override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
        }

        /// <inheritdoc/>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            if (visitor.BaseCalling == ElementVisitorBaseCalling.Before)
                base.AcceptVisitor(visitor);
            visitor.VisitWireJoint(this);
            if (visitor.BaseCalling == ElementVisitorBaseCalling.After)
                base.AcceptVisitor(visitor);
        }

        #region IWiringStart members

        /// <inheritdoc/>
        public virtual IWiringBehavior WiringBehavior
        {
            get
            {
                return Wire != null ? Wire.GetWiringBehavior() : null;
            }
        }

        /// <inheritdoc/>
        public WiringContext StartWiring(WiringScope scope, WireDanglingEndHandling danglingEndHandling)
        {
            if (Parent == null || !(Parent is Wire))
                throw new InvalidOperationException("Segment must be a child of a Wire");
            // GetWiringBehavior is called twice: once for this check and once to build the
            // context.
            if (Wire.Model == null || Wire.GetWiringBehavior() == null)
                throw new InvalidOperationException("Wire must be an ancestor of a model with a wiring behavior");

            var wiringContext = new WiringContext(Wire.GetWiringBehavior(), scope, danglingEndHandling);
            wiringContext.StartFromJoint(this);
            return wiringContext;
        }

        /// <inheritdoc/>
        public WiringContext StartWiring(WiringScope scope, WireDanglingEndHandling danglingEndHandling, DiagramPoint p)
        {
            // The point is ignored; wiring always starts from this joint's own location.
            return StartWiring(scope, danglingEndHandling);
        }
        #endregion
        
        #region IWiringEnd members

        /// <inheritdoc/>
        public WireJoint PreviewEndWiring(WiringContext wiringContext, WireRouteHint userHint, DiagramPoint p)
        {
            return wiringContext.PreviewEndOnJoint(userHint, this);
        }

        /// <inheritdoc/>
        public WiringResult EndWiring(WiringContext context, WireRouteHint userHint, DiagramPoint p)
        {
            return EndWiring(context, userHint);
        }

        /// <inheritdoc/>
        public WiringResult EndWiring(WiringContext context, WireRouteHint userHint)
        {
            return context.EndOnJoint(userHint, this);
        }

        /// <inheritdoc/>
        public DiagramPoint GetNearestBranchPoint(DiagramPoint p)
        {
            // Any requested point maps to the joint itself, and this throws if the joint is not on
            // a wire inside a diagram.
            return DiagramPoint;
        }

        #endregion

        #region ICompositeWireJoint implementation

        /// <inheritdoc/>
        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "WireJoint", Justification = "TODO")]
        public IEnumerable<ICompositeWireJoint> AdjacentCompositeJoints
        {
            get
            {
                foreach (WireJoint joint in this._adjacentJoints)
                    yield return joint;
            }
        }

        /// <inheritdoc/>
        public Wire ElementalWire
        {
            get { return this.Wire; }
        }

        /// <inheritdoc/>
        public bool IsCompositeBranch
        {
            // Unlike Purpose, these counts ignore any terminal, so a terminal end with one
            // neighbour also counts as dangling here.
            get { return _adjacentJoints.Count > 2; }
        }

        /// <inheritdoc/>
        public bool IsCompositeDangling
        {
            get { return _adjacentJoints.Count == 1; }
        }

        /// <inheritdoc/>
        public IWiringStart GetWiringStart(Diagram diagram)
        {
            if (this.Wire != null && this.Wire.Diagram == diagram)
                return this;
            else
                return null;
        }

        /// <inheritdoc/>
        public bool CanTrimCompositeWireJoint
        {
            get
            {
                // This CanTrimCompositeWireJoint logic is only needed between SandSheetDaigram and SourceModelBase
                // Since there is no SourceModelBase in C# SourceModel, hard-coding this CanTrimCompositeWireJoint
                // logic here is fine!
                if (Terminating && Terminal.ConnectedWireableTerminal is NodeTerminal)
                    return false;
                return true;
            }
        }

        /// <inheritdoc/>
        public void TrimCompositeWireJoint()
        {
            // The terminal is deleted before the joint, while Terminal can still find it through
            // the wire.
            if (this.Terminating)
                this.Terminal.Delete();

            // Deleting the joint disconnects it first, which removes its segments from the wire.
            Delete();
        }

        #endregion
    }
#pragma warning restore 419
}
