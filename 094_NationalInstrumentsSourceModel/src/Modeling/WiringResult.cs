using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// Describes to results of a wiring operation.
    /// </summary>
    public class WiringResult 
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WiringResult"/> class.
        /// </summary>
        /// <param name="joints">Enumeration of joints (must not be null).</param>
        /// <param name="mappings">Enumeration of mappings (must not be null).</param>
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures",
            Justification = "TODO")]
        public WiringResult(IEnumerable<WireJoint> joints, IEnumerable<Mapping<WireJoint>> mappings)
        {
            if (joints == null)
            {
                throw new ArgumentNullException("joints");
            }
            if (mappings == null)
            {
                throw new ArgumentNullException("mappings");
            }

            _joints = joints;
            // Both sequences are kept as given, and Map enumerates the mappings again on every
            // call.
            _mappings = mappings;
            // Results are grouped once here, so the joints are enumerated now. A sequence with no
            // joints makes this constructor throw InvalidOperationException.
            _singleResults = ComputeSingleResults(joints);
        }


        // An empty wiring result
        private WiringResult()
        {
            _joints = Enumerable.Empty<WireJoint>();
            _mappings = Enumerable.Empty<Mapping<WireJoint>>();
            // The empty instance has no per-wire results, though the public constructor refuses an
            // empty joint sequence.
            _singleResults = new List<SingleWireResult>();
        }

        /// <summary>
        /// Gets an empty wiring result. 
        /// </summary>
        /// <remarks>Currently, an empty WiringResult doesn't do everything
        /// that a non-empty one would.</remarks>
        public static WiringResult Empty
        {
            get
            {
                // Created on first access and shared by every caller afterwards.
                if (_empty == null)
                {
                    _empty = new WiringResult();
                }

                return _empty;
            }
        }

        /// <summary>
        /// Gets the per-wire results.
        /// </summary>
        public IList<SingleWireResult> SingleResults
        {
            get { return _singleResults; }
        }

        /// <summary>
        /// Gets an enumeration of the joints of the result.
        /// </summary>
        public IEnumerable<WireJoint> Joints
        {
            get { return _joints; }
        }

        /// <summary>
        /// Gets an enumeration of the mappings.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures",
            Justification = "TODO")]
        public IEnumerable<Mapping<WireJoint>> Mappings
        {
            get { return _mappings; }
        }

        /// <summary>
        /// Maps a joint to another joint (mitering the joint).
        /// </summary>
        /// <param name="joint">The joint to be mapped (must not be null).</param>
        /// <returns>The mapped joint, or the original joint, or null.</returns>
        public WireJoint Map(WireJoint joint)
        {
            // Matches by reference, not by Equals. If several mappings share the same From, the
            // first one in sequence order wins.
            IEnumerable<WireJoint> toBePicked
                = from m in _mappings
                  where (object)m.From == (object)joint
                  select m.To;

            if (toBePicked.Any())
            {
                return toBePicked.First();
            }

            // no map found
            //
            return joint;
        }

        // Computes spars results
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic",
            Justification = "TODO")]
        private List<SingleWireResult> ComputeSingleResults(IEnumerable<WireJoint> joints)
        {
            List<SingleWireResult> results = new List<SingleWireResult>();

            // Runs of consecutive joints on the same wire (compared by reference) form one result.
            // A wire that shows up again later starts a new result. For example, joints A1 A2 B1
            // A3 give [A1,A2], [B1], [A3].
            IEnumerator<WireJoint> e = joints.GetEnumerator();
            if (e.MoveNext() == false)
            {
                throw new InvalidOperationException("Each diagram must have at least 1 joint");
            }

            List<WireJoint> tempList = new List<WireJoint>();

            // start
            WireJoint cur = e.Current;

            while (true)
            {
                tempList.Add(cur);

                // advance
                if (e.MoveNext() == false)
                {
                    // add last
                    //
                    results.Add(MakeSingleResult(tempList));
                    break;
                }

                // compare, etc
                //
                WireJoint next = e.Current;
                Wire curWire = cur.Wire;

                // Pulls in joints while they stay on the current wire. Running out of joints
                // inside this loop closes the last group and returns at once.
                while ((object)next.Wire == (object)curWire)
                {
                    tempList.Add(next);

                    // advance
                    if (e.MoveNext() == false)
                    {
                        // add last
                        //
                        results.Add(MakeSingleResult(tempList));
                        return results;
                    }
                    else
                    {
                        next = e.Current;
                    }
                }

                // add sparse result
                results.Add(MakeSingleResult(tempList));

                // restart
                tempList.Clear();
                // The joint that ended the run starts the next group, so no joint is skipped or
                // counted twice.
                cur = next;
            }

            return results;
        }

        private static SingleWireResult MakeSingleResult(List<WireJoint> diagramJoints)
        {
            WireJoint first = diagramJoints[0];

            // A group with a single joint is always treated as a modification.
            if (diagramJoints.Count == 1)
            {
                // Copies the list because the caller clears and reuses it for the next group.
                return new SingleWireResult(new List<WireJoint>(diagramJoints),
                    SingleWireResultAction.Modify);
            }

            WireJoint last = diagramJoints[diagramJoints.Count - 1];

            SingleWireResultAction action = SingleWireResultAction.Modify;
            // The wire counts as new only when both its first and its last joint are terminal
            // ends. Otherwise it is an existing wire being modified.
            if (IsNewTerminalJoint(first) &&
                IsNewTerminalJoint(last))
            {
                action = SingleWireResultAction.New;
            }

            return new SingleWireResult(new List<WireJoint>(diagramJoints), action);
        }


        // is new terminal joint
        private static bool IsNewTerminalJoint(WireJoint joint)
        {
            return joint.Purpose == WireJointPurpose.TerminalEnd;
        }


        private IEnumerable<WireJoint> _joints;
        private IEnumerable<Mapping<WireJoint>> _mappings;
        private List<SingleWireResult> _singleResults;

        // empty instance
        private static WiringResult _empty;
    }
}
