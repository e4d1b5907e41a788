using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A joint of a wire, where its segments meet or end. Two joints are adjacent when a segment of the wire joins
    /// them; connecting two joints that stand at the same point collapses one into the other.
    /// </summary>
    public partial class WireJoint : Content
    {
        /// <summary>How far apart two coordinates may be and still count as one joint position.</summary>
        public const float JointFloatEpsilon = 0.01f;

        /// <summary>The name of the joint's XML element.</summary>
        public const string ElementName = "WireJoint";

        /// <summary>The location of the joint, written with it.</summary>
        public static readonly DynamicProperties.PropertySymbol LocationPropertySymbol = ExposeStaticProperty<WireJoint>(
            nameof(Location), joint => joint.Location, (joint, value) => joint.Location = (SMPoint)value, Persistence.PropertySerializers.SMPointSerializer, default(SMPoint));

        private SMPoint _location;
        private ImmutableList<WireJoint> _adjacentJoints = ImmutableList<WireJoint>.Empty;
        private WireTerminal _terminal;

        /// <summary>Gets or sets where the joint is, in the coordinates of the wire's diagram.</summary>
        public SMPoint Location
        {
            get
            {
                return _location;
            }

            set
            {
                if (_location != value)
                {
                    var oldValue = _location;
                    _location = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(Location), oldValue, value, (v, _) => _location = v);
                }
            }
        }

        /// <summary>Creates a joint (a joint read back with its wire).</summary>
        /// <param name="info">How the joint is created.</param>
        [Persistence.XmlParserFactoryMethod(ElementName, PlatformFrameworkNamespace.NamespaceName)]
        public static WireJoint Create(IElementCreateInfo info)
        {
            var joint = new WireJoint();
            joint.Init(info);
            return joint;
        }

        /// <summary>Gets the X coordinate of the joint.</summary>
        public float X => _location.X;

        /// <summary>Gets the Y coordinate of the joint.</summary>
        public float Y => _location.Y;

        /// <summary>Gets the wire of the joint; null once the joint was collapsed into another or removed.</summary>
        public Wire Wire => Owner as Wire;

        /// <summary>Gets the joints that share a segment with this one.</summary>
        public IEnumerable<WireJoint> AdjacentJoints => _adjacentJoints;

        /// <summary>Gets or sets the terminal of the wire that ends at this joint, or null.</summary>
        public WireTerminal Terminal
        {
            get
            {
                return _terminal;
            }

            set
            {
                if (_terminal != value)
                {
                    var oldValue = _terminal;
                    _terminal = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(Terminal), oldValue, value, (v, _) => _terminal = v);
                }
            }
        }

        /// <summary>Gets whether the wire ends at a terminal at this joint.</summary>
        public bool Terminating => _terminal != null;

        /// <summary>Compares two coordinates with the tolerance of joint positions (<see cref="JointFloatEpsilon"/>).</summary>
        public static bool JointEqual(float value1, float value2)
        {
            return Math.Abs(value1 - value2) <= JointFloatEpsilon;
        }

        /// <summary>
        /// Follows the collapse mappings from a joint that was collapsed (it has no wire any more) to the joint that
        /// took its place; a joint still on a wire is returned as it is.
        /// </summary>
        public static WireJoint GetValidJointIfCollapsed(WireJoint joint, IList<Mapping<WireJoint>> collapsedJoints)
        {
            if (joint.Wire == null && collapsedJoints != null)
            {
                var mapping = collapsedJoints.FirstOrDefault(m => ReferenceEquals(m.From, joint));
                if (mapping != null)
                {
                    return GetValidJointIfCollapsed(mapping.To, collapsedJoints);
                }
            }
            return joint;
        }

        /// <summary>Gets whether a segment joins this joint and another.</summary>
        public bool IsAdjacent(WireJoint joint)
        {
            return joint != null && _adjacentJoints.Contains(joint) && joint._adjacentJoints.Contains(this);
        }

        /// <summary>Gets the segment that joins this joint to an adjacent one, or null.</summary>
        public WireSegment GetSegment(WireJoint adjacentJoint)
        {
            return Wire?.Segments.FirstOrDefault(s => (s.FirstJoint == this && s.SecondJoint == adjacentJoint) || (s.FirstJoint == adjacentJoint && s.SecondJoint == this));
        }

        /// <summary>Connects this joint to another joint of its wire (see <see cref="Connect(WireJoint, IList{Mapping{WireJoint}})"/>).</summary>
        public void Connect(WireJoint joint)
        {
            Connect(joint, null);
        }

        /// <summary>
        /// Connects this joint to another joint of its wire with a segment. When the two stand at the same point, one
        /// is enough: this joint collapses into the other (or the other into this one, when only this one ends at a
        /// terminal), the survivor takes over its segments and terminal, and the collapse is added to
        /// <paramref name="collapsedJoints"/>.
        /// </summary>
        /// <returns>The joint that stands for this one afterwards.</returns>
        public WireJoint Connect(WireJoint joint, IList<Mapping<WireJoint>> collapsedJoints)
        {
            if (joint == null)
            {
                throw new ArgumentNullException(nameof(joint));
            }
            if (ReferenceEquals(joint, this))
            {
                return this;
            }
            if (Wire == null || joint.Wire != Wire)
            {
                throw new InvalidOperationException("Only joints of one wire can be connected.");
            }
            if (JointEqual(X, joint.X) && JointEqual(Y, joint.Y))
            {
                var from = Terminating && !joint.Terminating ? joint : this;
                var to = ReferenceEquals(from, this) ? joint : this;
                from.CollapseInto(to);
                collapsedJoints?.Add(new Mapping<WireJoint>(from, to));
                return to;
            }
            if (!IsAdjacent(joint))
            {
                Link(this, joint);
            }
            return this;
        }

        /// <summary>Removes the segment between this joint and an adjacent one.</summary>
        public void Disconnect(WireJoint adjacentJoint)
        {
            if (!IsAdjacent(adjacentJoint))
            {
                throw new ArgumentException("The joints are not adjacent.", nameof(adjacentJoint));
            }
            Unlink(this, adjacentJoint);
        }

        private void CollapseInto(WireJoint survivor)
        {
            foreach (var adjacent in _adjacentJoints.ToList())
            {
                Unlink(this, adjacent);
                if (!ReferenceEquals(adjacent, survivor) && !adjacent.IsAdjacent(survivor))
                {
                    Link(survivor, adjacent);
                }
            }
            if (survivor.Terminal == null && Terminal != null)
            {
                var terminal = Terminal;
                Terminal = null;
                survivor.Terminal = terminal;
            }
            Wire.RemoveComponent(this);
        }

        private static void Link(WireJoint joint1, WireJoint joint2)
        {
            joint1.SetAdjacentJoints(joint1._adjacentJoints.Add(joint2));
            joint2.SetAdjacentJoints(joint2._adjacentJoints.Add(joint1));
            joint1.Wire.AddSegment(new WireSegment(joint1, joint2));
        }

        private static void Unlink(WireJoint joint1, WireJoint joint2)
        {
            var segment = joint1.GetSegment(joint2);
            joint1.SetAdjacentJoints(joint1._adjacentJoints.Remove(joint2));
            joint2.SetAdjacentJoints(joint2._adjacentJoints.Remove(joint1));
            if (segment != null)
            {
                joint1.Wire.RemoveSegment(segment);
            }
        }

        private void SetAdjacentJoints(ImmutableList<WireJoint> joints)
        {
            var oldValue = _adjacentJoints;
            _adjacentJoints = joints;
            TransactionRecruiter.EnlistPropertyItem(this, nameof(AdjacentJoints), oldValue, joints, (v, _) => _adjacentJoints = v);
        }
    }
}
