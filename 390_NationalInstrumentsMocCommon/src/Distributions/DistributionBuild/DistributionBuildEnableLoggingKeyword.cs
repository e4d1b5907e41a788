namespace NationalInstruments.MocCommon.Distributions.DistributionBuild
{
    /// <summary>
    /// Switch for the distribution build's console log (PackageBuildHelpers.WriteLogMessage): the log is written only in
    /// builds that define DEBUG or ENABLE_LOGGING and only while this key is on. It is off; set it to true in such a build
    /// to follow a distribution build step by step.
    /// </summary>
    internal static class DistributionBuildEnableLoggingKeyword
    {
        /// <summary>
        /// Whether the distribution build writes its log messages.
        /// </summary>
        public const bool Key = false;
    }
}
