namespace NationalInstruments.RemoteNativeTarget.SourceModel
{
    /// <summary>
    /// Identification strings used by <see cref="RemoteNativeTargetSourceModel"/>.
    /// </summary>
    public static class RemoteNativeTargetModelName
    {
        /// <summary>
        /// The unique name of the (LEGACY) <see cref="ITargetModel"/>
        /// implementation that supports Remote Native Targets, and which
        /// is used verbatim in the PersistentId of each Project in which
        /// any Remote Native Target-oriented target is used.
        /// </summary>
        public const string TargetModelName = "RemoteExecutionTarget";
    }
}
