/*
 * Supplies one AnalysisLicense, built in the constructor from single-entry release and eval
 * license lists, the analysis feature name, version 19.0.0 and debugging allowed, and returns it
 * from License. Dispose releases that license once and clears the field, so License returns null
 * afterwards.
 */
using System;
using System.ComponentModel;

using NationalInstruments.Restricted;

namespace NationalInstruments.Analysis.Internal
{
    /// <summary>
    /// Provides a mechanism for verifying the user has a license
    /// for the associated LicensedType.
    /// </summary>
    internal class AnalysisLicenseProvider : LicenseProviderBase, IDisposable
    {
        private const bool DebugAllowed = true;
        private LicenseBase _license = null;

        public AnalysisLicenseProvider()
        {
            // The static license arrays and FeatureName are already set here, because static field
            // initializers finish before any instance constructor runs.
            _license = new AnalysisLicense(ReleaseLicenseRing, EvalLicenseRing, FeatureName, 
                                           19, 0,
                                           0, DebugAllowed);
        }

        public override LicenseBase License
        {
            get
            {
                return _license;
            }
        }

        private static readonly string[] BetaLicenseRing = { LicenseType.Beta.ToString() };
        private static readonly string[] ReleaseLicenseRing = { LicenseType.Release.ToString() };
        private static readonly string[] EvalLicenseRing = { LicenseType.Eval.ToString() };
        private static readonly string FeatureName = LicenseManagerFeature.Analysis.ToString();

        #region IDisposable Members

        public void Dispose()
        {
            if (_license != null)
            {
                _license.Dispose();
                // Clearing the field makes a second Dispose call skip the license instead of
                // disposing it twice.
                _license = null;
            }

            //tell garbage collector not to call finalizers when it's GC my object
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
