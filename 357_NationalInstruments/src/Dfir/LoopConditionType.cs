namespace NationalInstruments.Dfir
{
    /// <summary>
    /// StopIfTrue and ContinueIfTrue are opposite polarities of the same condition test.
    /// </summary>
    public enum LoopConditionType
    {
        StopIfTrue = 0,
        ContinueIfTrue = 1,
        Infinite = 2,

        /// <summary>The loop runs while its condition is false (another name of <see cref="StopIfTrue"/>).</summary>
        ContinueIfFalse = StopIfTrue,
        // Named by the native target's timed loop.
        Error = 3,
        // Named by 238's multirate diagram (next free value, number not in the tree)
        Patterned = 4,
    }
}
