using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.Licensing
{
    /// <summary>
    /// Helper methods for add-on license activation.
    /// </summary>
    public static class AddonLicenseHelper
    {
        private const string LicensesRootKey = "Licenses";
        private const string PackageLicenseRootKey = "PackageLicenses";
        private const string ComponentLicenseRootKey = "ComponentLicenses";
        private const string PackageLicenseKey = "PackageLicense";
        private const string ComponentLicenseKey = "ComponentLicense";
        private const string CoreLicenseKey = "CoreLicense";
        private const string LicenseNameKey = "Name";
        private const string LicenseVersionKey = "Version";
        private const string LicenseIdentifierKey = "Identifier";
        private const string RequestTypeKey = "RequestType";

        internal const string AddonLicenseFolderName = "Addons";
        /// <summary>
        /// The add-on license file extension.
        /// </summary>
        public const string AddonLicenseFileExtension = ".ali";

        /// <summary>
        /// Gets the add-on license folder location, taking into account the application name and version.
        /// </summary>
        public static string GetAddonLicenseFolderLocation(ILicenseInfo applicationLicenseInformation)
        {
            // Example: application name "App" at version "23.5.1" resolves to
            // CommonApplicationData\National Instruments\App\23.0.0\Addons, so every minor release
            // of a major version shares one add-on folder.
            return LongPath.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), PublicResources.NationalInstruments,
                applicationLicenseInformation.ApplicationName, GetAddonLicenseFolderVersion(applicationLicenseInformation), AddonLicenseFolderName);
        }

        private static string GetAddonLicenseFolderVersion(ILicenseInfo applicationLicenseInformation)
        {
            // Only the major number is kept, so "23.5.1" becomes "23.0.0"; a version string that
            // does not parse throws here.
            return new Version(Version.Parse(applicationLicenseInformation.ApplicationVersion).Major, 0, 0).ToString();
        }

        internal static AddonLicenseInformation GetAddonLicenseInformation(ILicenseInfo applicationLicenseInformation)
        {
            return GetAddonLicenseInformation(GetAddonLicenseFolderLocation(applicationLicenseInformation));
        }

        internal static AddonLicenseInformation GetAddonLicenseInformation(string addonLicenseRootPath)
        {
            var addonPackageLicenses = new List<PackageLicenseInformation>();
            var addonComponentLicenses = new List<ComponentLicenseInformation>();

            // A missing folder is not an error and yields empty package and component lists.
            if (LongPathDirectory.Exists(addonLicenseRootPath))
            {
                // need to do a search through the folders in the directory that doesn't match the directory structure
                // e.g. D:\ProgramData\National Instruments\Component\Version\Addons
                var licenseFilePaths = LongPathDirectory.EnumerateFiles(addonLicenseRootPath, "*" + AddonLicenseFileExtension);

                // search for add-on licenses in each file path and put in collections of package and component licenses.
                // the license activator will decide from there what to activate.
                foreach (var licenseFilePath in licenseFilePaths)
                {
                    // the add-on license files should be well formed because they are prepared during addon installation.
                    // if not well formed though, a user can just delete the addon license file or repair them to the proper syntax/format.
                    // we don't need to throw exception here.
                    try
                    {
                        // A file may hold several Licenses elements at any depth; each one is read
                        // the same way.
                        var licenseDocumentRoots = licenseFilePath.LoadXDocument().Descendants(XName.Get(LicensesRootKey));
                        foreach (var licenseRoot in licenseDocumentRoots)
                        {
                            addonPackageLicenses.AddRange(GetAddonPackageLicenses(licenseRoot));
                            addonComponentLicenses.AddRange(GetAddonComponentLicenses(licenseRoot));
                        }
                    }
                    catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
                    { }
                }
            }

            return new AddonLicenseInformation(addonPackageLicenses, addonComponentLicenses);
        }

        private static IEnumerable<ComponentLicenseInformation> GetAddonComponentLicenses(XElement licenseRoot)
        {
            // A Licenses element without ComponentLicenses yields an empty sequence rather than
            // null.
            var componentLicenseRoot = licenseRoot.Element(XName.Get(ComponentLicenseRootKey));
            return componentLicenseRoot?.Elements(XName.Get(ComponentLicenseKey)).Select(licenseTypeInformation =>
            {
                var licenseNameKey = licenseTypeInformation.Element(XName.Get(LicenseNameKey))?.Value ?? string.Empty;
                // A missing identifier gets a fresh GUID, so such a license gets a new identifier
                // on every read and cannot be matched across reads.
                var licenseIdentifier = licenseTypeInformation.Element(XName.Get(LicenseIdentifierKey))?.Value ?? Guid.NewGuid().ToString();
                var licenseVersionKey = licenseTypeInformation.Element(XName.Get(LicenseVersionKey))?.Value ?? string.Empty;
                return new ComponentLicenseInformation(licenseNameKey, licenseIdentifier, licenseVersionKey, IsCoreLicense(licenseTypeInformation));
            }) ?? Enumerable.Empty<ComponentLicenseInformation>();
        }

        /// <summary>
        /// An explicit CoreLicense value wins when it parses as a boolean; any other text falls
        /// through to the sole-child rule below.
        /// </summary>
        private static bool IsCoreLicense(XElement licenseTypeInformation)
        {
            var coreLicenseAttribute = licenseTypeInformation.Element(XName.Get(CoreLicenseKey))?.Value;
            if (coreLicenseAttribute != null && bool.TryParse(coreLicenseAttribute, out bool isCore))
            {
                return isCore;
            }

            // if the value is not provided, we assume that the license is a core component license
            // if it's the sole child license present in the parent
            var parent = licenseTypeInformation.Parent;
            if (parent is null)
            {
                return false;
            }

            var componentLicenses = parent.Elements(XName.Get(ComponentLicenseKey));
            // Example: one ComponentLicense under its parent counts as core; two or more, each
            // without a value, count as non-core.
            return componentLicenses.HasExactly(1);
        }

        private static IEnumerable<PackageLicenseInformation> GetAddonPackageLicenses(XElement licenseRoot)
        {
            var packageLicenseRoot = licenseRoot.Element(XName.Get(PackageLicenseRootKey));
            return packageLicenseRoot?.Elements(XName.Get(PackageLicenseKey)).Select(licenseTypeInformation =>
            {
                var licenseNameKey = licenseTypeInformation.Element(XName.Get(LicenseNameKey))?.Value ?? string.Empty;
                var licenseVersionKey = licenseTypeInformation.Element(XName.Get(LicenseVersionKey))?.Value ?? string.Empty;
                var requestTypeKey = GetRequestType(licenseTypeInformation);
                return new PackageLicenseInformation(licenseNameKey, licenseVersionKey, requestTypeKey);
            }) ?? Enumerable.Empty<PackageLicenseInformation>();
        }

        /// <summary>
        /// A missing or unparseable RequestType falls back to Package, matching the two-argument
        /// package constructor.
        /// </summary>
        private static LicenseRequestType GetRequestType(XElement license)
        {
            var requestTypeKey = license.Element(XName.Get(RequestTypeKey))?.Value;

            // Enum.TryParse also accepts numeric text such as "2", which maps to Family.
            if (requestTypeKey is not null && Enum.TryParse(requestTypeKey, out LicenseRequestType requestType))
            {
                return requestType;
            }

            return LicenseRequestType.Package;
        }
    }
}
