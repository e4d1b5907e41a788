/*
 * A license for the analysis feature that passes its release and eval license lists, feature name,
 * version and debug flag unchanged to EvalReleaseLicense, and changes only how the calling
 * assembly is checked.
 */
using System;

using NationalInstruments.Restricted;

namespace NationalInstruments.Analysis.Internal
{
    internal class AnalysisLicense : EvalReleaseLicense
    {
        public AnalysisLicense(string[] releaseLicenses, string[] evalLicenses, string featureName,
                               int licenseMajorVersion, int licenseMinorVersion, int licenseBuildNumber, bool debugAllowed)
            : base(releaseLicenses, evalLicenses, featureName, licenseMajorVersion, licenseMinorVersion,
                   licenseBuildNumber, debugAllowed)
        {
        }

        /// <summary>
        /// Routes the calling-assembly check to the base's assembly-comparison variant instead of
        /// the default check.
        /// </summary>
        protected override bool IsCallingAssembly(Type currentType, Type nextType, Type licensedType)
        {
            return IsCallingAssemblyUsingAssemblyCompare(currentType, nextType, licensedType);
        }
    }
}
