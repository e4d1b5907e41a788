using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SourceModel
{
    // Written new: the walk along a wire's joints that 351's sequence structure rule deletes dangling joints with,
    // from a start joint outward; the walk from the wire's source end draws its junction dots and 300's hierarchy wires
    // find the path to a selected caller with it.
    public partial class Wire
    {
        /// <summary>
        /// Walks the wire's joints depth first from the joint of its source end (the first joint when it has none).
        /// </summary>
        /// <returns>The joints in the order they are reached, each with the joint it was reached from.</returns>
        public IEnumerable<AdjacentOrderedPair<WireJoint>> WalkJoints()
        {
            return WalkJoints(SourceTerminal?.Joint ?? Joints.FirstOrDefault());
        }

        /// <summary>
        /// Walks the wire's joints depth first from a joint: each joint once, with the joint it was reached from.
        /// </summary>
        /// <param name="startJoint">The joint to start from (first in the walk).</param>
        /// <returns>The joints in the order they are reached.</returns>
        public IEnumerable<AdjacentOrderedPair<WireJoint>> WalkJoints(WireJoint startJoint)
        {
            if (startJoint == null)
            {
                yield break;
            }
            var visited = new HashSet<WireJoint>();
            var pending = new Stack<AdjacentOrderedPair<WireJoint>>();
            pending.Push(new AdjacentOrderedPair<WireJoint>(startJoint, null));
            while (pending.Count > 0)
            {
                var pair = pending.Pop();
                if (!visited.Add(pair.Current))
                {
                    continue;
                }
                yield return pair;
                foreach (var next in pair.Current.AdjacentJoints.Reverse().Where(joint => !visited.Contains(joint)))
                {
                    pending.Push(new AdjacentOrderedPair<WireJoint>(next, pair.Current));
                }
            }
        }
    }

    /// <summary>A step of a walk along adjacent items: the item reached and the one it was reached from.</summary>
    /// <typeparam name="T">The type of the items.</typeparam>
    public sealed class AdjacentOrderedPair<T>
        where T : class
    {
        /// <summary>Initializes a new instance of the <see cref="AdjacentOrderedPair{T}"/> class.</summary>
        /// <param name="current">The item reached.</param>
        /// <param name="previous">The item it was reached from; null for the first.</param>
        public AdjacentOrderedPair(T current, T previous)
        {
            Current = current;
            Previous = previous;
        }

        /// <summary>Gets the item reached.</summary>
        public T Current { get; }

        /// <summary>Gets the item it was reached from; null for the first.</summary>
        public T Previous { get; }
    }
}
