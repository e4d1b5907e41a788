using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.Licensing
{
    internal abstract class LicenseClientProxy
    {
        public const string AddonLicensesFolderName = "Addons";

        protected ICollection<PackageLicenseInformation> AddonPackageLicenses { get; } = new List<PackageLicenseInformation>();
        protected ICollection<ComponentLicenseInformation> AddonComponentLicenses { get; } = new List<ComponentLicenseInformation>();
        private const string AdditionalLicenseFileExtension = ".ali";
        private const string LicensesRootKey = "Licenses";
        private const string PackageLicenseRootKey = "PackageLicenses";
        private const string ComponentLicenseRootKey = "ComponentLicenses";
        private const string PackageLicenseKey = "PackageLicense";
        private const string ComponentLicenseKey = "ComponentLicense";
        private const string LicenseNameKey = "Name";
        private const string LicenseVersionKey = "Version";
        private const string LicenseIdentifierKey = "Identifier";

        ///<summary>
        /// True if a supported version of NI License Manager is installed; otherwise, False.
        ///</summary>
        public abstract bool IsSupportedIxriDexInstalled { get; }

        /// <summary>
        /// True if all licenses are available on the machine; otherwise, False.
        /// </summary>
        /// <returns>True if all licenses are available on the machine; otherwise, False.</returns>
        public abstract bool IsProductLicensed();

        /// <summary>
        /// True if licensing information for the relevant product is available in this process.
        /// </summary>
        public abstract bool IsLicenseInformationAvailable();

        /// <summary>
        /// Activates the product license by opening the activation wizard.
        /// </summary>
        /// <param name="licenseActivationStorage">The storage that will be updated with the activation result.</param>
        /// <returns>True if the product is licensed; otherwise, False.</returns>
        public abstract bool ActivateProduct(LicenseActivationStorage licenseActivationStorage);

        /// <summary>
        /// Activates the feature license.
        /// </summary>
        /// <param name="licenseActivationStorage">The storage that will be updated with the activation result.</param>
        /// <param name="featureInfo">The feature information.</param>
        /// <returns>True if the feature license can be activated; otherwise, False.</returns>
        public abstract bool ActivateFeature(LicenseActivationStorage licenseActivationStorage, FeatureInfo featureInfo);

        /// <summary>
        /// Gets the display name that the NI License Manager uses for a license with its specified name and version.
        /// </summary>
        /// <param name="licenseName">The license name.</param>
        /// <param name="licenseVersion">The license version.</param>
        /// <returns>The license Display Name if one exists; the input license name otherwise.</returns>
        public abstract string GetDisplayNameForLicense(string licenseName, string licenseVersion);

        protected ILicenseInfo LicenseInformation { get; }
        public virtual string AddonLicenseRootPath { get; }

        protected LicenseClientProxy(ILicenseInfo licenseInformation)
        {
            LicenseInformation = licenseInformation;
            // The path is fixed at construction and reads ApplicationVersion through
            // Version.Parse, so a malformed version string throws here.
            AddonLicenseRootPath = LongPath.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                PublicResources.NationalInstruments, LicenseInformation.ApplicationName, GetAddonFolderVersion(), AddonLicensesFolderName);
        }

        private string GetAddonFolderVersion()
        {
            // Only the major version names the add-on folder, so "3.2.1" maps to "3.0.0" and every
            // minor release shares one Addons folder.
            return new Version(Version.Parse(LicenseInformation.ApplicationVersion).Major, 0, 0).ToString();
        }

        /// <summary>
        /// Entries are appended and never cleared, so each call adds the folder's licenses again
        /// and can produce duplicates across repeated activations.
        /// </summary>
        protected void UpdateAddonLicensesToActivate()
        {
            if (LongPathDirectory.Exists(AddonLicenseRootPath))
            {
                foreach (var aliFilename in LongPathDirectory.EnumerateFiles(AddonLicenseRootPath, "*" + AdditionalLicenseFileExtension))
                {
                    // A file that cannot be loaded or parsed is skipped as a whole. Licenses read
                    // from earlier Licenses roots in the same file stay added.
                    try
                    {
                        // Descendants matches a Licenses element at any depth, so one file may
                        // hold several roots.
                        foreach (var licenseRoot in XmlExtensions.LoadXDocument(aliFilename).Descendants(LicensesRootKey))
                        {
                            UpdateAddonPackageLicenses(licenseRoot);
                            UpdateAddonComponentLicenses(licenseRoot);
                        }
                    }
                    catch
                    {
                        // skip invalid license addons
                    }
                }
            }
        }

        private void UpdateAddonComponentLicenses(XElement licenseRoot)
        {
            var componentLicenses = licenseRoot.Element(ComponentLicenseRootKey);
            if (componentLicenses != null)
            {
                // A missing Identifier gets a fresh GUID, so every such license gets its own key
                // in the checkout mapping. The selection is deferred, and AddRange runs it.
                var componentLicenseInfos = componentLicenses.Elements(ComponentLicenseKey).Select(license => new ComponentLicenseInformation(
                    license.Element(LicenseNameKey)?.Value ?? string.Empty, license.Element(LicenseIdentifierKey)?.Value ?? Guid.NewGuid().ToString(),
                    license.Element(LicenseVersionKey)?.Value ?? string.Empty));
                AddonComponentLicenses.AddRange(componentLicenseInfos);
            }
        }

        private void UpdateAddonPackageLicenses(XElement licenseRoot)
        {
            var packageLicenses = licenseRoot.Element(PackageLicenseRootKey);
            if (packageLicenses != null)
            {
                var packageLicenseInfos = packageLicenses.Elements(PackageLicenseKey).Select(license => new PackageLicenseInformation(
                    license.Element(LicenseNameKey)?.Value ?? string.Empty, license.Element(LicenseVersionKey)?.Value ?? string.Empty));
                AddonPackageLicenses.AddRange(packageLicenseInfos);
            }
        }
    }
}
