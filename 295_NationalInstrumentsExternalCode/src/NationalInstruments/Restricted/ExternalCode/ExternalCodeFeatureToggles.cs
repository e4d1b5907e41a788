/*
 * Holds the readiness levels of two external code features; only the DLL file reference feature,
 * set to Release, has an enabled check, which asks CodeReadinessSupport whether that level is
 * allowed.
 */
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.ExternalCode
{
    internal class ExternalCodeFeatureToggles
    {
        public const CodeReadiness DllFileReferenceFeatureCodeReadiness = CodeReadiness.Release;
        public const CodeReadiness DotNetInterfaceFeatureCodeReadiness = CodeReadiness.Alpha;
        public static bool DllFileReferenceFeatureIsEnabled => CodeReadinessSupport.AllowReadiness(DllFileReferenceFeatureCodeReadiness);
    }
}
