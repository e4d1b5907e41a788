namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// Provides information about a change to a build's overall stage.
    /// </summary>
    public sealed class BuildStageChangedEventArgs : BuildEventArgs
    {
        /// <summary>
        /// The new stage that the build has arrived at.
        /// </summary>
        public BuildStage NewStage { get; }

        /// <summary>
        /// Initializes an instance of the <see cref="BuildStageChangedEventArgs"/> class.
        /// </summary>
        /// <param name="newStage">The new stage that the build has arrived at.</param>
        public BuildStageChangedEventArgs(BuildStage newStage) : base(BuildStatus.InProgress)
        {
            // Set the event description based on the new stage
            Description = "Starting " + newStage.Name;

            // Reading newStage.Name above throws on a null stage before NewStage is ever assigned.
            NewStage = newStage;
        }
    }
}
