/*
 * Immutable pair of a feature's license identifier and status, stored per feature name by
 * LicenseActivationStorage.
 */
namespace NationalInstruments.Licensing;

internal sealed class LicenseInformation
{
    public string Identifier { get; }

    public LicenseStatus Status { get; }

    public LicenseInformation(string identifier, LicenseStatus status)
    {
        Identifier = identifier;
        Status = status;
    }
}
