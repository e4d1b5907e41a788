namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// LogicLvlBehavior
    /// </summary>
    internal enum LogicLvlBehavior
    {
        /// <summary>
        /// Pull up
        /// </summary>
        PullUp = 16064,

        /// <summary>
        /// No change
        /// </summary>
        None = 10230
    }
}
