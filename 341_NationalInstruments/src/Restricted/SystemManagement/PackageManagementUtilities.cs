using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security;

using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemManagement
{
    /// <summary>
    /// Contains utilities related to the system model's hardware package management.
    /// </summary>
    internal static class PackageManagementUtilities
    {
        /// <summary>
        /// The name-based hardware support package string format specifier.
        /// </summary>
        internal const string NameBasedFormatString = "{0},{1}";

        /// <summary>
        /// The numeric format string
        /// </summary>
        internal const string NumericFormatString = "BUS_{0:X2},VID_{1:X4},PID_{2:X4}";

        /// <summary>
        /// Gets the store query strings for the given system model content.
        /// </summary>
        /// <param name="content">The content.</param>
        /// <returns>An enumeration of store query strings.</returns>
        public static IEnumerable<string> GetStoreQueryStrings(ISystemModelContent content)
        {
            // Hardware support strings take priority. Driver package names from the first driver
            // service are used only when there are none.
            var strings = GetHardwareSupportStrings(content);

            if (strings.Any())
            {
                return strings;
            }
            else
            {
                var service = content.QueryService<IHardwareDriverService>().FirstOrDefault();
                // With no driver service the result is an empty sequence, not null.
                return service?.GetAssociatedDriverPackages(content).Select(x => x.PackageName) ?? Enumerable.Empty<string>();
            }
        }

        /// <summary>
        /// Gets the store query strings for the specified content enumeration.
        /// </summary>
        /// <param name="contents">The contents.</param>
        /// <returns>
        /// An enumeration of store query strings without duplicates.
        /// </returns>
        public static IEnumerable<string> GetStoreQueryStrings(IEnumerable<ISystemModelContent> contents)
        {
            // Duplicate strings from several contents are removed.
            return contents.SelectMany(GetStoreQueryStrings).Distinct();
        }

        /// <summary>
        /// Gets the hardware support package strings for the given system model content.
        /// </summary>
        /// <param name="content">The content.</param>
        /// <returns>An enumeration of hardware support package strings.</returns>
        public static IEnumerable<string> GetHardwareSupportStrings(ISystemModelContent content)
        {
            // A missing value leaves the output as null, and the vendor and model are then treated
            // as absent.
            string actualVendor, actualModel;
            content.TryGetValue(DiscoverySymbols.VendorName, out actualVendor);
            content.TryGetValue(Symbols.ModelName, out actualModel);

            if (!string.IsNullOrEmpty(actualVendor) && !string.IsNullOrEmpty(actualModel))
            {
                // With vendor "Acme" and model "X1", this yields "Acme,X1".
                yield return string.Format(CultureInfo.InvariantCulture, NameBasedFormatString, actualVendor, actualModel);
            }

            HardwareIdentifier identifier;
            if (content.TryGetValue(Symbols.HardwareIdentifier, out identifier))
            {
                // The content's own vendor and model names are passed along, so the identifier's
                // name-based string is not emitted a second time.
                foreach (var result in GetHardwareSupportStrings(identifier, actualVendor, actualModel))
                {
                    yield return result;
                }
            }
        }

        /// <summary>
        /// Gets the hardware support package strings for the given identifier.
        /// </summary>
        /// <param name="identifier">The identifier.</param>
        /// <returns>
        /// An enumeration of hardware support package strings.
        /// </returns>
        public static IEnumerable<string> GetHardwareSupportStrings(HardwareIdentifier identifier)
        {
            // Empty names are passed so that any valid name-based identifier is reported.
            return GetHardwareSupportStrings(identifier, string.Empty, string.Empty);
        }

        /// <summary>
        /// Gets the hardware support package strings for the specified content enumeration.
        /// </summary>
        /// <param name="contents">The contents.</param>
        /// <returns>An enumeration of hardware support package strings without duplicates.</returns>
        public static IEnumerable<string> GetHardwareSupportStrings(IEnumerable<ISystemModelContent> contents)
        {
            // Duplicate strings from several contents are removed.
            return contents.SelectMany(GetHardwareSupportStrings).Distinct();
        }

        /// <summary>
        /// Gets the hardware support package strings for the given identifier.
        /// </summary>
        /// <param name="identifier">The identifier.</param>
        /// <param name="otherVendorName">Name of the other vendor.</param>
        /// <param name="otherModelName">Name of the other model.</param>
        /// <returns>An enumeration of hardware support package strings.</returns>
        private static IEnumerable<string> GetHardwareSupportStrings(HardwareIdentifier identifier, string otherVendorName, string otherModelName)
        {
            // Do not report name based support if it duplicates the given vendor and model names
            if (identifier.HasValidNameIdentifiers() && !identifier.IsEquivalentTo(otherVendorName, otherModelName))
            {
                yield return string.Format(CultureInfo.InvariantCulture, NameBasedFormatString, identifier.VendorName, identifier.ModelName);
            }

            // The numeric string may be emitted in addition to the name string. Bus 1, vendor
            // 0x1A2B and product 0x3C give "BUS_01,VID_1A2B,PID_003C".
            if (identifier.HasValidNumericIdentifiers())
            {
                yield return string.Format(
                    CultureInfo.InvariantCulture,
                    NumericFormatString,
                    identifier.BusType,
                    identifier.VendorId,
                    identifier.ProductId);
            }
        }
    }
}
