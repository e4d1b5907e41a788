/*
 * Supplies the DataSocket feature's license: the constructor builds one EvalReleaseLicense from
 * the release and eval rings and the feature name, and License hands out that same instance until
 * Dispose releases it.
 */
using System;

using NationalInstruments.Restricted;

namespace NationalInstruments.Net.Internal
{
    internal class DataSocketLicenseProvider : LicenseProviderBase, IDisposable
    {
        private static readonly string[] ReleaseLicenseRing = { LicenseType.Release.ToString() };
        private static readonly string[] EvalLicenseRing = { LicenseType.Eval.ToString() };
        private static readonly string FeatureName = LicenseManagerFeature.DataSocket.ToString();
        private const bool DebugAllowed = true;

        private LicenseBase _license;

        public DataSocketLicenseProvider()
        {
            _license = new EvalReleaseLicense(ReleaseLicenseRing, EvalLicenseRing, FeatureName, 13, 0, 0, DebugAllowed);
        }

        public override LicenseBase License
        {
            get
            {
                return _license;
            }
        }

        public void Dispose()
        {
            if (null != _license)
            {
                _license.Dispose();
                // Clearing the field makes a second Dispose call do nothing, and License returns
                // null from then on.
                _license = null;
            }
            // Has no effect unless a finalizer exists somewhere in the class hierarchy.
            GC.SuppressFinalize(this);
        }
    }
}
