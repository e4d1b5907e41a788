using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// Represents wire that connects terminals.
    /// </summary>
    [System.Diagnostics.DebuggerDisplayAttribute("Wire, Id = {Identifier}")]
    public class Wire : Connectable, IDiagramChild, IDiagramDescendant
    {
        private TypeFilteredCollection<WireJoint, Element> _joints;
        private TypeFilteredCollection<WireSegment, Element> _segments;
        private TypeFilteredCollection<WireTerminal, Element> _wireTerminals;

        /// <summary>
        /// Initializes a new instance of the <see cref="Wire"/> class.
        /// </summary>
        public Wire()
        {
            // Joints is created eagerly, not lazily like the other filtered views, so that its
            // CollectionChanged handler is attached before any joint is added and Bounds follows
            // every change from the start.
            _joints = new TypeFilteredCollection<WireJoint, Element>(Children);
            // Any add or remove of a joint raises a "Joints" property change, which recomputes
            // Bounds. Moving a joint in place does not raise this event, so Bounds is only
            // refreshed by joint membership changes.
            _joints.CollectionChanged += new NotifyCollectionChangedEventHandler(JointsCollectionChanged);
        }

        #region DataTypeResolution Members

        /// <summary>
        ///  Gets a value indicating the <see cref="DataTypes.IDataType"/> of the <see cref="Wire"/>.
        /// </summary>
        /// <value>The data type of the wire.</value>
        public IDataType DataType
        {
            get
            {
                var terminals = from t in WireTerminals
                                where t.Connected && t.ConnectedWireableTerminal.DataType != null
                                select t.ConnectedWireableTerminal;

                // An output terminal on the far side of the wire is the driver, so its type wins.
                // Without one, the type of the first typed connected terminal in WireTerminals
                // order is used, and null when no connected terminal has a type.
                var sourceTerminal = terminals.FirstOrDefault(t => t.Direction == Direction.Output);

                if (sourceTerminal != null)
                {
                    return sourceTerminal.DataType;
                }

                return terminals.Select(t => t.DataType).FirstOrDefault();
            }
        }

        #endregion

        /// <summary>
        ///  Gets a value indicating if the <see cref="Wire"/> has data types assigned.
        /// </summary>
        /// <value>wheter the wire has any data types at all.</value>
        public bool HasDataTypes
        {
            get
            {
                return DataType != null;
            }
        }

        /// <summary>
        /// Gets the wireable terminals connected to this <see cref="Wire"/>.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Wireables", Justification = "TODO")]
        public IEnumerable<Wireable> ConnectedWireables
        {
            get
            {
                // The list removes duplicates. A wireable with several terminals on this wire is
                // yielded once, in the order its first terminal is met.
                List<Wireable> returnedWireables = new List<Wireable>();
                foreach (WireTerminal terminal in this.WireTerminals)
                {
                    if (terminal.Connected)
                    {
                        Wireable connectedWireable = terminal.ConnectedWireableTerminal.Wireable;

                        if (!returnedWireables.Contains(connectedWireable))
                        {
                            returnedWireables.Add(connectedWireable);
                            yield return connectedWireable;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the <see cref="WireTerminal"/>s that the <see cref="Wire"/> can contain.
        /// </summary>        
        public IList<WireTerminal> WireTerminals
        {
            get
            {
                if (_wireTerminals == null)
                {
                    _wireTerminals = new TypeFilteredCollection<WireTerminal, Element>(Children);
                }
                
                return _wireTerminals;
            }
        }

        /// <summary>
        /// Gets the <see cref="WireJoint"/>s that the <see cref="Wire"/> contains.
        /// </summary>        
        public IList<WireJoint> Joints
        {
            get
            {
                return _joints;
            }
        }

        /// <summary>
        /// Gets the <see cref="WireSegment"/>s that the <see cref="Wire"/> contains.
        /// </summary>        
        public IList<WireSegment> Segments
        {
            get
            {
                if (_segments == null)
                {
                    // Segments is the only filtered view built with the extra true argument, so it
                    // may behave differently from the joint and terminal views over the same
                    // Children.
                    _segments = new TypeFilteredCollection<WireSegment, Element>(Children, true);
                }

                return _segments;
            }
        }

        /// <summary>
        /// Defines whether the <see cref="Wire"/> is connected to <see cref="Terminal"/>s.
        /// </summary>
        public WireConnectivity Connectivity
        {
            get 
            {
                // Fully means that no joint is dangling. This holds even for a wire with no joints
                // or no terminals.
                bool hasDanglingJoints = Joints.Any(j => j.Dangling);

                if (!hasDanglingJoints)
                {
                    // A dangling joint with at least two terminals gives Partial. A dangling joint
                    // with fewer terminals gives None.
                    return WireConnectivity.Fully;
                }
                else if (Terminals.Count >= 2)
                {
                    // We only know there are some #dangling joints, we do not know if #danglingjoints == #joint
                    // and we do not nec know if there are two terminals but we do know if two terminals
                    // and not fully connected then the wire must be partially connected.
                    if (hasDanglingJoints)
                    {
                        return WireConnectivity.Partial;
                    }
                }

                return WireConnectivity.None;
            }
        }

        /// <summary>
        /// Gets the start joint.
        /// </summary>
        /// <remarks>
        /// The start joint is often the joint connected to the source terminal 
        /// or, if there are no source terminals connected to the wire, the 
        /// least connected joint. In set of joints the joint chosen has the 
        /// fewest dangling joints adjacent; meaning the chain of joints is 
        /// least likely to be a closed loop. In the case of a tie then the 
        /// joint that is not a branch is chosen. Finally if there is still a
        /// tie the first element in the list is chosen.  
        /// </remarks>
        public WireJoint StartJoint
        {
            get 
            {
                return GetStartJoint(this.Joints);
            }
        }

        /// <summary>
        /// Gets the source terminal, or <see langword="null"/> if there is no source terminal for this wire.
        /// </summary>
        /// <value>The source terminal, or <see langword="null"/> if there is no source terminal for this <see cref="Wire"/>.</value>
        /// <remarks>A source is terminal connected to this <see cref="Wire"/> that has input <see cref="Direction"/>. We need to return a wire terminal.</remarks>
        public WireTerminal SourceTerminal
        {
            get
            {
                return InputTerminals.FirstOrDefault() as WireTerminal;
            }
        }

        /// <summary>
        /// The joints may be only part of the wire. Only neighbours inside the given set are
        /// counted, so a joint at the edge of a subset can still count as an end.
        /// </summary>
        private static WireJoint GetStartJoint(IEnumerable<WireJoint> joints)
        {
            if (joints.Count() == 0)
            {
                return null;
            }
            else if (joints.Count() == 1)
            {
                return joints.First();
            }
            else
            {
                // Candidates are the ends of the chain, meaning joints with exactly one neighbour
                // in the set, plus any joint bound to a terminal. Enumeration order of the input
                // decides ties at every stage.
                IEnumerable<WireJoint> allSiblings = 
                    (from j in joints
                     select new
                              {
                                  j = j,
                                  reducedSiblings = from s in j.AdjacentJoints
                                                   where joints.Contains(s)
                                                   select s
                              })
                               .Where(a => a.reducedSiblings.Count() == 1 || a.j.Terminal != null)
                               .Select(a => a.j);

                var terminatedWithTerminal = allSiblings.Where(j => j.Terminal != null);

                // convention to always start at input terminal
                // if only one sibling, always return it
                IEnumerable<WireJoint> startInputJoint = terminatedWithTerminal.Where(j => j.Terminal.Direction == Direction.Input);
                // The first precedence rule picks an end whose terminal has Input direction, then
                // Output, then any other terminal, then a bare end.
                if (startInputJoint.Any())
                {
                    return startInputJoint.First();
                }

                IEnumerable<WireJoint> startOutputJoint = terminatedWithTerminal.Where(j => j.Terminal.Direction == Direction.Output);
                if (startOutputJoint.Any())
                {
                    return startOutputJoint.First();
                }

                if (terminatedWithTerminal.Any())
                {
                    return terminatedWithTerminal.First();
                }

                // return joint with minimum number of branches
                if (allSiblings.Any())
                {
                    return allSiblings.First();
                }
            }

            // This null is reached when there are several joints but none is an end or has a
            // terminal, as in a closed loop. WalkJoints then yields nothing.
            return null;
        }

        /// <summary>
        /// Creates a wire terminal and adds it to the wire's terminals.
        /// </summary>
        /// <param name="name">The name of wire terminal to create.</param>
        /// <returns>The newly created <see cref="WireTerminal"/>.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
        public override Terminal CreateTerminal(string name)
        {
            // The name argument is ignored. Every terminal is a fresh unnamed WireTerminal, and
            // the caller attaches it.
            return new WireTerminal();
        }

        /// <summary>
        /// Accepts an element visitor.
        /// </summary>
        /// <param name="visitor">The element visitor.</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            if (visitor.BaseCalling == ElementVisitorBaseCalling.Before)
            {
                base.AcceptVisitor(visitor);
            }

            visitor.VisitWire(this);

            if (visitor.BaseCalling == ElementVisitorBaseCalling.After)
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <summary>
        /// Retrieves a wire terminal with the specified identifier.
        /// </summary>
        /// <param name="identifier">The identifier of the wire terminal.</param>
        /// <returns>The <see cref="WireTerminal"/> with the specified identifier.</returns>
        public WireTerminal GetWireTerminal(string identifier)
        {
            try
            {
                // First throws InvalidOperationException when nothing matches, and that is
                // rethrown as ArgumentException. An identifier that is null on a terminal would
                // throw NullReferenceException instead.
                return WireTerminals.First(t => t.Identifier.Equals(identifier));
            }
            catch (InvalidOperationException e)
            {
                throw new ArgumentException("terminal does not exist", e);
            }
        }

        /// <summary>
        /// Attempts to retrieve a wire terminal with the specified identifier.
        /// </summary>
        /// <param name="identifier">The identifier of the wire terminal you want to return.</param>
        /// <param name="terminal">The wire terminal with the specified identifier.</param>
        /// <returns><see langword="true"/>, if the method successfully found a wire terminal with the specified identifier, <see langword="false"/> otherwise.</returns>
        public bool TryGetWireTerminal(string identifier, out WireTerminal terminal)
        {
            terminal = WireTerminals.FirstOrDefault(t => t.Identifier.Equals(identifier));

            if (terminal == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Creates a joint at the specified point.
        /// </summary>
        /// <param name="p">The point within the wire where the new joint will be created.</param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "p", Justification = "TODO")]        
        public WireJoint MakeJoint(Point p)
        {
            WireJoint joint = new WireJoint(p);
            Joints.Add(joint);

            return joint;
        }

        /// <summary>
        /// Creates a joint at the specified point.
        /// </summary>
        /// <param name="p">The point within the wire where the new joint will be created.</param>
        /// <param name="existingJoint">The joint to connect the new joint to.</param>
        /// <returns>A <see cref="WireJoint"/> created at the specified point <paramref name="p"/> with the specified existing joint <paramref name="existingJoint"/>, or <see langword="null"/>.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "p", Justification = "TODO")]
        public WireJoint MakeJoint(Point p, WireJoint existingJoint)
        {
            // A null existingJoint is let through. The new joint is then handed to Connect with
            // null, so the outcome depends on Connect.
            if (existingJoint != null && !Joints.Contains(existingJoint))
            {
                throw new ArgumentException("existingJoint does not exist in wire");
            }

            WireJoint result = MakeJoint(p);
            result.Connect(existingJoint);

            return result;
        }

        /// <summary>
        /// Creates a joint at the specified point and splits the <see cref="Wire"/> where the joint is added.
        /// </summary>
        /// <param name="p">The point within the wire where the new joint will be added.</param>
        /// <param name="joint1">The joint adjacent to the example joint in the original wire, determines the wire the new joint will be added to.</param>
        /// <param name="joint2">Anoter joint adjacant to the example joint in the original wire, used along with <paramref name="joint1"/> to determine which wire the new joint will be added to.</param>
        /// <returns>A <see cref="WireJoint"/> creater at the specified point <paramref name="p"/> in this wire.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "p", Justification = "TODO")]
        public WireJoint MakeJoint(Point p, WireJoint joint1, WireJoint joint2)
        {
            WireJoint result = MakeJoint(p);
            // The new joint is added first and split in second, because Split works on a joint
            // that already belongs to this wire.
            result.Split(joint1, joint2);

            return result;
        }

        /// <summary>
        /// Get the wire segment connecting two joints.
        /// </summary>
        /// <param name="joint1">A joint connected to the wire on one end of the segment.</param>
        /// <param name="joint2">A joint connected to the wire on the other end of the segment.</param>
        /// <returns>A <see cref="WireSegment"/> with <paramref name="joint1"/> and <paramref name="joint2"/> as their endpoints.</returns>        
        public WireSegment GetSegment(WireJoint joint1, WireJoint joint2)
        {
            if (joint1 == null)
            {
                throw new ArgumentNullException("joint1");
            }

            if (joint2 == null)
            {
                throw new ArgumentNullException("joint2");
            }

            // The joints must be direct children of this wire. First throws
            // InvalidOperationException when the two joints are in the wire but not adjacent.
            if ((joint1.Parent != this) || (joint2.Parent != this))
            {
                throw new ArgumentException("Both joint1 and joint2 must be in the wire's joint collection", "joint1");
            }

            return Segments.First(s => s.HasSameJoints(joint1, joint2));
        }

        /// <summary>
        ///  Attempts to retrieve a wire segment connecting two joints.
        /// </summary>
        /// <param name="joint1">A joint connected to the wire on one end of the segment.</param>
        /// <param name="joint2">A joint connected to the wire on the other end of the segment.</param>
        /// <param name="segment">The <see cref="WireSegment"/> with <paramref name="joint1"/> and <paramref name="joint2"/> as their endpoints.</param>
        /// <returns><see langword="true"/>, if the method successfully found a wire segment connecting the specified joints, <see langword="false"/> otherwise.</returns>        
        public bool TryGetSegment(WireJoint joint1, WireJoint joint2, out WireSegment segment)
        {
            if (joint1 == null)
            {
                throw new ArgumentNullException("joint1");
            }

            if (joint2 == null)
            {
                throw new ArgumentNullException("joint2");
            }

            if ((joint1.Parent != this) || (joint2.Parent != this))
            {
                throw new ArgumentException("Both joint1 and joint2 must be in the wire's joint collection", "joint1");
            }

            segment = Segments.FirstOrDefault(s => s.HasSameJoints(joint1, joint2));

            return (segment != null);
        }

        /// <summary>
        /// Deletes the branch containing the specified wire segment.
        /// </summary>
        /// <remarks>Traverses the wire to form a wire branch, and then cuts the segments from the main wire into a new wire.</remarks>
        /// <param name="segment">The segment of the branch to delete.</param>
        public IList<Wire> DeleteBranchWithSegment(WireSegment segment)
        {
            IList<WireSegment> segmentsToDelete = GetBranchWithSegment(segment);
            // The behaviour is taken from the segment's wire, which the check in
            // GetBranchWithSegment makes this wire.
            return this.DeleteSegments(segmentsToDelete, segment.Wire.GetWiringBehavior());
        }

        /// <summary>
        /// Gets the list of segments in a wire branch.
        /// </summary>
        /// <param name="segment">A segment on a wire.</param>
        /// <returns>The segment that represents the branch.</returns>
        public IList<WireSegment> GetBranchWithSegment(WireSegment segment)
        {
            List<WireSegment> branchSegments = new List<WireSegment>();

            if (!Segments.Contains(segment))
            {
                throw new ArgumentException("Segment is not in this wire's list of segments", "segment");
            }

            var segmentToAdd = segment;

            // The walk goes outward from the segment through Bend joints until it reaches a joint
            // of another purpose. For example, terminal‑A, bend‑B, bend‑C, branch‑D with segment
            // B–C gives C–D and B–C from this side, then A–B from the other side.
            var joint = segment.SecondJoint;
            WireJoint prevJoint = null;
            // The loop relies on a Bend joint having exactly one onward neighbour. With no onward
            // neighbour, nextJoint is null and GetSegment throws ArgumentNullException.
            while (joint.Purpose == WireJointPurpose.Bend)
            {
                branchSegments.Add(segmentToAdd);
                var nextJoint = joint.AdjacentJoints.Where(j => j != prevJoint && j != segment.FirstJoint).FirstOrDefault();
                segmentToAdd = this.GetSegment(joint, nextJoint);
                prevJoint = joint;
                joint = nextJoint;
            }

            // The segment that reaches the first non‑Bend joint is added here. When SecondJoint is
            // not a Bend, this is the starting segment itself.
            branchSegments.Add(segmentToAdd);

            joint = segment.FirstJoint;
            prevJoint = null;
            // The starting segment is already in the list, so this side only adds segments beyond
            // FirstJoint.
            while (joint.Purpose == WireJointPurpose.Bend)
            {
                var nextJoint = joint.AdjacentJoints.Where(j => j != prevJoint && j != segment.SecondJoint).FirstOrDefault();
                var branchSegment = this.GetSegment(joint, nextJoint);
                branchSegments.Add(branchSegment);
                prevJoint = joint;
                joint = nextJoint;
            }

            return branchSegments;
        }

        /// <summary>
        /// Deletes a wire or wire segments from the parent wire (the wire that the segments reside on).
        /// </summary>
        /// <param name="segments">The list of segments to delete.</param>
        /// <param name="wiringBehavior">The wiring behavior of the diagram the <see cref="Wire"/> exists in.</param>
        /// <returns>A list of new wires formed if the shape of the parent wire had branches deleted, causing it to split.</returns>
        public IList<Wire> DeleteSegments(IList<WireSegment> segments, IWiringBehavior wiringBehavior)
        {
            if (this.Parent == null || !(this.Parent is Diagram))
            {
                throw new InvalidOperationException("Cannot delete segments from a wire not on a diagram");
            }

            if (segments.Any(s => s.Parent != this))
            {
                throw new ArgumentException("One or more of the segments doesn't belong to this wire", "segments");
            }

            // Removing every segment leaves nothing to split, so the whole wire is deleted and no
            // new wires come back. The check compares counts only and assumes the list has no
            // duplicates.
            if (segments.Count() == ((ICollection<WireSegment>)Segments).Count)
            {
                this.Delete();
                return new List<Wire>();
            }

            foreach (WireSegment s in segments)
            {
                // The deleted segments are cut first, so the walks below see the pieces that
                // remain as separate connected groups.
                s.FirstJoint.Disconnect(s.SecondJoint);
            }

            List<WireJoint> workingJoints = new List<WireJoint>(Joints);
            Dictionary<Wire, List<Mapping<WireJoint>>> wiresToMapping = new Dictionary<Wire, List<Mapping<WireJoint>>>();

            // build wires for all branches besides the original whole wire
            while (workingJoints.Count > 0)
            {
                WireJoint joint = workingJoints[0];
                workingJoints.RemoveAt(0);
                var branchedJoints = joint.WalkJoints();

                // A single joint left alone after the cuts forms no wire and is dropped. Every
                // group with two or more joints becomes a new wire.
                if (branchedJoints.Count() > 1)
                {
                    Wire newWire = wiringBehavior.CreateWire();
                    var newMapping = newWire.CopyJoints(branchedJoints);
                    wiresToMapping.Add(newWire, newMapping);

                    foreach (var j in branchedJoints)
                    {
                        // Every joint of a copied group is struck from the work list so the same
                        // piece is not copied twice.
                        workingJoints.Remove(j.Current);
                    }
                }
            }

            foreach (KeyValuePair<Wire, List<Mapping<WireJoint>>> pair in wiresToMapping)
            {
                // The new wires join the diagram before any terminal is connected, because
                // connecting needs them placed.
                this.Diagram.Wires.Add(pair.Key);
            }

            // build connections (in a separate step from creation to allow for
            // automatic manifold joint creation on split wires when connecting to more
            // than one wire
            foreach (KeyValuePair<Wire, List<Mapping<WireJoint>>> pair in wiresToMapping)
            {
                foreach (Mapping<WireJoint> map in pair.Value)
                {
                    if (map.From.Terminal != null)
                    {
                        // A terminal on the new wire takes over the same peer as the old joint's
                        // terminal. It relies on CopyJoints having attached a WireTerminal to each
                        // copied joint that had a terminal.
                        map.To.Terminal.ConnectedTerminal = map.From.Terminal.ConnectedTerminal;
                    }
                }
            }

            // simplify new wires
            foreach (var w in wiresToMapping.Keys)
            {
                // Dangling ends are left as they are on the split pieces, while overlaps are
                // collapsed.
                wiringBehavior.SimplifyWire(w, null, WireOverlapHandling.Collapse, WireDanglingEndHandling.None);
            }

            // The original wire is deleted last, after its terminal peers have been copied to the
            // new wires.
            this.Delete();

            return wiresToMapping.Keys.ToList();
        }

        /// <summary>
        /// Returns true when any neighbour of branchJoint has not been walked yet, so the walk
        /// should resume here after a dead end. Neighbours outside the walked set are counted too.
        /// </summary>
        private static bool NotAllBranchesVisited(WireJoint branchJoint, List<AdjacentOrderedPair<WireJoint>> visitedJoints)
        {
            foreach (WireJoint joint in branchJoint.AdjacentJoints)
            {
                if (!visitedJoints.Any(p => p.Current == joint))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Traverses all of the joints of the wire using depth first search.
        /// </summary>
        /// <seealso cref="OrderedPairEnumerator"/>
        /// <returns>A list of ordered pairs representing the traversal of the wire.</returns>
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "TODO")]
        public IEnumerable<AdjacentOrderedPair<WireJoint>> WalkJoints()
        {
            return WalkJoints(StartJoint, null, this.Joints);
        }

        /// <summary>
        /// Traverses all of the joints of the wire using depth first search from a specified start joint.
        /// </summary>
        /// <seealso cref="OrderedPairEnumerator"/>
        /// <param name="startJoint">The start joint to begin the traversal of the wire's joints.</param>
        /// <returns>A list of ordered pairs representing the traversal of the wire.</returns>
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "TODO")]
        public IEnumerable<AdjacentOrderedPair<WireJoint>> WalkJoints(WireJoint startJoint)
        {
            return WalkJoints(startJoint, null, this.Joints);
        }

        /// <summary>
        /// Traverses all of the joints of the wire using depth first search, but skips a specified adjacent joint.
        /// </summary>
        /// <seealso cref="OrderedPairEnumerator"/>
        /// <param name="startJoint">The start joint to begin the traversal of the wire's joints.</param>
        /// <param name="skipJoint">An adjacent joint to skip traversing.</param>
        /// <returns>A list of ordered pairs representing the traversal of the wire without traversing a specified joint.</returns>
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "TODO")]
        public IEnumerable<AdjacentOrderedPair<WireJoint>> WalkJoints(WireJoint startJoint, WireJoint skipJoint)
        {
            return WalkJoints(startJoint, skipJoint, this.Joints);
        }

        /// <summary>
        /// Traverses all of a list of joints belonging to a wire using depth first search.
        /// </summary>
        /// <seealso cref="OrderedPairEnumerator"/>
        /// <param name="joints">The joints to traverse.</param>
        /// <returns>A list of ordered pairs representing the traversal of the joints.</returns>
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "TODO")]
        public static IEnumerable<AdjacentOrderedPair<WireJoint>> WalkJoints(IEnumerable<WireJoint> joints)
        {
            return WalkJoints(GetStartJoint(joints), null, joints);
        }

        /// <summary>
        /// Traverses all of a list of joints belonging to a wire using depth first search, but skips a specified adjacent joint.
        /// </summary>
        /// <seealso cref="OrderedPairEnumerator"/>
        /// <param name="startJoint">The start joint to begin the traversal.</param>
        /// <param name="skipJoint">An adjacent joint to skip.</param>
        /// <param name="siblingJoints">The joints to walk.</param>
        /// <returns>A list of ordered pairs representing the traversal of the joints minus the skip joint.</returns>
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "TODO")]
        public static IEnumerable<AdjacentOrderedPair<WireJoint>> WalkJoints(WireJoint startJoint, WireJoint skipJoint, IEnumerable<WireJoint> siblingJoints)
        {
            if (startJoint == null)
            {
                yield break;
            }

            // skipJoint must be a direct neighbour of the start. It cuts the walk off in that
            // direction only, and only where it is pushed from a joint reached through the
            // traversal.
            if (skipJoint != null && !skipJoint.IsAdjacent(startJoint))
            {
                throw new ArgumentException("skipJoint must be adjacent to start joint", "skipJoint");
            }


            WireJoint prevJoint = null;
            List<AdjacentOrderedPair<WireJoint>> walkedJoints = new List<AdjacentOrderedPair<WireJoint>>();
            Stack<WireJoint> workingJoints = new Stack<WireJoint>();

            // initalization
            workingJoints.Push(startJoint);
            bool shouldBackTrack = false;
            bool currentIsBranch = false;

            while (workingJoints.Count > 0)
            {
                WireJoint currentJoint = workingJoints.Pop();

                // A joint is terminating when it has exactly one neighbour inside siblingJoints. A
                // lone joint with none counts as not terminating.
                bool isTerminating = Wire.GetPossibleAdjacentJoints(currentJoint, siblingJoints).Count() == 1;
                // currentIsBranch latches true once any joint with more than two neighbours has
                // been expanded. Before that, the repeat check is skipped.
                bool isPreviousBranch = currentIsBranch
                    ? walkedJoints.Any(w => w.Current == currentJoint)
                    : false;
                bool isPrevPrevBranch = prevJoint != null
                    ? Wire.GetPossibleAdjacentJoints(prevJoint, siblingJoints).Count() >= 3
                    : false;

                // The pair is yielded before its neighbours are pushed. A caller who stops early
                // therefore never triggers work beyond the pairs it has seen.
                var currentPair = new AdjacentOrderedPair<WireJoint>(currentJoint, prevJoint, shouldBackTrack, isPreviousBranch, isTerminating, isPrevPrevBranch);
                yield return currentPair;

                walkedJoints.Add(currentPair);
                // The backtrack flag belongs only to the next pair. It is set after a dead end and
                // cleared once it has been reported.
                shouldBackTrack = false;

                // if terminating joint and has more joints to process; see if we should backtrack
                if (isTerminating && workingJoints.Count > 0)
                {
                    // After a dead end with joints still queued, the walk steps back through the
                    // walked path until it meets the start or a branch with unwalked neighbours.
                    // The next yielded pair is marked as a backtrack.
                    WireJoint backtrackJoint = Wire.GetPreviousJoint(currentJoint, walkedJoints);

                    while (backtrackJoint != null)
                    {
                        if (backtrackJoint == startJoint)
                        {
                            shouldBackTrack = true;
                            break;
                        }
                        else if (Wire.GetPossibleAdjacentJoints(backtrackJoint, siblingJoints).Count() > 2
                                 && Wire.NotAllBranchesVisited(backtrackJoint, walkedJoints))
                        {
                            shouldBackTrack = true;
                            break;
                        }

                        backtrackJoint = Wire.GetPreviousJoint(backtrackJoint, walkedJoints);
                        // prevJoint is moved along the way, so the next pair's Previous becomes
                        // the joint where backtracking stopped rather than the dead end.
                        prevJoint = backtrackJoint;
                    }
                }
                else
                {
                    // push all adjacent joints on the stack
                    // - the joint from which we've just come
                    // - all the joints that have just been walked, expect the joints adjacent to our skipped joint.
                    List<WireJoint> possibleAdjacent = Wire.GetPossibleAdjacentJoints(currentJoint, siblingJoints).ToList();
                    currentIsBranch = currentIsBranch || possibleAdjacent.Count > 2;

                    foreach (WireJoint nextJoint in possibleAdjacent)
                    {
                        if (nextJoint != prevJoint)
                        {
                            if (skipJoint == null || skipJoint != nextJoint)
                            {
                                // A joint already walked is not pushed again, so a cycle does not
                                // loop forever. A joint pushed twice before it is walked may still
                                // be yielded twice.
                                if (!walkedJoints.Any(p => p.Current == nextJoint))
                                {
                                    workingJoints.Push(nextJoint);
                                }
                            }
                        }
                    }

                    prevJoint = currentJoint;
                }
            }
        }

        /// <summary>
        /// Gets the joint before the current joint in the traversal.
        /// </summary>
        /// <param name="currentJoint">The joint to get the previous joint for.</param>
        /// <param name="walkedJoints">The list of ordered pairs representing a joint traversal.</param>
        /// <returns>The joint before the joint in the traversal.</returns>
        private static WireJoint GetPreviousJoint(WireJoint currentJoint, List<AdjacentOrderedPair<WireJoint>> walkedJoints)
        {
            // First throws when currentJoint was never walked. The start joint's Previous is null,
            // which ends a backtrack chain.
            return walkedJoints.First(p => p.Current == currentJoint).Previous;
        }

        private static IEnumerable<WireJoint> GetPossibleAdjacentJoints(WireJoint joint, IEnumerable<WireJoint> joints)
        {
            return from s in joint.AdjacentJoints where joints.Contains(s) select s;
        }

        #region IDiagramChild Members

        /// <summary>
        /// Gets a format string that can be used to create identifiers depending on the index.
        /// </summary>
        /// <value><c>"w{0}"</c></value>
        public string IdentifierFormat
        {
            get { return "w{0}"; }
        }

        #endregion

        #region IDiagramDescendant Members

        /// <summary>
        /// Gets the ancestor diagram.
        /// </summary>
        /// <value>The ancestor diagram.</value>
        public Diagram AncestorDiagram
        {
            get
            {
                return this.GetFirstAncestorOfType<Diagram>();
            }
        }

        /// <summary>
        /// Gets the parent diagram of the wire; or <see langword="null"/> if the wire has no parent.
        /// </summary>      
        public Diagram Diagram
        {
            get
            {
                if (this.Parent != null)
                {
                    // A parent that is not a Diagram, such as a MergeScript that CheckModel also
                    // accepts, yields null.
                    return this.Parent as Diagram;
                }
                else
                {
                    return null;
                }
            }
        }

        #endregion

        internal List<WireSegment> GetAdjacentSegments(WireSegment segment)
        {
            if (segment == null)
            {
                throw new ArgumentNullException("segment");
            }
            if (segment.Parent != this)
            {
                throw new ArgumentException("The segment doesn't exist in this wire", "segment");
            }

            List<WireSegment> segments = new List<WireSegment>();

            // Each segment on each side is found by GetSegment, so a neighbour with no matching
            // segment makes First throw.
            foreach (WireJoint joint in segment.FirstJoint.AdjacentJoints)
            {
                if (joint != segment.SecondJoint)
                {
                    segments.Add(GetSegment(segment.FirstJoint, joint));
                }
            }

            foreach (WireJoint joint in segment.SecondJoint.AdjacentJoints)
            {
                if (joint != segment.FirstJoint)
                {
                    segments.Add(this.GetSegment(segment.SecondJoint, joint));
                }
            }

            return segments;
        }

        /// <summary>
        /// Copies properties to the <see cref="Wire"/>.
        /// </summary>
        /// <param name="fromWire">The wire to copy properties from.</param>
        public virtual void CopyPropertiesFrom(Wire fromWire)
        {
        }

        /// <summary>
        /// Gets the wiring behavior associated with the connections to the wire if any; falls back to the model's wiring behavior.
        /// </summary>
        /// <returns>The wire behavior.</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        public virtual IWiringBehavior GetWiringBehavior()
        {
            if (Terminals.Any())
            {
                WireableTerminal connectedTerminal = Terminals.Where(t => t.ConnectedTerminal != null).Select(t => t.ConnectedTerminal as WireableTerminal).FirstOrDefault();

                // If the created terminal has a connection, pull the wiring behavior from this terminal
                if (connectedTerminal != null)
                {
                    return connectedTerminal.WiringBehavior;
                }
            }

            // Fall back to the default wiring behavior of the model
            if (this.Model != null)
            {
                return this.Model.DefaultWiringBehavior;
            }

            return null;
        }

        internal static Wire CreateWireFromSegments(List<WireSegment> wireSegments, out Dictionary<WireJoint, WireJoint> jointMapping)
        {
            // The list must not be empty, because First throws. The behaviour of the first segment
            // is used to make the new wire.
            Wire newWire = wireSegments.First().WiringBehavior.CreateWire();

            jointMapping = new Dictionary<WireJoint, WireJoint>();
            foreach (var segment in wireSegments)
            {
                // Each source joint gets exactly one copy, even when several segments share it.
                if (!jointMapping.Keys.Contains(segment.SecondJoint))
                {
                    jointMapping[segment.SecondJoint] = newWire.MakeJoint(segment.SecondJoint.Point);
                }
                if (!jointMapping.Keys.Contains(segment.FirstJoint))
                {
                    jointMapping[segment.FirstJoint] = newWire.MakeJoint(segment.FirstJoint.Point);
                }
            }

            Stack<WireJoint> stack = new Stack<WireJoint>();
            // Connections are copied by a walk from the chosen start. Each edge is linked once,
            // from the first end reached, because visited joints are not linked back to.
            stack.Push(GetStartJoint(jointMapping.Keys));
            List<WireJoint> visitedJoints = new List<WireJoint>();

            while (stack.Count > 0)
            {
                WireJoint currentJoint = stack.Pop();
                WireJoint joint = jointMapping[currentJoint];

                foreach (WireJoint nextJoint in currentJoint.AdjacentJoints)
                {
                    if (jointMapping.Keys.Contains(nextJoint))
                    {
                        if (!visitedJoints.Contains(nextJoint))
                        {
                            stack.Push(nextJoint);

                            // A joint pushed twice before it is popped can have its edge linked
                            // twice. The result then depends on how Connect treats an existing
                            // link.
                            joint.Connect(jointMapping[nextJoint]);
                        }
                    }
                }

                visitedJoints.Add(currentJoint);
            }

            return newWire;
        }

        /// <summary>
        /// Checks the model of the <see cref="Wire"/> for errors.
        /// </summary>
        /// <remarks>Specific errors checked for are:
        /// Wrong parent or child type, if the parent is not <see cref="Diagram"/> or <see cref="MergeScript"/>, or if a child is not of type <see cref="WireTerminal"/>, <see cref="WireJoint"/>, or <see cref="WireSegment"/>.
        /// Number of joints do not make a wire, if wire joints do not match wire segments.
        /// Errors up the containment hierarchy.
        /// </remarks>
        /// <param name="context">Context containing the operations and assertions required to check the model.</param>
        /// <returns><see langword="true"/> if the <see cref="Wire"/> passes its model check; <see langword="false"/> if the model is corrupt.</returns>
        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "WireSegment", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "WireJoint", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "WireTerminal", Justification = "TODO")]
        public override bool CheckModel(ValidationContext context)
        {
            // assertions
            // - parent is diagram
            context.Assert(this.Parent == null || this.Parent is Diagram || this.Parent is MergeScript, "invalid parent");

            // - children are only WireSegments, WireJoints, and WireTerminals
            foreach (Element child in this.Children)
            {
                context.Assert(child is WireTerminal || child is WireJoint || child is WireSegment, "invalid child; must be WireTerminal, WireJoint, or WireSegment");
            }

            if (this.Parent != null)
            {
                // - all joints are connected
                context.Assert(
                    (Joints.Count == 1) ||
                    (Joints.Count == Joints.SelectMany((joint) => joint.AdjacentJoints, (joint, sibling) => sibling).Distinct().Count()),
                    "Not all joints are connected");

                // - #joints = #segments + 1
                context.Assert(
                    (Segments.Count == 0 && (Joints.Count == 0 || Joints.Count == 1)) ||
                    Segments.Count == Joints.Count - 1, 
                    "invalid wire segments; wire segment count doesn't match joint count");                

                // - each wire segment's joints are adjacent
                // - each wire segment's joints are in the wire
                foreach (WireSegment segment in this.Segments)
                {
                    context.Assert(segment.FirstJoint.AdjacentJoints.Contains(segment.SecondJoint) && segment.SecondJoint.AdjacentJoints.Contains(segment.FirstJoint), "invalid segments; joints are not adjacent");
                    foreach (WireJoint joint in segment.Joints)
                    {
                        context.Assert(this.Joints.Contains(joint), "invalid wire segments; wire segment joint not in wire's joints");
                    }
                }

                // - all wire terminals reference joints                
                foreach (WireTerminal wireTerminal in this.WireTerminals)
                {
                    context.Assert(wireTerminal.Joint != null, "invalid wire; terminals on wires must reference a joint");
                }
            }
            
            // check higher up the hierarchy
            return base.CheckModel(context);
        }

        public override bool Validate(ValidationContext context)
        {
            return base.Validate(context);
        }

        #region IDiagramDescendant overrides
        protected override bool OnIdentifierChanging(string newIdentifier)
        {
            // The identifier must be unique among all descendants of the ancestor diagram, not
            // just among wires.
            if (this.AncestorDiagram != null &&
                this.AncestorDiagram.HasDiagramDescendantIdentitifer(newIdentifier))
            {
                return false;
            }

            return base.OnIdentifierChanging(newIdentifier);
        }

        protected internal override void OnParentChanged(Element oldParent)
        {
            base.OnParentChanged(oldParent);

            // Registration follows the ancestor diagram and not the direct parent. Nothing changes
            // when the wire moves within the same diagram.
            Diagram oldAncestorDiagram = Connectable.GetAncestorDiagram(oldParent);
            if (oldAncestorDiagram != this.AncestorDiagram)
            {
                if (oldAncestorDiagram != null)
                {
                    oldAncestorDiagram.RemoveDiagramDescendant(this);
                }

                if (this.AncestorDiagram != null)
                {
                    this.AncestorDiagram.AddDiagramDescendant(this);
                }
            }
        }
        #endregion

        internal void AddSegment(WireJoint wireJoint, WireJoint joint)
        {
            Children.Add(new WireSegment(wireJoint, joint));
        }

        internal void RemoveSegment(WireSegment segment)
        {
            Children.Remove(segment);
        }

        /// <summary>
        /// Removes all broken segments and joints related to the segment from the wire.
        /// </summary>
        /// <remarks>
        /// Broken segments are those that have errors associated with this wire.
        /// </remarks>
        public void RemoveBrokenSegments()
        {
            // can't remove broken segements from a wire not in a diagram
            if (this.Parent != null)
            {
                // The query is materialised before deleting, because deleting a terminal changes
                // the Terminals collection being queried.
                var terminalsToDelete = from terminal in Terminals
                                        where terminal.Connected &&
                                              terminal.ConnectedTerminal.Messages.Any(message => message.Severity == MessageSeverity.Error)
                                        select terminal;

                terminalsToDelete.ToList().ForEach(t => t.Delete());

                // Connectivity is read after the terminal removals above, so it reflects the wire
                // without them.
                if (Connectivity == WireConnectivity.Partial)
                {
                    // if more than one error message for the wire, then there something wrong with the structure of the wire
                    // ConnectivityMessage and a terminal connected, then we screw the wire up
                    if (Messages.Count(m => m.Severity == MessageSeverity.Error) > 1)
                    {
                        Delete();
                    }
                    else
                    {
                        GetWiringBehavior().SimplifyWire(this, null, WireOverlapHandling.Collapse, WireDanglingEndHandling.Clip);
                    }
                }
                else if (Connectivity == WireConnectivity.None ||
                    Messages.Any(message => message.Severity == MessageSeverity.Error))
                {
                    Delete();
                }
            }
        }

        /// <summary>
        /// Copies an mapping between joints.
        /// </summary>
        /// <param name="joints">The ordered pairs of joints to copy.</param>
        /// <returns>A joint mapping; mapping of old joints to new joints.</returns>
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "TODO")]
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public List<Mapping<WireJoint>> CopyJoints(IEnumerable<AdjacentOrderedPair<WireJoint>> joints)
        {
            List<Mapping<WireJoint>> mapping = new List<Mapping<WireJoint>>();

            foreach (AdjacentOrderedPair<WireJoint> pair in joints)
            {
                WireJoint newJoint;
                // Pairs must come in walk order, so each Previous has already been copied.
                // Otherwise First throws.
                if (pair.Previous == null)
                {
                    newJoint = MakeJoint(pair.Current.Point);
                }
                else
                {
                    // Each copy is joined only to the copy of its walk predecessor. For a tree
                    // this reproduces every edge, but an edge that closes a cycle is not copied.
                    newJoint = MakeJoint(pair.Current.Point, mapping.First(m => m.From == pair.Previous).To);
                }

                mapping.Add(new Mapping<WireJoint>(pair.Current, newJoint));

                if (pair.Current.Terminal != null)
                {
                    // The new terminal is bound to the joint only. Its peer is set later by the
                    // caller, as in DeleteSegments.
                    WireTerminal newWireTerminal = WireTerminals.AddNew();
                    newWireTerminal.Joint = newJoint;
                }
            }

            return mapping;
        }

        /// <summary>
        /// Gets the joints that form the path between two joints on the wire.
        /// </summary>
        /// <param name="startJoint">The start joint in the path.</param>
        /// <param name="endJoint">The end joint in the path.</param>
        /// <returns>A list of wire joints that create the path between the start and end joint.</returns>
        public IEnumerable<WireJoint> GetPathBetweenJoints(WireJoint startJoint, WireJoint endJoint)
        {
            if (startJoint == endJoint)
            {
                yield return startJoint;
                yield break;
            }

            if (startJoint.IsAdjacent(endJoint))
            {
                yield return startJoint;
                yield return endJoint;
                yield break;
            }

            // The walk starts at endJoint, so following Previous links from startJoint leads back
            // toward endJoint.
            IEnumerable<AdjacentOrderedPair<WireJoint>> allJoints = this.WalkJoints(endJoint);
            if (!allJoints.Any())
            {
                yield break;
            }

            // A null pair means startJoint is not reachable from endJoint, and the result is
            // empty.
            var lastPair = allJoints.FirstOrDefault(p => p.Current == startJoint);

            if (lastPair == null)
            {
                yield break;
            }

            do
            {
                yield return lastPair.Current;
                // Previous after a backtrack is the resumed branch joint and not a direct
                // neighbour. A path that crosses a backtrack can therefore skip joints.
                lastPair = allJoints.First(p => p.Current == lastPair.Previous);
            }
            while (lastPair.Current != endJoint);

            yield return lastPair.Current;
        }

        /// <summary>
        /// Gets the closest branch joint by distance to one of the specified joints.
        /// </summary>
        /// <param name="joints">The joints.</param>
        /// <returns></returns>
        public WireJoint GetCommonBranchJoint(IEnumerable<WireJoint> joints)
        {
            // At least one joint must be terminating or dangling. The rest are not checked.
            if (!joints.Any(j => j.Terminating || j.Dangling))
            {
                throw new ArgumentException("One or more the joints are not terminating", "joints");
            }

            Dictionary<WireJoint, double> weightedDistance = new Dictionary<WireJoint, double>();

            foreach (WireJoint joint in joints)
            {
                IEnumerable<AdjacentOrderedPair<WireJoint>> pairs = this.WalkJoints(joint);
                foreach (AdjacentOrderedPair<WireJoint> pair in pairs)
                {
                    if (pair.Current.Purpose == WireJointPurpose.Branch
                        || pair.Current.Purpose == WireJointPurpose.TerminalBranch)
                    {
                        // Path length is counted in segments. Squaring it favours a branch that is
                        // balanced among the joints, so distances 2 and 2 give 8 while 1 and 3
                        // give 10.
                        int distance = GetPathBetweenJoints(joint, pair.Current).Count() - 1;
                        if (!weightedDistance.ContainsKey(pair.Current))
                        {
                            weightedDistance[pair.Current] = 0.0;
                        }
                        weightedDistance[pair.Current] = weightedDistance[pair.Current] + (distance * distance);
                    }
                }
            }

            if (weightedDistance.Any())
            {
                // On equal weights, the branch added to the dictionary first is returned.
                return weightedDistance.OrderBy(w => w.Value).First().Key;
            }

            return null;
        }        

        private IEnumerable<WireSegment> GetSegments(WireJoint wireJoint)
        {
            foreach (WireSegment segment in this.Segments)
            {
                // if given joint is in the wire, then retrieve the nearest segment that the joint is in
                if (segment.Joints.Contains(wireJoint))
                {
                    yield return segment;
                }
            }
        }

        internal void UpdateSegmentsPoints(WireJoint wireJoint)
        {
            IEnumerable<WireSegment> joints = this.GetSegments(wireJoint);

            foreach (WireSegment joint in joints)
            {
                joint.UpdateSegmentPoint(wireJoint);
            }
        }

        public void Shape(IEnumerable<IWireShapingElement> changedShapingElements, bool simplifyWire)
        {
            if (this.Model == null)
            {
                throw new InvalidOperationException("Cannot shape a wire not in a model");
            }

            var wiringBehavior = GetWiringBehavior();

            if (wiringBehavior == null)
            {
                throw new InvalidOperationException("Cannot shape a wire without a behavior");
            }
            wiringBehavior.ShapeWire(this, changedShapingElements, simplifyWire);
        }

        protected internal void UpdateSegmentsBounds()
        {
            // Some editors may need to do comparisons that take into acount wires. Therefore tthe editor may request the bounds before the layout.
            // The safest way to get these bounds is to use the DiagramBounds propery of the element, since these are the bounds that reflect the LAST Arrange.
            // When bounds are not given explicitly, we perform eager recalculation in the setter, so the wire bounds are always up to date.
            foreach (WireSegment segment in Segments)
            {
                segment.UpdateBoundsFromJoints();
            }
        }

        public void OffsetJoints(double deltaX, double deltaY)
        {
            foreach (WireJoint wireJoint in _joints)
            {
                wireJoint.X += deltaX;
                wireJoint.Y += deltaY;
            }
        }

        /// <summary>
        /// Gets the operating area of the segment, joints, label, and terminal.
        /// </summary>
        public Rect Bounds { get; private set; }

        private void RecomputeBounds()
        {
            // A wire with no joints keeps an empty rectangle at the origin.
            Rect unionedBounds = new Rect(0, 0, 0, 0);

            if (Joints.Any())
            {
                double minX = double.PositiveInfinity;
                double minY = double.PositiveInfinity;
                double maxX = double.NegativeInfinity;
                double maxY = double.NegativeInfinity;

                for (int i = 0; i < Joints.Count; i++)
                {
                    minX = Math.Min(minX, Joints[i].Point.X);
                    minY = Math.Min(minY, Joints[i].Point.Y);
                    maxX = Math.Max(maxX, Joints[i].Point.X);
                    maxY = Math.Max(maxY, Joints[i].Point.Y);
                }

                unionedBounds.X = minX;
                unionedBounds.Y = minY;
                // Width and height are the spread of the joint centres. Joint sizes, segment
                // thickness and labels are not included, and a single joint gives a zero‑size
                // rectangle.
                unionedBounds.Width = maxX - minX;
                unionedBounds.Height = maxY - minY;
            }

            Bounds = unionedBounds;
        }

        public override void OnPropertyChanged(string propertyName)
        {
            if (propertyName == "Joints")
            {
                RecomputeBounds();
            }
            base.OnPropertyChanged(propertyName);
        }

        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM001:EventHandlerMethodsArePrivateOrProtected", Justification = "TODO")]
        public void JointsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            OnPropertyChanged("Joints");
        }
    }
}
