namespace NationalInstruments.AutoLayout
{
    // Written new (declared in no part): 390's ComponentDiagramLayout takes its default options from it.

    /// <summary>
    /// The context of a layout that moves nothing: its options know no option to set.
    /// </summary>
    public sealed class NoOpAlgorithmContext
    {
        private NoOpAlgorithmContext()
        {
        }

        /// <summary>Gets the one context.</summary>
        public static NoOpAlgorithmContext Instance { get; } = new NoOpAlgorithmContext();

        /// <summary>Gets the layouter options of the context (none can be set).</summary>
        public IAutoLayouterOptions LayouterOptions { get; } = new NoOpLayouterOptions();

        private sealed class NoOpLayouterOptions : BaseAutoLayouterOptions
        {
            public override bool SetOption(string name, string value) => false;
        }
    }
}
