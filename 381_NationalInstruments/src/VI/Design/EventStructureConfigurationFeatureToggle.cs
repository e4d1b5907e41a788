using NationalInstruments.Core;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Event Structure Configuration Feature Toggle.
    /// </summary>
    public static class EventStructureConfigurationFeatureToggle
    {
        /// <summary>
        /// Event management code readiness.
        /// </summary>
        public const CodeReadiness EventStructureConfigurationFlyOutCodeReadiness = CodeReadiness.InternalPreAlpha;

        /// <summary>
        /// True if the event management is currently enabled. 
        /// </summary>
        public static bool IsEventStructureConfigurationFlyOutEnabled => CodeReadinessSupport.AllowReadiness(EventStructureConfigurationFlyOutCodeReadiness);

        /// <summary>
        /// Show/Hide the Progressive disclosure
        /// </summary>
        public static bool IsEventConfigurationSupportedForContainerControlsChild { get; set; }
    }
}
