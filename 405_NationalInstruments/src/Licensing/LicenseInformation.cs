/*
 * Immutable pair of feature identifier and license status, stored per feature name by
 * LicenseActivationStorage.
 */
namespace NationalInstruments.Licensing
{
    internal sealed class LicenseInformation
    {
        public LicenseInformation(string identifier, LicenseStatus status)
        {
            Identifier = identifier;
            Status = status;
        }

        public string Identifier { get; }
        public LicenseStatus Status { get; }
    }
}
