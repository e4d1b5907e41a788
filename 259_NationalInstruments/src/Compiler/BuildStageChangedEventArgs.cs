using NationalInstruments.Core;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// The arguments for a <see cref="ICodeCompilationService.StageChanged" /> event.
    /// </summary>
    public sealed class BuildStageChangedEventArgs : BuildEventArgs
    {
        /// <summary>
        /// <see cref="BuildStage" />.
        /// </summary>
        public BuildStage NewStage { get; }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="newStage"><see cref="BuildStage" />.</param>
        public BuildStageChangedEventArgs(BuildStage newStage)
        : base(BuildStatus.InProgress)
        {
            // For example, a stage named "Building" gives the description "Starting Building". A
            // null stage throws here.
            Description = "Starting " + newStage.Name;
            NewStage = newStage;
        }
    }
}
