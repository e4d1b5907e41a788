using NationalInstruments.Core;

namespace NationalInstruments.FeatureToggles
{
    /// <summary><para>Feature toggles for the external code features.</para></summary>
    internal class ExternalCodeFeatureToggles
    {
        /// <summary>
        /// Represents the code readiness flag for function node to dll reference feature.
        /// </summary>
        public const CodeReadiness DllFileReferenceFeatureCodeReadiness = CodeReadiness.Community;

        /// <summary>
        /// Represents the code readiness flag for .NET external code node feature.
        /// </summary>
        public const CodeReadiness DotNetInterfaceFeatureCodeReadiness = CodeReadiness.Development;

        /// <summary>
        /// Gets a value indicating whether or not the function node to dll reference feature is enabled. This depends on the code readiness level.
        /// </summary>
        /// <value>True if the function node to dll reference feature is shown, False if otherwise.</value>
        public static bool DllFileReferenceFeatureIsEnabled
        {
            get
            {
                // The readiness is checked on every read rather than cached, so the answer follows
                // whatever CodeReadinessSupport allows at that time. Changing the constant above
                // is what moves the feature between levels.
                return CodeReadinessSupport.AllowReadiness(DllFileReferenceFeatureCodeReadiness);
            }
        }
    }
}
