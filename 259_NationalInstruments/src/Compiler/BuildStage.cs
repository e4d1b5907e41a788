namespace NationalInstruments.Compiler
{
    /// <summary>
    /// A build stage.
    /// </summary>
    public sealed class BuildStage
    {
        /// <summary>
        /// Gets the name of the build stage.
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="name">The name of the build stage.</param>
        public BuildStage(string name)
        {
            // The name is not checked, and it is later placed into the stage-changed description
            // text.
            Name = name;
        }
    }
}
