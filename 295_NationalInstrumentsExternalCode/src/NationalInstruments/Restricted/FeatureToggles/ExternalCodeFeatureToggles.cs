using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.FeatureToggles;

namespace NationalInstruments.Restricted.FeatureToggles
{
    /// <summary>
    /// Gets feature toggles that are specific to External Code topics.
    /// </summary>
    [ExportFeatureToggles]
    [ExposeFeatureToggle(
        DotNetFeatureCategory,
        ExportTypeToDniFromContextPaletteDescription,
        ExportTypeToDniFromContextPalette,
        CodeReadiness.Alpha,
        new string[] { })]
    [ExposeFeatureToggle(
        DotNetFeatureCategory,
        ShowAssembliesFromDotNetAssemblyListProvidersDescription,
        ShowAssembliesFromDotNetAssemblyListProviders,
        CodeReadiness.Beta,
        new string[] { })]
    [ExposeFeatureToggle(
        DotNetFeatureCategory,
        CallDotNetAssembliesOutsideGacDescription,
        CallDotNetAssembliesOutsideGac,
        CodeReadiness.Production,
        new[] { "PlatformFramework.FeatureToggle.PersistTypeDependencyInformation" })]
    public class ExternalCodeFeatureToggles : FeatureTogglesProvider<ExternalCodeFeatureToggles>
    {
        // All public toggle names carry this prefix, so a change here renames every toggle.
        private const string FeaturePrefix = "ExternalCode.FeatureToggles.";

        private const string DotNetFeatureCategory = ".NET";

        private const string ExportTypeToDniFromContextPaletteDescription = "Export type from context palette for unexported types";

        public const string ExportTypeToDniFromContextPalette = FeaturePrefix + "ExportTypeToDniFromContextPalette";

        private const string ShowAssembliesFromDotNetAssemblyListProvidersDescription = "Show exported assemblies in DNI document.";

        public const string ShowAssembliesFromDotNetAssemblyListProviders = FeaturePrefix + "ShowAssembliesFromDotNetAssemblyListProviders";

        private const string CallDotNetAssembliesOutsideGacDescription = "Allow users to call .NET assemblies outside Gac.";

        public const string CallDotNetAssembliesOutsideGac = FeaturePrefix + "CallDotNetAssembliesOutsideGac";
        // This readiness is not exposed as a toggle; it is checked directly against the allowed
        // readiness.
        public const CodeReadiness DllFileReferenceFeatureCodeReadiness = CodeReadiness.Beta;

        // Field initializers run in textual order; each cache needs its name constant, which is a
        // compile-time const and always available.
        private static readonly FeatureToggleValueCache ExportTypeToDniFromContextPaletteCache = CreateFeatureToggleValueCache(ExportTypeToDniFromContextPalette);

        /// <summary>
        /// Gets a value indicating whether the Export type from context palette
        /// feature is currently enabled.
        /// </summary>
        public static bool IsExportTypeToDniFromContextPaletteEnabled
        {
            get
            {
                return ExportTypeToDniFromContextPaletteCache.IsEnabled;
            }
        }

        private static readonly FeatureToggleValueCache ShowAssembliesFromDotNetAssemblyListProvidersCache = CreateFeatureToggleValueCache(ShowAssembliesFromDotNetAssemblyListProviders);

        /// <summary>
        /// Gets a value indicating whether the show exported assemblies feature
        /// is currently enabled.
        /// </summary>
        public static bool IsShowAssembliesFromDotNetAssemblyListProvidersEnabled
        {
            get
            {
                return ShowAssembliesFromDotNetAssemblyListProvidersCache.IsEnabled;
            }
        }

        private static readonly FeatureToggleValueCache CallDotNetAssembliesOutsideGacCache = CreateFeatureToggleValueCache(CallDotNetAssembliesOutsideGac);

        /// <summary>
        /// Gets a value indicating whether the call assemblies outside the GAC feature
        /// is currently enabled.
        /// </summary>
        public static bool IsCallDotNetAssembliesOutsideGacEnabled
        {
            get
            {
                return CallDotNetAssembliesOutsideGacCache.IsEnabled;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the DLL File Reference feature
        /// is currently enabled.
        /// </summary>
        public static bool DllFileReferenceFeatureIsEnabled
        {
            get
            {
                // No cache is used here, so the readiness is checked again on every read.
                return CodeReadinessSupport.AllowReadiness(DllFileReferenceFeatureCodeReadiness);
            }
        }
    }
}
