/*
 * Builds catalog data for the licensing engine: component metadata, product-key records and
 * mappings from identifiers or product keys to components. The License overload reads each
 * license's activation store and derives everything from it. The LicenseEntry overload looks
 * entries up in static tables that the static constructor fills from fixed lists of legacy
 * products and product keys. PersistLicenseData copies activation codes from those stores into the
 * main datastore and saves it once, and ClassifyLicenseKey maps known key strings to a group
 * number. ClearCaches empties the static tables and the store cache, and nothing in this class
 * fills them again.
 */
#define CODE_ANALYSIS

namespace App.Activation
{
    using Licensing;
    using NationalInstruments.LicenseManagement.Engine;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using po;

    internal static class LicenseCatalog
    {
        /// <summary>
        /// Component keys per license identifier, read by the LicenseEntry overload for entries
        /// without a product key; the static constructor adds nothing to it.
        /// </summary>
        private static readonly LicenseQueries.MultiValueDictionary<LicenseIdentifier, ComponentKey> ProductTracking;
        /// <summary>
        /// Component keys per product key, read by the LicenseEntry overload for entries that carry
        /// a product key.
        /// </summary>
        private static readonly LicenseQueries.MultiValueDictionary<LicenseKey, ComponentKey> ProductKeyTracking;

        /// <summary>
        /// Fixed legacy metadata keyed by component key, used as a fallback when an entry maps to
        /// no tracked component.
        /// </summary>
        private static readonly Dictionary<ComponentKey, LicenseMatch> MetadataTracking;
        /// <summary>
        /// Known legacy product-key records keyed by their LicenseKey, consulted for entries that
        /// carry a product key.
        /// </summary>
        private static readonly Dictionary<LicenseKey, ComponentRecord> SupportedProductKeys;

        /// <summary>
        /// Runs once before first use. ToDictionary throws on a repeated key, so each name and
        /// version pair and each product key in the lists below must be unique.
        /// </summary>
        static LicenseCatalog()
        {
            ProductTracking = new LicenseQueries.MultiValueDictionary<LicenseIdentifier, ComponentKey>(null);
            ProductKeyTracking = new LicenseQueries.MultiValueDictionary<LicenseKey, ComponentKey>(null);

            MetadataTracking = SupportedProductMetadata().ToDictionary(x => x.GetKey());
            SupportedProductKeys = SupportedProductsKeys().ToDictionary(x => x.GetComponent());

            // The legacy product key, with a default LicensingVersion, is given both the 8.6.0 and
            // the 9.0.0 main-product component, so it maps to two components.
            ProductKeyTracking.Add(new LicenseKey(ResourceStrings.LegacyProductKeyName(), new LicensingVersion()), new ComponentKey(ResourceStrings.MainProductName(), new LicensingVersion(8, 6, 0)));
            ProductKeyTracking.Add(new LicenseKey(ResourceStrings.LegacyProductKeyName(), new LicensingVersion()), new ComponentKey(ResourceStrings.MainProductName(), new LicensingVersion(9, 0, 0)));
        }

