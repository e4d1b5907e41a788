/*
 * Keeps per-license records in the XML document from UserPreferenceStore.a(), under the EL root
 * and El container, and saves changes to UserPreferenceStore.A(). Every operation finds a record
 * by two child values: license.a().H() and license.a().K() as text. Writing replaces the matching
 * record through StoreLicenseElement, reading parses status and expiration back, and removing
 * deletes the first match. Each public method logs exceptions instead of throwing.
 */
namespace App.Activation {
    using Licensing;
    using NationalInstruments.LicenseManagement.Engine;
    using NationalInstruments.LicenseManagement.Engine.Common;
    using System;
    using System.Linq;
    using System.Xml.Linq;
    
    internal static class LicenseFileStore {
        private const string LicenseElementName = "License";
        
        private const string NameElementName = "Name";
        
        private const string VersionElementName = "Version";
        
        private const string StatusElementName = "LicensingStatus";
        
        private const string ExpirationElementName = "ExpirationDate";
        
        /// <summary>
        /// Returns U.CU only when a matching record exists and both its status and its expiration
        /// parse; otherwise U.Ct. Even on U.Ct a failed parse overwrites the out values with the
        /// parse defaults, so status may no longer be Unlicensed.
        /// </summary>
        public static U ReadStoredLicense(LicenseInfo license, out LicensingStatus status, out DateTimeOffset expirationDate) {
            
            U result = U.Ct;
            status = LicensingStatus.Unlicensed;
            expirationDate = DateTimeOffset.MinValue;
            try {
                // A missing root or container gives null through the ?. chain, and FirstOrDefault
                // takes the first record whose two key values match.
                XElement element = UserPreferenceStore.a().Element(UserPreferenceStore.EL)?.Element(UserPreferenceStore.El)?.Elements(ResourceStrings.cJ()).FirstOrDefault<XElement>(e => e.Element(ResourceStrings.aC())?.Value == license.a().H() && e.Element(ResourceStrings.ad())?.Value == license.a().K().ToString());
                // These child lookups have no ?., so a matching record without a status or
                // expiration child throws, and the catch below returns U.Ct.
                if (element != null && Enum.TryParse<LicensingStatus>(element.Element(ResourceStrings.cj()).Value, out status) && DateTimeOffset.TryParse(element.Element(ResourceStrings.cK()).Value, out expirationDate)) {
                    result = U.CU;
                }
            } catch (Exception ex) {
                Logger.LogException(ResourceStrings.ck(), ex);
            }
            return result;
        }
        
        public static void WriteLicense(LicenseInfo license) {
            try {
                XDocument document = UserPreferenceStore.a();
                // When ActivationCodeValidator.B is true for the UTC expiration,
                // DateTimeOffset.MinValue is stored in place of the real date.
                LicenseFileStore.StoreLicenseElement(new XElement(ResourceStrings.cJ(), new object[] {
                            new XElement(ResourceStrings.aC(), license.a().H()),
                            new XElement(ResourceStrings.ad(), license.a().K()),
                            new XElement(ResourceStrings.cj(), license.LicensingStatus),
                            new XElement(ResourceStrings.cK(), ActivationCodeValidator.B(license.ExpirationDate.UtcDateTime) ? DateTimeOffset.MinValue : license.ExpirationDate)}), 
                        document);
                // The whole document is saved after every write, even when the content is
                // unchanged.
                document.Save(UserPreferenceStore.A());
            } catch (Exception ex) {
                Logger.LogException(ResourceStrings.cL(), ex);
            }
        }
        
        public static void RemoveLicense(LicenseInfo license) {
            try {
                XDocument document = UserPreferenceStore.a();
                if (document != null) {
                    XElement licenses = document.Element(UserPreferenceStore.EL).Element(UserPreferenceStore.El);
                    if (licenses != null) {
                        licenses.Elements(ResourceStrings.cJ()).FirstOrDefault<XElement>(e => e.Element(ResourceStrings.aC())?.Value == license.a().H() && e.Element(ResourceStrings.ad())?.Value == license.a().K().ToString())?.Remove();
                    }
                    // Saved whenever the document is non-null, even when no record matched.
                    document.Save(UserPreferenceStore.A());
                }
            } catch (Exception ex) {
                Logger.LogException(ResourceStrings.cl(), ex);
            }
        }
        
        /// <summary>
        /// Performs a replace or insert. Null arguments do nothing, and a missing container is
        /// created holding just the new record. Otherwise the first record with the same two key
        /// values is removed, so the new one is appended at the end.
        /// </summary>
        private static void StoreLicenseElement(XElement element, XDocument document) {
            if (element == null || document == null) {
                return;
            }
            XElement licenses = document.Element(UserPreferenceStore.EL).Element(UserPreferenceStore.El);
            if (licenses == null) {
                document.Element(UserPreferenceStore.EL).Add(new XElement(UserPreferenceStore.El, element));
                return;
            }
            licenses.Elements(ResourceStrings.cJ()).FirstOrDefault<XElement>(e => e.Element(ResourceStrings.aC())?.Value == element.Element(ResourceStrings.aC()).Value && e.Element(ResourceStrings.ad())?.Value == element.Element(ResourceStrings.ad()).Value)?.Remove();
            licenses.Add(element);
        }
    }
}
