using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.PackageManagement
{
    /// <summary>
    /// The metadata of one package: its control-file fields (Package, Version, Description, DisplayName, ...),
    /// with the common ones read out as properties. Made with <see cref="CreateBuilder"/>.
    /// </summary>
    public sealed class Package : IEquatable<Package>
    {
        private readonly Dictionary<string, IEnumerable<string>> _attributes;

        private Package(string packageName, PackageVersion packageVersion, Dictionary<string, IEnumerable<string>> attributes)
        {
            PackageName = packageName;
            PackageVersion = packageVersion;
            _attributes = attributes;
        }

        /// <summary>
        /// Returns a builder for a package named <paramref name="packageName"/>.
        /// </summary>
        /// <exception cref="ArgumentNullException"><paramref name="packageName"/> is null.</exception>
        /// <exception cref="ArgumentException"><paramref name="packageName"/> is empty.</exception>
        public static PackageMetadataBuilder CreateBuilder(string packageName)
        {
            Verifier.VerifyArgumentIsNotNullOrEmpty(packageName, nameof(packageName));
            return new Builder(packageName);
        }

        /// <summary>Gets the package name (the Package field).</summary>
        public string PackageName { get; }

        /// <summary>Gets the version (the Version field), or null when the package has none.</summary>
        public PackageVersion PackageVersion { get; }

        /// <summary>Gets every field of the package by name; each value holds the field's lines.</summary>
        public IReadOnlyDictionary<string, IEnumerable<string>> Attributes => _attributes;

        /// <summary>Gets the display name, or the package name when none is set.</summary>
        public string DisplayName => GetSingle(DisplayNameKey) ?? PackageName;

        /// <summary>Gets the display version, or the version when none is set.</summary>
        public string DisplayVersion => GetSingle(DisplayVersionKey) ?? PackageVersion?.ToString() ?? string.Empty;

        /// <summary>Gets the first line of the description.</summary>
        public string ShortDescription => GetValues(DescriptionKey).FirstOrDefault() ?? string.Empty;

        /// <summary>Gets the description's lines after the first.</summary>
        public string LongDescription => string.Join("\n", GetValues(DescriptionKey).Skip(1));

        /// <summary>Gets the architecture, or null when none is set.</summary>
        public string Architecture => GetSingle(ArchitectureKey);

        /// <summary>Gets the name of the package's maintainer (its Maintainer field).</summary>
        public string MaintainerName => GetSingle(MaintainerKey);

        /// <summary>Gets the package's category (its Section field).</summary>
        public string Category => GetSingle(SectionKey);

        /// <summary>Gets whether a user is meant to see the package.</summary>
        public bool IsUserVisible => IsTrue(GetSingle(UserVisibleKey));

        /// <summary>Gets the hardware the package supports.</summary>
        public IEnumerable<string> HardwareSupport => GetValues(HardwareSupportKey);

        internal const string PackageKey = "Package";
        internal const string VersionKey = "Version";
        internal const string DescriptionKey = "Description";
        internal const string DisplayNameKey = "DisplayName";
        internal const string DisplayVersionKey = "DisplayVersion";
        internal const string ArchitectureKey = "Architecture";
        internal const string UserVisibleKey = "UserVisible";
        internal const string HardwareSupportKey = "HardwareSupport";
        internal const string MaintainerKey = "Maintainer";
        internal const string SectionKey = "Section";
        internal const string PluginKey = "Plugin";

        /// <inheritdoc/>
        public bool Equals(Package other)
        {
            return !(other is null) && PackageName == other.PackageName && PackageVersion == other.PackageVersion;
        }

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            return Equals(obj as Package);
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            return PackageName.GetHashCode() ^ (PackageVersion?.GetHashCode() ?? 0);
        }

        /// <inheritdoc/>
        public override string ToString()
        {
            return PackageVersion is null ? PackageName : PackageName + " " + PackageVersion;
        }

        /// <summary>
        /// Gets a yes/no attribute of the package ("yes" or "true" is true, any other value false); null when the package
        /// has no such attribute (341's driver details read XB-StoreProduct and the runtime deployment attribute, 259 XB-UserVisible).
        /// </summary>
        /// <param name="key">The attribute's name.</param>
        public bool? GetBooleanAttribute(string key)
        {
            var value = GetSingle(key);
            return value == null ? (bool?)null : IsTrue(value);
        }

        private IEnumerable<string> GetValues(string key)
        {
            return _attributes.TryGetValue(key, out var values) ? values : Enumerable.Empty<string>();
        }

        private string GetSingle(string key)
        {
            return _attributes.TryGetValue(key, out var values) ? string.Join("\n", values) : null;
        }

        private static bool IsTrue(string value)
        {
            return string.Equals(value, "yes", StringComparison.OrdinalIgnoreCase)
                || string.Equals(value, "true", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Gathers the fields in control-file form; <see cref="Build"/> copies them, so the builder can go on.
        /// </summary>
        private sealed class Builder : PackageMetadataBuilder
        {
            private readonly string _packageName;
            private readonly Dictionary<string, IEnumerable<string>> _attributes =
                new Dictionary<string, IEnumerable<string>>(StringComparer.OrdinalIgnoreCase);

            public Builder(string packageName)
            {
                _packageName = packageName;
                _attributes[PackageKey] = new[] { packageName };
            }

            public override PackageMetadataBuilder WithPackageVersion(PackageVersion packageVersion)
            {
                Verifier.VerifyArgumentIsNotNull(packageVersion, nameof(packageVersion));
                return Set(VersionKey, packageVersion.ToString());
            }

            public override PackageMetadataBuilder WithPackageVersion(string packageVersion)
            {
                Verifier.VerifyArgumentIsNotNull(packageVersion, nameof(packageVersion));
                if (packageVersion.Length == 0)
                {
                    packageVersion = "0.0.0.0";
                }
                else if (!PackageVersion.IsValid(packageVersion))
                {
                    throw new ArgumentOutOfRangeException(nameof(packageVersion), packageVersion, "Not a valid package version.");
                }

                return Set(VersionKey, packageVersion.Trim());
            }

            public override PackageMetadataBuilder WithShortDescription(string shortDescription)
            {
                var lines = GetLines(DescriptionKey);
                var first = shortDescription ?? string.Empty;
                _attributes[DescriptionKey] = new[] { first }.Concat(lines.Skip(1)).ToList();
                return this;
            }

            public override PackageMetadataBuilder WithLongDescription(string longDescription)
            {
                var first = GetLines(DescriptionKey).FirstOrDefault() ?? string.Empty;
                var rest = string.IsNullOrEmpty(longDescription)
                    ? Enumerable.Empty<string>()
                    : longDescription.Replace("\r\n", "\n").Split('\n');
                _attributes[DescriptionKey] = new[] { first }.Concat(rest).ToList();
                return this;
            }

            public override PackageMetadataBuilder WithDisplayName(string displayName) => Set(DisplayNameKey, displayName);

            public override PackageMetadataBuilder WithDisplayVersion(string displayVersion) => Set(DisplayVersionKey, displayVersion);

            public override PackageMetadataBuilder WithAttribute(string key, string value) => WithAttribute(key, new[] { value });

            public override PackageMetadataBuilder WithAttribute(string key, IEnumerable<string> values)
            {
                Verifier.VerifyArgumentIsNotNullOrEmpty(key, nameof(key));
                Verifier.VerifyArgumentIsNotNull(values, nameof(values));
                _attributes[key] = values.ToList();
                return this;
            }

            public override PackageMetadataBuilder WithAttributes(IDictionary<string, IEnumerable<string>> attributes)
            {
                Verifier.VerifyArgumentIsNotNull(attributes, nameof(attributes));
                foreach (var attribute in attributes)
                {
                    WithAttribute(attribute.Key, attribute.Value);
                }

                return this;
            }

            public override PackageMetadataBuilder WithUserVisibility(bool isUserVisible) => Set(UserVisibleKey, PackageAttributeKey.BoolToDebianValue(isUserVisible));

            public override PackageMetadataBuilder WithHardwareSupport(IEnumerable<string> hardwareSupport) => WithAttribute(HardwareSupportKey, hardwareSupport);

            public override PackageMetadataBuilder WithMaintainerName(string maintainerName) => Set(MaintainerKey, maintainerName);

            public override PackageMetadataBuilder WithCategory(string category) => Set(SectionKey, category);

            public override PackageMetadataBuilder WithArchitecture(string architecture) => Set(ArchitectureKey, architecture);

            public override PackageMetadataBuilder WithPackagePlugin(string plugin)
            {
                Verifier.VerifyArgumentIsNotNullOrEmpty(plugin, nameof(plugin));
                var plugins = GetLines(PluginKey).ToList();
                if (!plugins.Contains(plugin))
                {
                    plugins.Add(plugin);
                }

                _attributes[PluginKey] = plugins;
                return this;
            }

            public override Package Build()
            {
                // Fields given through WithAttribute(s) may contradict the builder's name or carry a version
                // that can't be read.
                var name = string.Join("\n", GetLines(PackageKey));
                if (name != _packageName)
                {
                    throw new PackageNotCompleteException(
                        $"The Package field '{name}' does not match the package name '{_packageName}'.");
                }

                PackageVersion version = null;
                if (_attributes.TryGetValue(VersionKey, out var versionLines))
                {
                    var versionText = string.Join("\n", versionLines);
                    if (!PackageVersion.IsValid(versionText))
                    {
                        throw new PackageNotCompleteException($"Package '{_packageName}' has an invalid version '{versionText}'.");
                    }

                    version = new PackageVersion(versionText);
                }

                var attributes = new Dictionary<string, IEnumerable<string>>(StringComparer.OrdinalIgnoreCase);
                foreach (var attribute in _attributes)
                {
                    attributes[attribute.Key] = attribute.Value.ToList().AsReadOnly();
                }

                return new Package(_packageName, version, attributes);
            }

            private PackageMetadataBuilder Set(string key, string value)
            {
                if (value == null)
                {
                    _attributes.Remove(key);
                }
                else
                {
                    _attributes[key] = new[] { value };
                }

                return this;
            }

            private IEnumerable<string> GetLines(string key)
            {
                return _attributes.TryGetValue(key, out var values) ? values : Enumerable.Empty<string>();
            }
        }
    }
}
