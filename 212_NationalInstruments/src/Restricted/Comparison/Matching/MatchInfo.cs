namespace NationalInstruments.Restricted.Comparison.Matching
{
    /// <summary>
    /// Contains information about a potential match.
    /// </summary>
    internal class MatchInfo<T>
    {
        /// <summary>
        /// Unset properties keep default(T), 0 and false.
        /// </summary>
        public T Match { get; set; }

        public int Similarity { get; set; }

        public bool IsConflicted { get; set; }
    }
}
