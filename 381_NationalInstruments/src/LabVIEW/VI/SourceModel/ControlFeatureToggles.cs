using NationalInstruments.Core;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Toggles for control features
    /// </summary>
    public static class ControlFeatureToggles
    {
        /// <summary>
        /// Code readiness constant for ActiveX Refnum support
        /// </summary>
        public const CodeReadiness ActiveXRefnumCodeReadiness = CodeReadiness.Alpha;

        /// <summary>
        /// Gets a value indicating whether ActiveX Refnum support is enabled.
        /// </summary>
        public static bool ActiveXRefnumFeatureIsEnabled
        {
            get { return CodeReadinessSupport.AllowReadiness(ActiveXRefnumCodeReadiness); }
        }
    }
}
