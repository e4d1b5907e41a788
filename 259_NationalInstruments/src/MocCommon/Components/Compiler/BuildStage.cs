using NationalInstruments.Core;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// Represents the stage of a component build process
    /// </summary>
    public sealed class BuildStage
    {
        /// <summary>
        /// The build stage name
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Constructor for <see cref="BuildStage"/>.
        /// </summary>
        public BuildStage(string name)
        {
            // The name is shown in the stage-changed description, for example "Starting Building"
            // for the general stage.
            Name = name;
        }
    }
}
