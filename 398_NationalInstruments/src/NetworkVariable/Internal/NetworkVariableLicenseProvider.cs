using System;

using NationalInstruments.Restricted;

namespace NationalInstruments.NetworkVariable.Internal
{
    /// <summary>
    /// The license provider of the network variable classes: a release or an evaluation license of the network
    /// variable feature grants them. The check is made by the licence manager of the common library.
    /// </summary>
    internal class NetworkVariableLicenseProvider : LicenseProviderBase, IDisposable
    {
        private static readonly string[] ReleaseLicenseRing = { LicenseType.Release.ToString() };
        private static readonly string[] EvalLicenseRing = { LicenseType.Eval.ToString() };
        private const string FeatureName = "NetworkVariable";
        private const bool DebugAllowed = true;

        private LicenseBase _license;

        public NetworkVariableLicenseProvider()
        {
            _license = new EvalReleaseLicense(ReleaseLicenseRing, EvalLicenseRing, FeatureName,
                NationalInstruments.Internal.MStudioAssemblyInfo.MajorVersion, NationalInstruments.Internal.MStudioAssemblyInfo.MinorVersion, 0, DebugAllowed);
        }

        public override LicenseBase License
        {
            get { return _license; }
        }

        public void Dispose()
        {
            if (null != _license)
            {
                _license.Dispose();
                _license = null;
            }
            GC.SuppressFinalize(this);
        }
    }
}
