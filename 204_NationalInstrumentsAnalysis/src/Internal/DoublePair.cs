namespace NationalInstruments.Analysis.Internal
{
    // Holds a pair of double values.
    internal struct DoublePair
    {
        internal double First;
        internal double Second;

        /// <summary>
        /// Plain value holder: copying the struct copies both doubles.
        /// </summary>
        internal DoublePair(double first, double second)
        {
            First = first;
            Second = second;
        }
    }
}
