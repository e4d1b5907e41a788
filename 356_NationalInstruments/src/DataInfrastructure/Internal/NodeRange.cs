namespace NationalInstruments.DataInfrastructure.Internal
{
    /// <summary>
    /// Used to return a range for a node in the tree.
    /// </summary>
    internal class NodeRange
    {
        /// <summary>
        /// The constructor does not check that start and end are in order.
        /// </summary>
        public NodeRange(int start, int end)
        {
            Start = start;
            End = end;
        }

        /// <summary>
        /// Start of node range.
        /// </summary>
        public int Start { get; private set; }
        /// <summary>
        /// End of node range.
        /// </summary>
        public int End { get; private set; }
    }
}
