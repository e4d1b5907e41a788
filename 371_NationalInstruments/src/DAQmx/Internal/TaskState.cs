namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies an action that changes the state of a task.
    /// </summary>
    internal enum TaskState
    {
        /// <summary>
        /// The values are action codes, not a progression: Commit is 3 and Reserve is 4. Do not
        /// compare them numerically to order states.
        /// </summary>
        Start = 0,
        Stop = 1,
        Verify = 2,
        Reserve = 4,
        Commit = 3,
        Unreserve = 5,
        Abort = 6,
        Uncommit = 7
    }
}
