namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// Represents a build stage.
    /// </summary>
    public sealed class BuildStage
    {
        /// <summary>
        /// The unlocalized name of the build stage.
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Initializes an instance of the <see cref="BuildStage"/> class.
        /// </summary>
        /// <param name="name">The unlocalized name of the build stage.</param>
        public BuildStage(string name)
        {
            // The name is stored unlocalized and used as-is in "Starting " descriptions; null is
            // not rejected.
            Name = name;
        }
    }
}
