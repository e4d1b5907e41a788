/*
 * Answers driver-package queries for system model content, but acts only when
 * VisaSystemManagementUtilities.IsVisaContent accepts the content. For such content it returns a
 * fixed list of two required packages, each with a minimum version; for any other content it
 * returns an empty sequence. When a support package is missing, it replaces the default message
 * for Visa content. The new message says either that the instrument driver was not found or that
 * the instrument was not identified, depending on the identity data the content carries.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.Visa.SystemDesigner;

namespace NationalInstruments.Restricted.Visa.SystemDesigner.SystemManagement
{
    /// <summary>
    /// Supplies driver packages for Visa resource files and provides messages for missing drivers.
    /// </summary>
    internal class VisaHardwareDriverService : IHardwareDriverService
    {
        /// <summary>
        /// Built once and shared by every call; both entries are required and have the same minimum
        /// version.
        /// </summary>
        private static readonly HardwareDriverPackageInfo[] AssociatedPackages = new[]
        {
            HardwareDriverPackageInfo.CreateBuilder("ni-visa-labview-nxg-5.0.0-support", LocalizedStrings.VisaSupportPackageText)
                .AsRequired(true)
                .WithMinimumRequiredVersion("20.0.0")
                .Build(),
            HardwareDriverPackageInfo.CreateBuilder("ni-visa", LocalizedStrings.VisaStoreItemPackageText)
                .AsRequired(true)
                .WithMinimumRequiredVersion("20.0.0")
                .Build()
        };

        /// <inheritdoc />
        public IEnumerable<HardwareDriverPackageInfo> GetAssociatedDriverPackages(ISystemModelContent content)
        {
            return VisaSystemManagementUtilities.IsVisaContent(content)
                ? AssociatedPackages
                : Enumerable.Empty<HardwareDriverPackageInfo>();
        }

        /// <inheritdoc />
        public bool OverrideMessageForMissingSupportPackage(ISystemModelContent content, out string message)
        {
            // Returning false with an empty message leaves non-Visa content to the default
            // message.
            if (!VisaSystemManagementUtilities.IsVisaContent(content))
            {
                message = string.Empty;
                return false;
            }

            bool isIdentified;
            // When a hardware identifier is present, it alone decides identification: valid name
            // or numeric identifiers count, and vendor and model names are not checked.
            if (content.TryGetValue(Symbols.HardwareIdentifier, out HardwareIdentifier hardwareIdentifier))
            {
                isIdentified = hardwareIdentifier.HasValidNameIdentifiers() || hardwareIdentifier.HasValidNumericIdentifiers();
            }
            else
            {
                // Without an identifier, both vendor and model names must be present and
                // non-empty; an absent or empty value counts as unidentified.
                content.TryGetValue(DiscoverySymbols.VendorName, out string vendorName);
                content.TryGetValue(Symbols.ModelName, out string modelName);
                isIdentified = !string.IsNullOrEmpty(vendorName) && !string.IsNullOrEmpty(modelName);
            }

            message = isIdentified ? LocalizedStrings.InstrumentDriverNotFound : LocalizedStrings.InstrumentNotIdentified;

            // Every path for Visa content returns true, so its default message is always replaced.
            return true;
        }
    }
}
