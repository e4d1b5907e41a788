namespace NationalInstruments.Restricted.MultirateDiagram
{
    /// <summary>
    /// The compile settings of a multirate diagram as the harnesses read them.
    /// </summary>
    public static class DspCompileControl
    {
        /// <summary>
        /// The optimization levels of a compile (the compile info's <c>OptimizationLevel</c>), in increasing order
        /// (names as the harnesses give them; numbers not in the tree).
        /// </summary>
        public static class DSPDCompileOptimizationLevel
        {
            public const int NoOptimization = 0;

            public const int InternalSingleActorHarnessOptimizations = 1;

            public const int FullOptimizations = 2;
        }
    }
}
