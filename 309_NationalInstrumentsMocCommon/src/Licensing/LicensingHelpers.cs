/*
 * Stores and reads a license FeatureInfo as a named attribute on a DfirRoot; both extension
 * methods resolve the token from one shared descriptor, so a value set by one is the value the
 * other reads back.
 */
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Licensing;

namespace NationalInstruments.MocCommon.Licensing
{
    /// <summary>
    /// Helpers for licensing module
    /// </summary>
    internal static class LicensingHelpers
    {
        /// <summary>
        /// Shared by the getter and the setter so that both resolve the same named attribute token.
        /// </summary>
        private static AttributeDescriptor LicenseInfoDescriptor = new AttributeDescriptor("NationalInstruments.MocCommon.Licensing.LicenseInfo", true);

        internal static FeatureInfo GetLicensingFeatureInfo(this DfirRoot dfirRoot)
        {
            AttributeToken<FeatureInfo> licenseInfoToken = dfirRoot.GetOrCreateNamedAttributeToken<FeatureInfo>(Licensing.LicensingHelpers.LicenseInfoDescriptor);
            return dfirRoot.GetAttribute(licenseInfoToken);
        }

        internal static void SetLicensingFeatureInfo(this DfirRoot dfirRoot, FeatureInfo featureInfo)
        {
            AttributeToken<FeatureInfo> licenseInfoToken = dfirRoot.GetOrCreateNamedAttributeToken<FeatureInfo>(Licensing.LicensingHelpers.LicenseInfoDescriptor);
            dfirRoot.SetAttribute(licenseInfoToken, featureInfo);
        }
    }
}
