namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// Base class for adjacent iteration pairs
    /// </summary>
    /// <typeparam name="T">A type derived from <see cref="Node"/></typeparam>
    public class AdjacentOrderedPair<T>
    {
        internal AdjacentOrderedPair(T current, T previous, bool isBranch, bool isCycle, bool singleAdjacent, bool didBranch)
        {
            Current = current;
            Previous = previous;
            IsBranch = isBranch;
            IsCycle = isCycle;
            // IsStart reads Previous, so Previous must be set before this line. A start node is
            // never marked as the end, even when it has a single adjacent node.
            IsEnd = singleAdjacent && !IsStart;
            DidBranch = didBranch;
        }

        /// <summary>
        /// The current node
        /// </summary>
        public T Current { get; private set; }

        /// <summary>
        /// The previously visited node
        /// </summary>
        public T Previous { get; private set; }

        /// <summary>
        /// True if the current node is the first node, meaning the Previous node is null
        /// </summary>
        public bool IsStart
        {
            get
            {
                // Previous is null only for the first node of an iteration.
                if (null == Previous)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// True if current node is last node
        /// </summary>
        public bool IsEnd { get; private set; }

        /// <summary>
        /// True if the current node is an ending to a graph cycle - meaning some previous pair Current is the same node as this pair Current,
        /// and IsCycle is false indicating it was the starting node in the cycle
        /// </summary>
        public bool IsCycle { get; private set; }

        /// <summary>
        /// True the current node is the start of a new branch
        /// </summary>
        public bool IsBranch { get; private set; }

        /// <summary>
        /// True if the Current node is the start of a branch and the previously visited node has other unvisited adjacents
        /// </summary>
        public bool DidBranch { get; private set; }
    }
}
