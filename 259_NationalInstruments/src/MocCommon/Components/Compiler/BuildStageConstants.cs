using NationalInstruments.Core;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// Collection of static properties and constants surrounding <see cref="BuildStage"/>.
    /// </summary>
    public static class BuildStageConstants
    {
        /// <summary>
        /// Build id prefix
        /// </summary>
        public static readonly string BuildStagePrefix = LocalizationHelpers.NotLocalized("BuildStage:");

        /// <summary>
        /// Name for the general building stage
        /// </summary>
        public static readonly string GeneralBuildingStageName = LocalizationHelpers.NotLocalized("Building");
    }
}
