namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// Contains general constants for the build stage API.
    /// </summary>
    public static class BuildStageConstants
    {
        /// <summary>
        /// Prefix for build stage names.
        /// </summary>
        public static readonly string BuildStagePrefix = "BuildStage:";

        /// <summary>
        /// Name for general building stage.
        /// </summary>
        public static readonly string GeneralBuildingStageName = "Building";
    }
}
