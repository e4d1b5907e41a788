namespace NationalInstruments.Licensing;

/// <summary>
/// Useful extensions for LicenseActivationStorage.
/// </summary>
public static class LicenseActivationStorageExtensions
{
    /// <summary>
    /// Gets a LicenseStatus reflecting whether the application license is valid.
    /// </summary>
    /// <param name="licenseActivationStorage">The LicenseActivationStorage from which the status will be calculated.</param>
    /// <returns>A LicenseStatus reflecting current license status.</returns>
    public static LicenseStatus CheckApplicationLicenseStatus(this LicenseActivationStorage licenseActivationStorage)
    {
        // This reads the guarded getters, so it throws until FinishProductActivation has been
        // called.
        if (licenseActivationStorage.ProductLicenseCheckPassed)
        {
            // A demo license that passes the check is reported as Evaluation, not as Licensed.
            return licenseActivationStorage.IsDemo ? LicenseStatus.Evaluation : LicenseStatus.Licensed;
        }

        return LicenseStatus.NotLicensed;
    }
}
