using System.Collections.Generic;
using System.Linq;
using NationalInstruments.PackageManagement.Core;

namespace NationalInstruments.PackageManagement
{
    /// <summary>
    /// Turns package records read from the package manager (field name to lines) into <see cref="Package"/>s.
    /// </summary>
    public static class PackageConverter
    {
        /// <summary>
        /// Converts each record; a record without a Package field or with an invalid version throws
        /// <see cref="PackageNotCompleteException"/>.
        /// </summary>
        public static IEnumerable<Package> ToPackages(IEnumerable<IDictionary<string, IEnumerable<string>>> records)
        {
            return records.Select(ToPackage).ToList();
        }

        /// <summary>
        /// Converts the package metadata that a package manager session raised.
        /// </summary>
        public static IEnumerable<Package> ToPackages(IEnumerable<PackageMetadata> packages)
        {
            return packages.Select(package => ToPackage(package.Fields)).ToList();
        }

        /// <summary>
        /// Converts one record (its Package field names the package).
        /// </summary>
        public static Package ToPackage(IDictionary<string, IEnumerable<string>> record)
        {
            var name = GetValuesOrEmpty(record, Package.PackageKey).FirstOrDefault();
            if (string.IsNullOrEmpty(name))
            {
                throw new PackageNotCompleteException("The package record has no Package field.");
            }

            return Package.CreateBuilder(name).WithAttributes(record).Build();
        }

        /// <summary>
        /// Returns the lines of a field, or none when the record lacks it.
        /// </summary>
        public static IEnumerable<string> GetValuesOrEmpty(IReadOnlyDictionary<string, IEnumerable<string>> attributes, string key)
        {
            return attributes != null && attributes.TryGetValue(key, out var values) ? values : Enumerable.Empty<string>();
        }

        private static IEnumerable<string> GetValuesOrEmpty(IDictionary<string, IEnumerable<string>> attributes, string key)
        {
            return attributes.TryGetValue(key, out var values) ? values : Enumerable.Empty<string>();
        }
    }
}
