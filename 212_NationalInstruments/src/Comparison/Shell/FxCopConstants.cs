namespace NationalInstruments.Comparison.Shell
{
    /// <summary>
    /// The code analysis category and rule that the feature set's SuppressMessage attributes name.
    /// </summary>
    internal static class FxCopConstants
    {
        /// <summary>The performance rules' category.</summary>
        public const string MicrosoftPerformance = "Microsoft.Performance";

        /// <summary>The rule about code nothing calls (here: members the framework reaches by reflection).</summary>
        public const string MicrosoftPerformanceUnusedComponentSuppression = "CA1811:AvoidUncalledPrivateCode";
    }
}
