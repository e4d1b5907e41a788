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
    }
}
