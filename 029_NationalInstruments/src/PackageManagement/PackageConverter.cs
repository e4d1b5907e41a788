using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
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
        /// Converts a component manifest (the .nimanifest beside an add-on's or a component's files) into the package it
        /// describes: its name, version, description, display name and version, and maintainer.
        /// </summary>
        public static Package ToPackage(this NIManifest manifest)
        {
            return ToPackage(manifest.Name, manifest.Version, manifest.Description, manifest.DisplayName, manifest.DisplayVersion, manifest.MaintainerName);
        }

        /// <summary>
        /// Converts the manifest fields a composition export carries as metadata into the package they describe.
        /// </summary>
        public static Package ToPackage(this NIManifestMetadataView manifest)
        {
            return ToPackage(manifest.NIManifestName, manifest.NIManifestVersion, manifest.NIManifestDescription, manifest.NIManifestDisplayName,
                manifest.NIManifestDisplayVersion, manifest.NIManifestMaintainerName);
        }

        /// <summary>
        /// Returns the lines of a field, or none when the record lacks it.
        /// </summary>
        public static IEnumerable<string> GetValuesOrEmpty(IReadOnlyDictionary<string, IEnumerable<string>> attributes, string key)
        {
            return attributes != null && attributes.TryGetValue(key, out var values) ? values : Enumerable.Empty<string>();
        }

        private static Package ToPackage(string name, System.Version version, string description, string displayName, string displayVersion, string maintainerName)
        {
            var builder = Package.CreateBuilder(name).WithDisplayName(displayName).WithDisplayVersion(displayVersion).WithMaintainerName(maintainerName);
            if (description != null)
            {
                builder = builder.WithShortDescription(description);
            }
            if (version != null)
            {
                builder = builder.WithPackageVersion(version.ToString());
            }
            return builder.Build();
        }

        private static IEnumerable<string> GetValuesOrEmpty(IDictionary<string, IEnumerable<string>> attributes, string key)
        {
            return attributes.TryGetValue(key, out var values) ? values : Enumerable.Empty<string>();
        }
    }
}
