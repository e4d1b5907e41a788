using System.Linq;
using NationalInstruments.Dfir;
using NationalInstruments.Licensing;
using NationalInstruments.Core;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// Shared helper functions which extends Dfir.
    /// </summary>
    public static class LicensingHelpers
    {
        /// <summary>
        /// Getter and setter must use the same descriptor name; changing the string stops
        /// previously stored license info from being found.
        /// </summary>
        private static readonly AttributeDescriptor _licenseInfoDescriptor = new AttributeDescriptor("NationalInstruments.MocCommon.Licensing.LicenseInfo", true);

        /// <summary>
        /// Returns the licensing feature info from the given DfirRoot.
        /// </summary>
        /// <param name="dfirRoot">The DfirRoot to evaluate</param>
        /// <returns><see cref="FeatureInfo"/> object if the attribute was set on the dfirRoot</returns>
        public static FeatureInfo? GetLicensingFeatureInfo(DfirRoot dfirRoot)
        {
            // Reading goes through GetOrCreate, so even a plain lookup registers the attribute
            // token on the root. The result is null when no license info has been set.
            var attributeToken = dfirRoot.GetOrCreateNamedAttributeToken<FeatureInfo>(_licenseInfoDescriptor);
            return dfirRoot.GetAttribute<FeatureInfo>(attributeToken);
        }

        /// <summary>
        /// Sets the feature info to the given DfirRoot.
        /// </summary>
        /// <param name="dfirRoot">The DfirRoot to set</param>
        /// <param name="featureInfo">The target <see cref="FeatureInfo"/></param>
        internal static void SetLicensingFeatureInfo(this DfirRoot dfirRoot, FeatureInfo featureInfo)
        {
            var attributeToken = dfirRoot.GetOrCreateNamedAttributeToken<FeatureInfo>(_licenseInfoDescriptor);
            dfirRoot.SetAttribute<FeatureInfo>(attributeToken, featureInfo);
        }

        /// <summary>
        /// Check if DFIR has any invalid license errors
        /// </summary>
        /// <param name="dfirRoot">DfirRoot to check</param>
        /// <returns><see cref="bool"/>True if the the DFIR has invalid license errors, false otherwise.</returns>
        public static bool HasInvalidLicenseError(DfirRoot dfirRoot)
        {
            // This relies on the message list using the equality of the shared static message
            // instance.
            return dfirRoot.GetDfirMessages().Contains(LicenseDefinitionSemanticAnalysisTransform.LicenseChecksFailedDfirMessage);
        }
    }
}
