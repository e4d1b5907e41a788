namespace NationalInstruments.Comparison.Matching
{
    /// <summary>
    /// One step of matching two files' contents.
    /// </summary>
    public interface IMatchStep
    {
        /// <summary>Runs the step, then its adjusters; locks the matches it found if asked.</summary>
        void DoMatchStep(bool lockMatchedStateAfterStep);
    }
}
