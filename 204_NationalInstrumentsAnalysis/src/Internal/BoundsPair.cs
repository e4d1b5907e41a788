namespace NationalInstruments.Analysis.Internal
{
    // Holds a pair of double bounds.
    internal struct BoundsPair
    {
        internal double First;
        internal double Second;

        /// <summary>
        /// Plain value holder with the same layout as DoublePair, kept as a separate type so bounds
        /// are not mixed up with other pairs.
        /// </summary>
        internal BoundsPair(double first, double second)
        {
            First = first;
            Second = second;
        }
    }
}
