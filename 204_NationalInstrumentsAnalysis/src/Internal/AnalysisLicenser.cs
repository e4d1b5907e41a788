using System.ComponentModel;

using NationalInstruments.Analysis.Internal;

namespace NationalInstruments.Restricted
{
    /// <summary>
    /// Written new (no part held it): the license check that every analysis class makes before it runs. Creating an
    /// instance validates the analysis license through <see cref="AnalysisLicenseProvider"/>; without a license
    /// the constructor throws a <see cref="LicenseException"/>.
    /// </summary>
    [LicenseProvider(typeof(AnalysisLicenseProvider))]
    internal sealed class AnalysisLicenser
    {
        public AnalysisLicenser()
        {
            LicenseManager.Validate(typeof(AnalysisLicenser), this).Dispose();
        }
    }
}
