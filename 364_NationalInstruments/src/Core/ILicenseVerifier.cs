/*
 * Contract for checking out product licenses and single feature licenses, each returning a bool.
 */
namespace NationalInstruments.Core
{
    public interface ILicenseVerifier
    {
        bool CheckoutProductLicenses();

        bool CheckoutFeatureLicense(FeatureInfo featureInfo);
    }
}
