namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// The source of a built member that a component's debug file carries: its text and the path, relative to the
    /// component, it is stored under. Written new (declared in no part) from its callers: the member build behaviors make
    /// it, the build result carries it and the native target's debug file writes it.
    /// </summary>
    public sealed class DebugSource
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DebugSource"/> class.
        /// </summary>
        /// <param name="relativeStoragePath">The path, relative to the component, the source is stored under.</param>
        /// <param name="sourceString">The source's text.</param>
        public DebugSource(string relativeStoragePath, string sourceString)
        {
            RelativeStoragePath = relativeStoragePath;
            SourceString = sourceString;
        }

        /// <summary>Gets the path, relative to the component, the source is stored under.</summary>
        public string RelativeStoragePath { get; }

        /// <summary>Gets the source's text.</summary>
        public string SourceString { get; }
    }
}
