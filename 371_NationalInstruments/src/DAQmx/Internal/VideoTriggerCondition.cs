namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the condition of a video trigger.
    /// </summary>
    internal enum VideoTriggerCondition
    {
        /// <summary>
        /// The codes run consecutively from 10486 to 10490.
        /// </summary>
        Field1 = 10486,
        Field2 = 10487,
        AnyField = 10488,
        AnyLine = 10489,
        LineNumber = 10490
    }
}
