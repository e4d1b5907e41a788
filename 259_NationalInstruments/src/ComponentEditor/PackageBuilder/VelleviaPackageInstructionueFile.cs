namespace NationalInstruments.ComponentEditor.PackageBuilder
{
    /// <summary>
    /// The VELLEVIA Custom Execute Schedule
    /// </summary>
    public enum VelleviaCustomExecuteSchedule
    {   /// <summary>
        /// Post
        /// </summary>
        Post = 0,
        /// <summary>
        /// Pre
        /// </summary>
        Pre = 1,
        /// <summary>
        /// PostAll
        /// </summary>
        PostAll = 2
    }

    /// <summary>
    /// The VELLEVIA Custom Execute Step
    /// </summary>
    public enum VelleviaCustomExecuteStep
    {   /// <summary>
        /// Install
        /// </summary>
        Install = 0,
        /// <summary>
        /// Uninstall
        /// </summary>
        Uninstall = 1
    }
}
