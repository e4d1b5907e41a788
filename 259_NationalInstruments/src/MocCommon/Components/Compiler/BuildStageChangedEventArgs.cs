using NationalInstruments.Core;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// EventArgs for BuildStageChanged Event
    /// </summary>
    public sealed class BuildStageChangedEventArgs : BuildEventArgs
    {
        /// <summary>
        /// The new build stage.
        /// </summary>
        public BuildStage NewStage { get; }

        /// <summary>
        /// Constructor for <see cref="BuildStageChangedEventArgs"/>
        /// </summary>
        public BuildStageChangedEventArgs(BuildStage newStage) : base(BuildStatus.InProgress)
        {
            // Example: a stage named Building gives "Starting Building". A null stage throws here
            // before NewStage is set.
            Description = "Starting " + newStage.Name;
            NewStage = newStage;
        }
    }
}
