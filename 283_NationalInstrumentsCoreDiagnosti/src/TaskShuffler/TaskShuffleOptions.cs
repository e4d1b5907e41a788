namespace NationalInstruments.Core.Diagnostics.TaskShuffler
{
    /// <summary>
    /// Denotes the type of task shuffling.
    /// </summary>
    public enum TaskShuffleType
    {
        /// <summary>
        /// None.
        /// </summary>
        None = 0,

        /// <summary>
        /// Inserts delays between tasks.
        /// </summary>
        DelayOnly,

        /// <summary>
        /// Interleaves tasks, while maintaining the order of tasks within a given source queue.
        /// </summary>
        Shuffle
    }

    /// <summary>
    /// Denotes the type of task shuffling for ATQ.
    /// </summary>
    public enum UITaskShuffleMechanism
    {
        /// <summary>
        /// Retains the order of UI Tasks while interleaving UI and Background tasks.
        /// </summary>
        RetainOrdersWithInterleave = 0,

        /// <summary>
        /// Retains the order of UI Tasks while shuffling backgrond tasks.
        /// </summary>
        RetainUIThreadOrderShuffleBackground,

        /// <summary>
        /// Shuffles all UI and Background Tasks.
        /// </summary>
        ShuffleAll
    }
}
