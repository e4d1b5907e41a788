/*
 * Declares the feature toggles for the DAQmx provider and registers them through attributes on the
 * class. DataRateResampling is exposed as a user-visible toggle, and each of the others is exposed
 * under the DAQmx category with a display label. Each toggle name is a string constant, with all
 * but DataRateResampling built from FeaturePrefix. Each name gets a static
 * FeatureToggleValueCache, created when the type is initialized, and a matching static bool
 * property returns that cache's IsEnabled. Adding a toggle therefore takes a name constant, a
 * cache field, a property and an attribute that exposes it.
 */
using NationalInstruments.Core;
using NationalInstruments.FeatureToggles;

namespace NationalInstruments.Restricted.FeatureToggles
{
    #pragma warning disable 1591

    // The user-visible toggle gets the default CodeReadiness plus a help reference, and only the
    // DigitalPxiFamily entry passes an explicit default readiness and an empty string array.
    [ExportFeatureToggles]
    [ExposeUserVisibleFeatureToggle(typeof(FlexLoggerDAQmxFeatureToggles), FlexLoggerDAQmxFeatureToggles.DataRateResampling, default(CodeReadiness), "https://docs.example/flexlogger/configuring-data-rates/")]
    [ExposeFeatureToggle(FlexLoggerDAQmxFeatureToggles.DAQmxCategory, "Enable DAQ OK-Cancel Dialog", FlexLoggerDAQmxFeatureToggles.DAQOKCancelDialog)]
    [ExposeFeatureToggle(FlexLoggerDAQmxFeatureToggles.DAQmxCategory, "Enable Logging DAQ Unscaled Outputs", FlexLoggerDAQmxFeatureToggles.UserVisibleUnscaledOutputs)]
    [ExposeFeatureToggle(FlexLoggerDAQmxFeatureToggles.DAQmxCategory, "Enable value scaling on Unit Change", FlexLoggerDAQmxFeatureToggles.ValueScalingOnUnitChange)]
    [ExposeFeatureToggle(FlexLoggerDAQmxFeatureToggles.DAQmxCategory, "Enable Comb filters", FlexLoggerDAQmxFeatureToggles.CombFilters)]
    [ExposeFeatureToggle(FlexLoggerDAQmxFeatureToggles.DAQmxCategory, "Enable synchronization of simulated devices", FlexLoggerDAQmxFeatureToggles.SimulatedDeviceSynchronization)]
    [ExposeFeatureToggle(FlexLoggerDAQmxFeatureToggles.DAQmxCategory, "Enable Digital IO PXI family devices", FlexLoggerDAQmxFeatureToggles.DigitalPxiFamily, default(CodeReadiness), new string[] { })]
    [ExposeFeatureToggle(FlexLoggerDAQmxFeatureToggles.DAQmxCategory, "Enable scan for virtual TEDS", FlexLoggerDAQmxFeatureToggles.ScanForVirtualTeds)]
    [ExposeFeatureToggle(FlexLoggerDAQmxFeatureToggles.DAQmxCategory, "Enable frequency measurements for on-board counters", FlexLoggerDAQmxFeatureToggles.LegacyCounterFrequencySupport)]
    [ExposeFeatureToggle(FlexLoggerDAQmxFeatureToggles.DAQmxCategory, "Enable Low-cost USB DAQ family devices", FlexLoggerDAQmxFeatureToggles.LowCostUsbDaqFamily)]
    public sealed class FlexLoggerDAQmxFeatureToggles : FeatureTogglesProvider<FlexLoggerDAQmxFeatureToggles>
    {
        // Each prefixed name is a compile-time concatenation, so FeaturePrefix + "CombFilters"
        // yields the prefix text followed directly by CombFilters, with the trailing dot as
        // separator.
        private const string FeaturePrefix = "FlexLogger.DAQmx.FeatureToggle.";
        // This private constant can be used in the attributes on this class because those
        // attribute arguments are resolved within the class's own accessibility scope.
        private const string DAQmxCategory = "DAQmx";

        private const string DAQOKCancelDialogDescription = "Enable DAQ OK-Cancel Dialog";
        private const string UserVisibleUnscaledOutputsDescription = "Enable Logging DAQ Unscaled Outputs";
        private const string ValueScalingOnUnitChangeDescription = "Enable value scaling on Unit Change";
        private const string CombFiltersDescription = "Enable Comb filters";
        private const string SimulatedDeviceSynchronizationDescription = "Enable synchronization of simulated devices";
        private const string DigitalPxiFamilyDescription = "Enable Digital IO PXI family devices";
        private const string ScanForVirtualTedsDescription = "Enable scan for virtual TEDS";
        private const string LegacyCounterFrequencySupportDescription = "Enable frequency measurements for on-board counters";
        private const string LowCostUsbDaqFamilyDescription = "Enable Low-cost USB DAQ family devices";