        /// <summary>
        /// Seventeen entries: fourteen main-product versions and three secondary-product versions.
        /// Each x.0.1 entry passes x.0.0 as its preceding version in the last three arguments. The
        /// x.0.0 entries leave those arguments at zero, so no predecessor is recorded for them.
        /// </summary>
        private static IEnumerable<LicenseMatch> SupportedProductMetadata()
        {
            yield return CreateMetadataEntry(ResourceStrings.MainProductName(), 8, 6, 0, ResourceStrings.MainProductName(), Icons.GetInfoIcon());
            yield return CreateMetadataEntry(ResourceStrings.MainProductName(), 8, 6, 1, ResourceStrings.MainProductName(), Icons.GetInfoIcon(), null, 8, 6, 0);
            yield return CreateMetadataEntry(ResourceStrings.MainProductName(), 9, 0, 0, ResourceStrings.MainProductName(), Icons.GetInfoIcon(), ResourceStrings.VersionLabel9_0_0());
            yield return CreateMetadataEntry(ResourceStrings.MainProductName(), 9, 0, 1, ResourceStrings.MainProductName(), Icons.GetInfoIcon(), ResourceStrings.VersionLabel9_0_1(), 9, 0, 0);
            yield return CreateMetadataEntry(ResourceStrings.MainProductName(), 10, 0, 0, ResourceStrings.MainProductName(), Icons.GetInfoIcon(), ResourceStrings.VersionLabel10_0_0());
            yield return CreateMetadataEntry(ResourceStrings.MainProductName(), 10, 0, 1, ResourceStrings.MainProductName(), Icons.GetInfoIcon(), ResourceStrings.VersionLabel10_0_1(), 10, 0, 0);
            yield return CreateMetadataEntry(ResourceStrings.MainProductName(), 11, 0, 0, ResourceStrings.MainProductName(), Icons.GetInfoIcon(), ResourceStrings.VersionLabel11_0_0());
            yield return CreateMetadataEntry(ResourceStrings.MainProductName(), 11, 0, 1, ResourceStrings.MainProductName(), Icons.GetInfoIcon(), ResourceStrings.VersionLabel11_0_1(), 11, 0, 0);
            yield return CreateMetadataEntry(ResourceStrings.MainProductName(), 12, 0, 0, ResourceStrings.MainProductName(), Icons.GetInfoIcon(), ResourceStrings.VersionLabel12_0_0());
            yield return CreateMetadataEntry(ResourceStrings.MainProductName(), 12, 0, 1, ResourceStrings.MainProductName(), Icons.GetInfoIcon(), ResourceStrings.VersionLabel12_0_1(), 12, 0, 0);
            yield return CreateMetadataEntry(ResourceStrings.MainProductName(), 13, 0, 0, ResourceStrings.MainProductName(), Icons.GetInfoIcon(), ResourceStrings.VersionLabel13_0_0());
            yield return CreateMetadataEntry(ResourceStrings.MainProductName(), 13, 0, 1, ResourceStrings.MainProductName(), Icons.GetInfoIcon(), ResourceStrings.VersionLabel13_0_1(), 13, 0, 0);
            yield return CreateMetadataEntry(ResourceStrings.MainProductName(), 14, 0, 0, ResourceStrings.MainProductName(), Icons.GetInfoIcon(), ResourceStrings.VersionLabel14_0_0());
            yield return CreateMetadataEntry(ResourceStrings.MainProductName(), 14, 0, 1, ResourceStrings.MainProductName(), Icons.GetInfoIcon(), ResourceStrings.VersionLabel14_0_1(), 14, 0, 0);
            // Secondary-product entries use the secondary company name and the warning icon, where
            // main-product entries use the main product name and the info icon.
            yield return CreateMetadataEntry(ResourceStrings.SecondaryProductName(), 13, 0, 0, ResourceStrings.SecondaryCompanyName(), Icons.GetWarningIcon(), ResourceStrings.VersionLabel13_0_0());
            yield return CreateMetadataEntry(ResourceStrings.SecondaryProductName(), 13, 0, 1, ResourceStrings.SecondaryCompanyName(), Icons.GetWarningIcon(), ResourceStrings.VersionLabel13_0_1(), 13, 0, 0);
            yield return CreateMetadataEntry(ResourceStrings.SecondaryProductName(), 14, 0, 0, ResourceStrings.SecondaryCompanyName(), Icons.GetWarningIcon(), ResourceStrings.VersionLabel14_0_0());
        }

        /// <summary>
        /// Six product-key records, each with a default LicensingVersion; the legacy product key
        /// here is the same name seeded in ProductKeyTracking.
        /// </summary>
        private static IEnumerable<ComponentRecord> SupportedProductsKeys()
        {
            yield return CreateProductKey(ResourceStrings.LegacyKeyA(), ResourceStrings.LegacyCompanyA());
            yield return CreateProductKey(ResourceStrings.LegacyKeyB(), ResourceStrings.LegacyCompanyA());
            yield return CreateProductKey(ResourceStrings.LegacyKeyC(), ResourceStrings.LegacyCompanyA());
            yield return CreateProductKey(ResourceStrings.LegacyKeyD(), ResourceStrings.LegacyCompanyB());
            yield return CreateProductKey(ResourceStrings.LegacyProductKeyName(), ResourceStrings.LegacyCompanyC());
            yield return CreateProductKey(ResourceStrings.LegacyKeyE(), ResourceStrings.LegacyCompanyA());
        }

