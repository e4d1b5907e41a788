/*
 * Declares the conversion feature toggles. Each toggle has a name built from a shared prefix, a
 * readiness level exposed through a class attribute, a value cache created once at static
 * initialization, and a static bool property that reads that cache. Callers check a toggle only
 * through its Is…Enabled property.
 */
using NationalInstruments.Core;

namespace NationalInstruments.FeatureToggles
{
    /// <summary>
    /// ActiveX, XML primitive, path browse options and standalone VI conversion are exposed as
    /// Alpha. Flush event queue, shared library copying and copy-paste conversion are exposed as
    /// Beta.
    /// </summary>
    [ExportFeatureToggles]
    [ExposeFeatureToggle(ActiveXConversion, CodeReadiness.Alpha)]
    [ExposeFeatureToggle(XmlPrimitiveConversion, CodeReadiness.Alpha)]
    [ExposeFeatureToggle(FlushEventQueuePrimitiveConversion, CodeReadiness.Beta)]
    [ExposeFeatureToggle(PathControlBrowseOptionsConversion, CodeReadiness.Alpha)]
    [ExposeFeatureToggle(CopySharedLibrariesDuringConversion, CodeReadiness.Beta)]
    [ExposeFeatureToggle(CopyPasteConversion, CodeReadiness.Beta)]
    [ExposeFeatureToggle(ConvertStandaloneVI, CodeReadiness.Alpha)]
    public sealed class ConversionFeatureToggles : FeatureTogglesProvider<ConversionFeatureToggles>
    {
        /// <summary>
        /// Every toggle name is this prefix plus the constant's own name. For example,
        /// ActiveXConversion becomes "Conversion.FeatureToggle.ActiveXConversion".
        /// </summary>
        private const string FeaturePrefix = "Conversion.FeatureToggle.";
        public const string ActiveXConversion = FeaturePrefix + nameof(ActiveXConversion);
        public const string XmlPrimitiveConversion = FeaturePrefix + nameof(XmlPrimitiveConversion);
        public const string FlushEventQueuePrimitiveConversion = FeaturePrefix + nameof(FlushEventQueuePrimitiveConversion);
        public const string PathControlBrowseOptionsConversion = FeaturePrefix + nameof(PathControlBrowseOptionsConversion);
        public const string CopySharedLibrariesDuringConversion = FeaturePrefix + nameof(CopySharedLibrariesDuringConversion);
        public const string CopyPasteConversion = FeaturePrefix + nameof(CopyPasteConversion);
        public const string ConvertStandaloneVI = FeaturePrefix + nameof(ConvertStandaloneVI);

        /// <summary>
        /// Each cache is built from the same constant that the attributes use, so the exposed
        /// toggle and the value that is read share one name.
        /// </summary>
        private static readonly FeatureToggleValueCache _activeXConversion = CreateFeatureToggleValueCache(ActiveXConversion);
        private static readonly FeatureToggleValueCache _xmlPrimitiveConversion = CreateFeatureToggleValueCache(XmlPrimitiveConversion);
        private static readonly FeatureToggleValueCache _flushEventQueuePrimitiveConversion = CreateFeatureToggleValueCache(FlushEventQueuePrimitiveConversion);
        private static readonly FeatureToggleValueCache _pathControlBrowseOptionsConversion = CreateFeatureToggleValueCache(PathControlBrowseOptionsConversion);
        private static readonly FeatureToggleValueCache _copySharedLibrariesDuringConversion = CreateFeatureToggleValueCache(CopySharedLibrariesDuringConversion);
        private static readonly FeatureToggleValueCache _copyPasteConversion = CreateFeatureToggleValueCache(CopyPasteConversion);
        private static readonly FeatureToggleValueCache _convertStandaloneVI = CreateFeatureToggleValueCache(ConvertStandaloneVI);

        /// <summary>
        /// Reads the cached state, so checking a toggle does not rebuild a lookup.
        /// </summary>
        public static bool IsActiveXConversionEnabled => _activeXConversion.IsEnabled;
        public static bool IsXmlPrimitiveConversionEnabled => _xmlPrimitiveConversion.IsEnabled;
        public static bool IsFlushEventQueuePrimitiveConversionEnabled => _flushEventQueuePrimitiveConversion.IsEnabled;
        public static bool IsPathControlBrowseOptionsConversionEnabled => _pathControlBrowseOptionsConversion.IsEnabled;
        public static bool IsCopySharedLibrariesDuringConversionEnabled => _copySharedLibrariesDuringConversion.IsEnabled;
        public static bool IsCopyPasteConversionEnabled => _copyPasteConversion.IsEnabled;
        public static bool IsConvertStandaloneVIEnabled => _convertStandaloneVI.IsEnabled;
    }
}
