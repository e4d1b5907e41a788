using NationalInstruments.Core;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Constant declerations relevant to the build stages.
    /// </summary>
    public static class BuildStageConstants
    {
        /// <summary>
        /// The prefix for the header of a build stage.
        /// </summary>
        public static readonly string BuildStagePrefix = LocalizationHelpers.NotLocalized("BuildStage:");

        /// <summary>
        /// The default name of the build stage that has no expectations.
        /// </summary>
        public static readonly string GeneralBuildingStageName = LocalizationHelpers.NotLocalized("Building");
    }
}
