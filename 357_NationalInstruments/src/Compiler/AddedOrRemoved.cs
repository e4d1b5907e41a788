namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Indicator for first added and last removed.
    /// </summary>
    public enum AddedOrRemoved
    {
        /// <summary>
        /// Indicates that a subscription was added.
        /// </summary>
        FirstSubscriberAdded,

        /// <summary>
        /// Indicates that a subscription was removed.
        /// </summary>
        LastSubscriberRemoved
    }
}
