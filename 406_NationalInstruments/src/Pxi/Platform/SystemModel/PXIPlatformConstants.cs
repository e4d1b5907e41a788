namespace NationalInstruments.Pxi.Platform.SystemModel
{
    /// <summary>
    /// Constants for PXI Platform plugin
    /// </summary>
    public static class PxiPlatformConstants
    {
        /// <summary>
        /// Discovery Name of built in gpib port on PXI controller
        /// </summary>
        internal const string BuiltInGpibPortDiscoveryName = "Built-in GPIB";

        /// <summary>
        /// Process name of PXI real time target (RT Kernel).
        /// </summary>
        internal const string PxiRealTimeTargetProcessName = "PxiRealTimeTarget";

        /// <summary>
        /// PXI help domain
        /// </summary>
        internal const string PxiHelpDomain = "PXI.SD";

        /// <summary>
        /// Help Id for PXI Chassis Number
        /// </summary>
        internal const string ChassisNumberHelpId = "ChassisNumber";

        /// <summary>
        /// Min Value for Chassis Number
        /// </summary>
        internal const uint ChassisNumberMin = 1;

        /// <summary>
        /// Max value for Chassis Number
        /// </summary>
        internal const uint ChassisNumberMax = 255;

        /// <summary>
        /// Help Id for PXI Generic Module Part
        /// </summary>
        internal const string GenericModuleModelHelpId = "GenericModuleModel";

        /// <summary>
        /// Help Id for PXI Generic Module Vendor
        /// </summary>
        internal const string GenericModuleVendorHelpId = "GenericModuleVendor";

        /// <summary>
        /// Help Id for PXI Chassis Slot Count
        /// </summary>
        internal const string SlotCountHelpId = "SlotCount";

        /// <summary>
        /// Help Id for PXI Chassis Slot Count property when a live system is present.
        /// </summary>
        internal const string SlotCountLiveHelpId = "SlotCountLive";

        /// <summary>
        /// Help Id for PXI Chassis Slot Count property
        /// </summary>
        internal const string ReadOnlySlotCountHelpId = "ReadOnlySlotCount";

        /// <summary>
        /// Help Id for PXI Chassis Pxi Clock 10 source
        /// </summary>
        internal const string PxiClock10SourceHelpId = "PxiClock10Source";

        /// <summary>
        /// Help Id for PXI Chassis Internal Oscillator
        /// </summary>
        internal const string InternalOscillatorHelpId = "InternallOscillator";

        /// <summary>
        /// Number of Maximum possible slots in pxi chassis
        /// </summary>
        internal const int MaxChassisSlots = 31;

        /// <summary>
        /// The name of the PXI PlatformServices package
        /// </summary>
        internal const string PxiPSPackageName = "ni-pxiplatformservices";

        /// <summary>
        /// The name of the PXI Platform Services Runtime package
        /// </summary>
        internal const string PxiPSRuntimePackageName = "ni-pxiplatformservices-runtime";
        /// <summary>
        /// PXI Platform Services minimum required version.
        /// </summary>
        internal const string PxiPSMinimumRequiredVersion = "17.5.1";
    }
}
