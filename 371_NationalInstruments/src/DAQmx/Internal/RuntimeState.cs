namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Defines the SchedulingRuntimeState.
    /// </summary>
    internal enum RuntimeState
    {
        /// <summary>
        /// This reservation is not active and may be unreserved by the framework.
        /// </summary>
        NotReserved = 0,

        /// <summary>
        /// The reservation is active.
        /// </summary>
        Reserved = 1,

        /// <summary>
        /// The subsystem has been committed. Any future requests will return an error.
        /// </summary>
        Committed = 2,

        /// <summary>
        /// The contents of the reservation are immutable, and the subsystem is active with the provided locks.
        /// </summary>
        Running = 3
    }
}
