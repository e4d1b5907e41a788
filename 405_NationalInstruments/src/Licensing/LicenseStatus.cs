/*
 * Licensing states, with NotLicensed as zero and thus the enum default.
 */
namespace NationalInstruments.Licensing
{
    public enum LicenseStatus
    {
        NotLicensed = 0,
        Evaluation,
        Licensed
    }
}