        // This is the only toggle name that does not start with FeaturePrefix, so its key has a
        // different form from the others and must not be rebuilt from the prefix.
        public const string DataRateResampling = "FlexLogger.EnableDataRateResampling";
        // The prefixed constants are const, not static fields, so they are already fixed values
        // when the cache fields below are initialized.
        public const string DAQOKCancelDialog = FeaturePrefix + "DAQOKCancelDialog";
        public const string UserVisibleUnscaledOutputs = FeaturePrefix + "UserVisibleUnscaledOutputs";
        public const string ValueScalingOnUnitChange = FeaturePrefix + "ValueScalingOnUnitChange";
        public const string CombFilters = FeaturePrefix + "CombFilters";
        public const string SimulatedDeviceSynchronization = FeaturePrefix + "SimulatedDeviceSynchronization";
        public const string DigitalPxiFamily = FeaturePrefix + "DigitalPxiFamily";
        public const string ScanForVirtualTeds = FeaturePrefix + "ScanForVirtualTeds";
        public const string LegacyCounterFrequencySupport = FeaturePrefix + "LegacyCounterFrequencySupport";
        public const string LowCostUsbDaqFamily = FeaturePrefix + "LowCostUsbDaqFamily";

        // Static readonly initializers run in textual order during type initialization, and each
        // one passes its name constant to the inherited CreateFeatureToggleValueCache.
        static readonly FeatureToggleValueCache _dataRateResampling = CreateFeatureToggleValueCache(DataRateResampling);
        static readonly FeatureToggleValueCache _daqOKCancelDialog = CreateFeatureToggleValueCache(DAQOKCancelDialog);
        static readonly FeatureToggleValueCache _userVisibleUnscaledOutputs = CreateFeatureToggleValueCache(UserVisibleUnscaledOutputs);
        static readonly FeatureToggleValueCache _valueScalingOnUnitChange = CreateFeatureToggleValueCache(ValueScalingOnUnitChange);
        static readonly FeatureToggleValueCache _combFilters = CreateFeatureToggleValueCache(CombFilters);
        static readonly FeatureToggleValueCache _simulatedDeviceSynchronization = CreateFeatureToggleValueCache(SimulatedDeviceSynchronization);
        static readonly FeatureToggleValueCache _digitalPxiFamily = CreateFeatureToggleValueCache(DigitalPxiFamily);
        static readonly FeatureToggleValueCache _scanForVirtualTeds = CreateFeatureToggleValueCache(ScanForVirtualTeds);
        static readonly FeatureToggleValueCache _legacyCounterFrequencySupport = CreateFeatureToggleValueCache(LegacyCounterFrequencySupport);
        // Each cache is paired one to one with a name constant above, and the properties below
        // read only these caches rather than looking the names up again.
        static readonly FeatureToggleValueCache _lowCostUsbDaqFamily = CreateFeatureToggleValueCache(LowCostUsbDaqFamily);

        /// <summary>
        /// Gets a value indicating whether rate resampling is enabled.
        /// </summary>
        public static bool IsDataRateResamplingEnabled => _dataRateResampling.IsEnabled;
        
        /// <summary>
        /// Gets a value indicating whether DAQ OK-Cancel dialog is enabled.
        /// </summary>
        public static bool IsDAQOKCancelDialogEnabled => _daqOKCancelDialog.IsEnabled;

        /// <summary>
        /// Gets a value indicating whether logging unscaled channels are visible to users.
        /// </summary>
        public static bool AreUserVisibleUnscaledOutputsEnabled => _userVisibleUnscaledOutputs.IsEnabled;

        /// <summary>
        /// Gets a value indicating whether unit conversions are done based on physical range.
        /// </summary>
        public static bool IsValueScalingOnUnitChangeEnabled => _valueScalingOnUnitChange.IsEnabled;

        /// <summary>
        /// Gets a value indicating whether comb filters are supported.
        /// </summary>
        public static bool AreCombFiltersEnabled => _combFilters.IsEnabled;

        /// <summary>
        /// Gets a value indicating whether simulated devices are synchronized with FlexLogger.
        /// </summary>
        public static bool IsSimulatedDeviceSynchronizationEnabled => _simulatedDeviceSynchronization.IsEnabled;

        // Unlike its neighbours, this property has no summary, which the disabled warning 1591
        // allows to compile without a missing-documentation warning.
        public static bool IsDigitalPxiFamilyEnabled => _digitalPxiFamily.IsEnabled;

        /// <summary>
        /// Gets a value indicating whether virtual TEDS are enabled.
        /// </summary>
        public static bool IsScanForVirtualTedsEnabled => _scanForVirtualTeds.IsEnabled;

        /// <summary>
        /// Gets a value indicating whether Legacy Counter Frequency support is enabled.
        /// </summary>
        public static bool IsLegacyCounterFrequencySupportEnabled => _legacyCounterFrequencySupport.IsEnabled;

        /// <summary>
        /// Gets a value indicating whether Low-cost USB DAQ family is enabled.
        /// </summary>
        public static bool IsLowCostUsbDaqFamilyEnabled => _lowCostUsbDaqFamily.IsEnabled;
    }
    #pragma warning restore 1591
}