        /// <summary>
        /// Each supported license adds metadata, product-key records and mappings. Duplicates are
        /// filtered by a linear Any scan on the key, so the first license to describe a component
        /// or product key wins and later descriptions are dropped.
        /// </summary>
        public static LicenseQueries.CatalogData BuildCatalogFromLicenses(IEnumerable<License> licenses)
        {
            HashSet<LicenseMatch> metadata = new HashSet<LicenseMatch>();
            HashSet<ComponentRecord> components = new HashSet<ComponentRecord>();
            LicenseQueries.MappingTable.Builder mappings = new LicenseQueries.MappingTable.Builder();
            CultureInfo culture = LicensingEngine.GetCulture();
            // A license whose version equals 0.0.0 is mapped below by its bare name instead of by
            // a name and version key.
            LicensingVersion emptyVersion = new LicensingVersion(0, 0, 0);
            foreach (License license in licenses)
            {
                ActivationStore store = ActivationStore.Get(license);
                // Licenses whose store is unsupported are skipped and add nothing to the catalog.
                if (store.IsSupported())
                {
                    try
                    {
                        string description;
                        LocalizedText company;
                        string versionText;
                        // These out values are shared by every component of this license. Each
                        // component gets the same company and description, while its version text
                        // comes from its own component entry.
                        store.ReadProductInfo(license, culture, out description, out company, out versionText);
                        HashSet<KeyValuePair<ComponentKey, string>> componentInfo = store.ReadComponentInfo(license);
                        foreach (KeyValuePair<ComponentKey, string> entry in componentInfo)
                        {
                            ComponentKey key = entry.Key;
                            mappings.Add(license.GetIdentifier(), key);
                            // A component already described by this or an earlier license keeps
                            // its first metadata, but its mapping above is still added.
                            if (!metadata.Any(x => x.GetKey() == key))
                            {
                                metadata.Add(new LicenseMatch(key, company, new LocalizedText(description), null, null, null, entry.Value, null, MetaDataOrigin.Legacy));
                            }
                        }
                        // Built for every license. It becomes a metadata key only when the store
                        // lists no components, but the product-key mapping below uses it either
                        // way.
                        ComponentKey identifier = new ComponentKey(license.GetName(), license.GetVersion());
                        // A license with no listed components stands for itself. For example, name
                        // X with version 9.0.0 gets metadata under (X, 9.0.0) and its identifier
                        // maps to that key, while the same name at 0.0.0 maps to X alone.
                        if (componentInfo.Count == 0)
                        {
                            if (!metadata.Any(x => x.GetKey() == identifier))
                            {
                                metadata.Add(new LicenseMatch(identifier, company, new LocalizedText(description), null, null, null, versionText, null, MetaDataOrigin.Legacy));
                            }
                            if (license.GetVersion() != emptyVersion)
                            {
                                mappings.Add(license.GetIdentifier(), identifier);
                            }
                            else
                            {
                                mappings.Add(license.GetIdentifier(), license.GetName());
                            }
                        }
                        if (license.GetProductKey() != null)
                        {
                            LocalizedText keyCompany;
                            // This overload of ReadProductInfo reads only the company, for the
                            // product-key record.
                            store.ReadProductInfo(license, culture, out keyCompany);
                            // Only the first license with a given product key adds its record,
                            // though every such license still adds its mapping.
                            if (!components.Any(x => x.GetComponent() == license.GetProductKey()))
                            {
                                components.Add(new ComponentRecord(license.GetProductKey(), keyCompany, MetaDataOrigin.Legacy));
                            }
                            if (license.GetVersion() != emptyVersion)
                            {
                                mappings.Add(license.GetProductKey(), identifier);
                            }
                            else
                            {
                                mappings.Add(license.GetProductKey(), license.GetName());
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure on one license is logged and the loop moves on. Mappings and
                        // metadata added for that license before the exception stay in the result.
                        Logger.AssertMessage(ResourceStrings.CatalogBuildFailedMessage(), new object[] { ex });
                    }
                }
            }
            return new LicenseQueries.CatalogData(metadata, components, mappings.Build());
        }

        /// <summary>
        /// Uses the static tables instead of reading stores, so only products and keys listed in
        /// this class produce metadata or records.
        /// </summary>
        public static LicenseQueries.CatalogData BuildCatalogFromLicenses(IEnumerable<LicenseEntry> licenses)
        {
            HashSet<LicenseMatch> metadata = new HashSet<LicenseMatch>();
            HashSet<ComponentRecord> components = new HashSet<ComponentRecord>();
            LicenseQueries.MappingTable.Builder mappings = new LicenseQueries.MappingTable.Builder();
            foreach (LicenseEntry license in licenses)
            {
                if (license.GetProductKey() == null)
                {
                    // Stays true when no component is tracked for the identifier, and only then is
                    // the name and version fallback tried.
                    bool untracked = true;
                    foreach (ComponentKey key in ProductTracking.GetValues(license.GetIdentifier()))
                    {
                        mappings.Add(license.GetIdentifier(), key);
                        untracked = false;
                    }
                    LicenseMatch match;
                    // The fallback looks up the entry's own name and version, e.g. the main
                    // product at 9.0.1 finds the entry built with preceding version 9.0.0.
                    if (untracked && MetadataTracking.TryGetValue(new ComponentKey(license.GetName(), license.GetVersion()), out match))
                    {
                        metadata.Add(match);
                    }
                }
                else
                {
                    ComponentRecord record;
                    // record stays null when the product key is not in the supported list, and the
                    // assertion below reports a key that has metadata but no record.
                    if (SupportedProductKeys.TryGetValue(license.GetProductKey(), out record))
                    {
                        components.Add(record);
                    }
                    bool untracked = true;
                    // When the key matches the seeded legacy entry, this yields its two
                    // main-product components and suppresses the fallback.
                    foreach (ComponentKey key in ProductKeyTracking.GetValues(license.GetProductKey()))
                    {
                        mappings.Add(license.GetProductKey(), key);
                        untracked = false;
                    }
                    LicenseMatch match;
                    // This fallback uses the product key's own name and version, not the entry's.
                    if (untracked && MetadataTracking.TryGetValue(new ComponentKey(license.GetProductKey().GetName(), license.GetProductKey().GetVersion()), out match))
                    {
                        metadata.Add(match);
                        Logger.AssertNotNull(record, ResourceStrings.MissingComponentMessage(), new object[] { license.GetProductKey(), match });
                    }
                }
            }
            return new LicenseQueries.CatalogData(metadata, components, mappings.Build());
        }

        /// <summary>
        /// Reads activation codes from each installed license's supported store and writes the
        /// non-empty ones to the main datastore. Save runs once after the loop, even when every
        /// license failed.
        /// </summary>
        public static void PersistLicenseData()
        {
            foreach (LicenseEntry entry in LicenseQueries.GetInstalledLicenses())
            {
                ActivationStore store = ActivationStore.Get(entry);
                if (store.IsSupported())
                {
                    try
                    {
                        // Passes the part of the full name after the name and one following
                        // character. For example, name Base and full name Base.Pro give Pro. A
                        // full name shorter than the name plus one character throws, and the catch
                        // below logs it.
                        string activationCode = store.ReadActivationCode(entry.GetFullName().Substring(entry.GetName().Length + 1), entry.GetVersion());
                        if (!string.IsNullOrEmpty(activationCode))
                        {
                            LicensingEngine.GetMainDatastore().SetActivationCode(entry.GetFullName(), entry.GetVersion(), activationCode, false);
                        }
                        if (entry.GetProductKey() != null)
                        {
                            // The product-key code is read by the product info name and stored
                            // under that name with the product key's version rather than the
                            // entry's.
                            string keyActivationCode = store.ReadActivationCode(entry.GetProductInfo().Name);
                            if (!string.IsNullOrEmpty(keyActivationCode))
                            {
                                LicensingEngine.GetMainDatastore().SetActivationCode(entry.GetProductInfo().Name, entry.GetProductKey().GetVersion(), keyActivationCode, false);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.AssertMessage(ResourceStrings.PersistFailedMessage(), new object[] { ex });
                    }
                }
            }
            LicensingEngine.GetMainDatastore().Save();
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "To be evaluated")]
        public static int ClassifyLicenseKey(string licenseKey)
        {
            if (licenseKey == null)
            {
                return 0;
            }

            // Keys of any other length skip all comparisons and return 0.
            switch (licenseKey.Length)
            {
                case 2:
                    // Two-character keys dispatch on their first character.
                    switch (licenseKey[0])
                    {
                        case 'd':
                            if (licenseKey == ResourceStrings.Group2KeyA())
                            {
                                return 2;
                            }
                            break;
                        case 'f':
                            if (licenseKey == ResourceStrings.Group1KeyA())
                            {
                                return 1;
                            }
                            break;
                        case 'j':
                            if (licenseKey == ResourceStrings.Group3KeyA())
                            {
                                return 3;
                            }
                            break;
                        case 'k':
                            if (licenseKey == ResourceStrings.Group5KeyA())
                            {
                                return 5;
                            }
                            break;
                    }
                    break;
                case 5:
                    // Index 3 is always in range here because this case holds exactly five
                    // characters.
                    switch (licenseKey[3])
                    {
                        case 'A':
                            if (licenseKey == ResourceStrings.Group2KeyB())
                            {
                                return 2;
                            }
                            break;
                        case 'B':
                            if (licenseKey == ResourceStrings.Group1KeyB())
                            {
                                return 1;
                            }
                            break;
                        case 'C':
                            if (licenseKey == ResourceStrings.Group1KeyC() || licenseKey == ResourceStrings.Group1KeyD())
                            {
                                return 1;
                            }
                            if (licenseKey == ResourceStrings.Group2KeyC())
                            {
                                return 2;
                            }
                            if (licenseKey == ResourceStrings.Group4KeyA())
                            {
                                return 4;
                            }
                            break;
                        case 'D':
                            if (licenseKey == ResourceStrings.Group2KeyD())
                            {
                                return 2;
                            }
                            break;
                        case 'F':
                            if (licenseKey == ResourceStrings.Group1KeyE())
                            {
                                return 1;
                            }
                            break;
                        case 'J':
                            if (licenseKey == ResourceStrings.Group3KeyB())
                            {
                                return 3;
                            }
                            break;
                        case 'K':
                            if (licenseKey == ResourceStrings.Group5KeyB())
                            {
                                return 5;
                            }
                            break;
                        case 'L':
                            if (licenseKey == ResourceStrings.Group1KeyF())
                            {
                                return 1;
                            }
                            if (licenseKey == ResourceStrings.Group2KeyE() || licenseKey == ResourceStrings.Group2KeyF())
                            {
                                return 2;
                            }
                            break;
                        case 'M':
                            if (licenseKey == ResourceStrings.Group1KeyG())
                            {
                                return 1;
                            }
                            break;
                    }
                    break;
                case 6:
                    // The only six-character candidate, compared without a character dispatch.
                    if (licenseKey == ResourceStrings.Group4KeyB())
                    {
                        return 4;
                    }
                    break;
            }
            // Reached when the length or dispatch character matches no case, or when the full text
            // differs from every candidate for that case.
            return 0;
        }

        /// <summary>
        /// Empties all four tables and the store cache. MetadataTracking and SupportedProductKeys
        /// are filled only in the static constructor, so after this call the LicenseEntry overload
        /// finds no supported records or fallback metadata.
        /// </summary>
        public static void ClearCaches()
        {
            ProductTracking.Reset();
            ProductKeyTracking.Reset();
            MetadataTracking.Clear();
            SupportedProductKeys.Clear();
            ActivationStore.Reset();
        }

        /// <summary>
        /// A non-zero precedingVersionCategory turns the last three arguments into the preceding
        /// version, while zero, the default, means none. For example, (8, 6, 1, …, 8, 6, 0) yields
        /// key (name, 8.6.1) with preceding version 8.6.0, and (8, 6, 0, …) leaves it null.
        /// </summary>
        private static LicenseMatch CreateMetadataEntry(string productName, short versionCategory, short majorVersion, short minorVersion, string companyName, Image productImage, string alternativeVersionString = null, short precedingVersionCategory = 0, short precedingMajorVersion = 0, short precedingMinorVersion = 0)
        {
            LicensingVersion? nullable;
            if (precedingVersionCategory != 0)
            {
                nullable = new LicensingVersion(precedingVersionCategory, precedingMajorVersion, precedingMinorVersion);
            }
            else
            {
                nullable = null;
            }
            return new LicenseMatch(new ComponentKey(productName, new LicensingVersion(versionCategory, majorVersion, minorVersion)), new LocalizedText(companyName), null, productImage, null, null, alternativeVersionString, nullable, MetaDataOrigin.Legacy);
        }

        private static ComponentRecord CreateProductKey(string productName, string companyName) => 
            new ComponentRecord(new LicenseKey(productName, new LicensingVersion()), new LocalizedText(companyName), MetaDataOrigin.Legacy);

        /// <summary>
        /// Decodes three base64 images from resource strings once, in the static constructor,
        /// before any getter can return. Only the info and warning icons are used in this class.
        /// </summary>
        private static class Icons
        {
            private static Image infoIcon;
            private static Image warningIcon;
            private static Image errorIcon;

            static Icons()
            {
                using (MemoryStream stream = new MemoryStream(Convert.FromBase64String(ResourceStrings.InfoIconData())))
                {
                    SetInfoIcon(Image.FromStream(stream));
                }
                using (MemoryStream stream2 = new MemoryStream(Convert.FromBase64String(ResourceStrings.WarningIconData())))
                {
                    SetWarningIcon(Image.FromStream(stream2));
                }
                using (MemoryStream stream3 = new MemoryStream(Convert.FromBase64String(ResourceStrings.ErrorIconData())))
                {
                    SetErrorIcon(Image.FromStream(stream3));
                }
            }

            public static Image GetInfoIcon() => 
                infoIcon;

            private static void SetInfoIcon(Image image)
            {
                Icons.infoIcon = image;
            }

            public static Image GetWarningIcon() => 
                warningIcon;

            private static void SetWarningIcon(Image image)
            {
                Icons.warningIcon = image;
            }

            public static Image GetErrorIcon() => 
                errorIcon;

            private static void SetErrorIcon(Image image)
            {
                Icons.errorIcon = image;
            }
        }
    }
}
