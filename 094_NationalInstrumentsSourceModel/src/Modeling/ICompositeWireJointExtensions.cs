using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>
	/// <see cref="ICompositeWireJoint"/> extension methods.
	/// </summary>
	public static class ICompositeWireJointExtensions
	{
		/// <summary>
		/// Walks the composite joints in a directed graph.
		/// The first item of the <see cref="AdjacentOrderedPair{T}"/> is the current joint.
		/// The second item of the <see cref="AdjacentOrderedPair{T}"/> shows the previous joint,
		/// or null if starting from the parent joint.
		/// The third item of the <see cref="AdjacentOrderedPair{T}"/> indicates whether this is the first time visiting a joint.
		/// The fourth item of the <see cref="AdjacentOrderedPair{T}"/> indicates whether visiting a joint means branching.
		/// The fifth item of the <see cref="AdjacentOrderedPair{T}"/> indicates whether visiting a joint means passing through it.
		/// The sixth item of the <see cref="AdjacentOrderedPair{T}"/> indicates whether visiting a joint means the end of a branch.
		/// </summary>
		/// <param name="startJoint">The starting joint.</param>
		/// <param name="skipJoint">Joint path to skip traversing. Can be null.</param>
		/// <returns>Enumerable containing <see cref="AdjacentOrderedPair{T}"/> consisting of parent <see cref="ICompositeWireJoint"/>,
		/// an adjacent <see cref="ICompositeWireJoint"/>, a boolean indicating whether or not visiting joint denotes branching (if first visit) or
		/// whether or not visiting joint denotes seeing a joint again (not if visit first visit - i.e. branch connection, pass through, or end of branch).
		/// Skips joints in the skipJoint path.</returns>
		[SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "TODO")]
		public static IEnumerable<AdjacentOrderedPair<ICompositeWireJoint>> WalkCompositeJoints(this ICompositeWireJoint startJoint, ICompositeWireJoint skipJoint = null)
		{
			// Because this is an iterator, nothing runs until enumeration starts; a null start
			// joint yields an empty sequence.
			if (startJoint != null)
			{
				ICompositeWireJoint previousJoint = null;
				var walkedJoints = new List<AdjacentOrderedPair<ICompositeWireJoint>>();
				var iterationStack = new Stack<ICompositeWireJoint>();

				// Start traversing at the block diagram location of the start joint
				iterationStack.Push(startJoint);
				bool previousJointBranch = false;
				bool hasBranch = false;

				// Iterate through joints
				while (iterationStack.Count > 0)
				{
					var currentJoint = iterationStack.Pop();

					// A joint with exactly one adjacent joint ends the path being walked, so the
					// walk backtracks from it instead of pushing neighbours.
					bool isCurrentJointPassThrough = currentJoint.AdjacentCompositeJoints.Count() == 1;
					// The revisit scan runs only after a joint with more than two neighbours has
					// been walked; on a chain with no branches it is always false.
					bool hasBeenVisited = hasBranch && walkedJoints.Any(w => w.Current == currentJoint);
					// A previous joint counts as branched when it has three or more adjacent
					// joints.
					bool previousJointHasBranched = (previousJoint != null) && (previousJoint.AdjacentCompositeJoints.Count() >= 3);

					var pair = new AdjacentOrderedPair<ICompositeWireJoint>(
						currentJoint,
						previousJoint,
						previousJointBranch,
						hasBeenVisited,
						isCurrentJointPassThrough,
						previousJointHasBranched);

					// Each pair is yielded before it is recorded and before its neighbours are
					// pushed, so joints come out lazily in depth-first pop order.
					yield return pair;

					walkedJoints.Add(pair);
					// The branch flag applies only to the pair that follows the backtrack below.
					previousJointBranch = false;

					// If the current joint is a pass through, alert the last encountered bus joint
					// to reset on next visit
					if (isCurrentJointPassThrough && iterationStack.Count > 0)
					{
						// With more joints still on the stack, follow Previous links back until
						// reaching the start joint or a branching joint that still has unwalked
						// neighbours. previousJoint follows the backtrack, and a null Previous
						// ends the loop.
						var parentWireJoint = GetPreviousJoint(walkedJoints, currentJoint);
						while (parentWireJoint != null)
						{
							if (parentWireJoint == startJoint ||
								(parentWireJoint.AdjacentCompositeJoints.Count() > 2 &&
								NotAllBranchesVisited(parentWireJoint, walkedJoints)))
							{
								previousJointBranch = true;
								break;
							}
							parentWireJoint = GetPreviousJoint(walkedJoints, parentWireJoint);
							previousJoint = parentWireJoint;
						}
					}
					else
					{
						// Once set, hasBranch stays true and turns on the revisit check for the
						// rest of the walk.
						hasBranch = hasBranch || (currentJoint.AdjacentCompositeJoints.Count() > 2);

						// Add remaining, joined ends to the stack to continue traversal
						foreach (var nextJoint in currentJoint.AdjacentCompositeJoints)
						{
							// Skip the joint we came from, the skip joint (cutting off its whole
							// path), and joints already walked. A joint that was pushed but not
							// yet popped can be pushed again, which is how hasBeenVisited becomes
							// true.
							if ((nextJoint != previousJoint)
								&& (skipJoint == null || skipJoint != nextJoint)
								&& (!walkedJoints.Any(p => p.Current == nextJoint)))
							{
								iterationStack.Push(nextJoint);
							}
						}
						previousJoint = currentJoint;
					}
				}
			}
		}

		/// <summary>
		/// Throws if the joint was never walked. The first pair is used, so a later revisit does
		/// not change the backtrack route.
		/// </summary>
		private static ICompositeWireJoint GetPreviousJoint(List<AdjacentOrderedPair<ICompositeWireJoint>> walkedJoints, ICompositeWireJoint currentJoint)
		{
			return walkedJoints.First(p => p.Current == currentJoint).Previous;
		}

		/// <summary>
		/// True when any neighbour has never been the current joint of a walked pair.
		/// </summary>
		private static bool NotAllBranchesVisited(ICompositeWireJoint joint, List<AdjacentOrderedPair<ICompositeWireJoint>> walkedJoints)
		{
			foreach (var adjacentJoint in joint.AdjacentCompositeJoints)
			{
				if (!walkedJoints.Any(p => p.Current == adjacentJoint))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Gets an enumerable of composite joints that are between the given two joints.
		/// </summary>
		/// <param name="startJoint">The start joint.</param>
		/// <param name="endJoint">The end joint.</param>
		/// <param name="pairsBetween">The pairs between enumerable.</param>
		/// <returns>An enumerable of <see cref="ICompositeWireJoint"/>.</returns>
		[SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "TODO")]
		public static IEnumerable<ICompositeWireJoint> GetPathBetweenCompositeJoints(this ICompositeWireJoint startJoint, ICompositeWireJoint endJoint, IEnumerable<AdjacentOrderedPair<ICompositeWireJoint>> pairsBetween)
		{
			var pathBetween = new List<ICompositeWireJoint>();
			// The same joint gives a one-element path.
			if (startJoint == endJoint)
			{
				// We don't need to do anything if nothing moved, simply tell them what to rewire to
				pathBetween.Add(startJoint);
				return pathBetween;
			}
			// Direct neighbours give a two-element path without consulting the pairs.
			if (startJoint.AdjacentCompositeJoints.Contains(endJoint))
			{
				pathBetween.Add(startJoint);
				pathBetween.Add(endJoint);
				return pathBetween;
			}
			// pairsBetween is enumerated several times, so a lazy WalkCompositeJoints result is
			// re-walked on each pass.
			if (pairsBetween.Any())
			{
				// We have to find the pair that shows the first joint we modify (backwards),
				// so we can return the joints that we have to modify
				AdjacentOrderedPair<ICompositeWireJoint> currentPair = null;
				foreach (var pair in pairsBetween)
				{
					if (pair.Current == endJoint)
					{
						currentPair = pair;
						break;
					}
				}
				// An end joint missing from the pairs gives an empty path.
				if (currentPair == null)
				{
					pathBetween.Reverse();
					return pathBetween;
				}
				// Collects joints from the end back to the start through Previous links. Each
				// Previous must match some pair and the chain must reach startJoint; otherwise
				// currentPair stops changing and the loop does not end. Example: for pairs A(prev
				// null), B(prev A), C(prev B), going from A to C collects C, B, then A.
				do
				{
					pathBetween.Add(currentPair.Current);
					foreach (var pair in pairsBetween)
					{
						if (pair.Current == currentPair.Previous)
						{
							currentPair = pair;
							break;
						}
					}
				} while (currentPair.Current != startJoint);
				pathBetween.Add(currentPair.Current);
			}
			// Reversed so the path runs from start to end, for example A, B, C; empty pairs give
			// an empty path.
			pathBetween.Reverse();
			return pathBetween;
		}
	}
}
