using System;
using System.Collections.Generic;

namespace NationalInstruments.RepositoryService.WebApi.Infrastructure.Feeds
{
    /// <summary>
    /// Debian control file-based representation of a package.
    /// </summary>
    public class Package : IEquatable<Package>
    {
        /// <summary>
        /// Distinguishes a package from one with the same name, if any.
        /// </summary>
        public string PackageVersion { get; }

        /// <summary>
        /// The name of the package.
        /// </summary>
        public string DisplayName { get; private set; }

        /// <summary>
        /// The version of the package.
        /// </summary>
        public string DisplayVersion { get; private set; }

        /// <summary>
        /// The architecture of the package.
        /// </summary>
        public string Architecture { get; private set; }

        /// <summary>
        /// Indicates that each package listed in the field must be removed before this 
        /// package is installed.
        /// </summary>
        public IEnumerable<string> Breaks { get; private set; }

        /// <summary>
        /// Indicates that each package listed in the field conflicts with this package.
        /// </summary>
        public IEnumerable<string> Conflicts { get; private set; }

        /// <summary>
        /// Used to declare packages on which this package depends. This is a list of package
        /// specifications each of which may specify the following: Version, Architecture, or Feed.
        /// </summary>
        public IEnumerable<string> Depends { get; private set; }

        /// <summary>
        /// Described the package.
        /// </summary>
        public string Description { get; private set; }

        /// <summary>
        /// Similar to Suggests but in the opposite direction.
        /// </summary>
        public IEnumerable<string> Enhances { get; private set; }

        /// <summary>
        /// This is a (case-sensitive) boolean field which may occur only in the control
        /// file of a binary package or in the per-version information in a status file.
        /// </summary>
        public bool? Essential { get; private set; }

        /// <summary>
        /// The file name of the package.
        /// </summary>
        public string Filename { get; private set; }

        /// <summary>
        /// Used to declare connected instruments to support with this package.
        /// </summary>
        public IEnumerable<string> HardwareSupport { get; private set; }

        /// <summary>
        /// The URL of the package's web page.
        /// </summary>
        public string Homepage { get; private set; }

        /// <summary>
        /// An estimate of the package's installed system.
        /// </summary>
        public long? InstalledSize { get; private set; }

        /// <summary>
        /// The package maintainers name and email address.
        /// </summary>
        public string Maintainer { get; private set; }

        /// <summary>
        /// Used to declare a plugin package that can be installed into parent support packages.
        /// </summary>
        public string Plugin { get; private set; }

        /// <summary>
        /// Similar to Depends but the named package must already have been installed and
        /// configured before installation can proceed.
        /// </summary>
        public IEnumerable<string> PreDepends { get; private set; }

        /// <summary>
        /// Indicates how important it is to have this package installed at the expense
        /// of other packages.
        /// </summary>
        public string Priority { get; private set; }

        /// <summary>
        /// This is a list of virtual packages that this package provides.
        /// </summary>
        public IEnumerable<string> Provides { get; private set; }

        /// <summary>
        /// A slightly weaker version of Depends. The package manager will by default
        /// install the named package but will not treat it as an error if you do not
        /// want to install the named package.
        /// </summary>
        public IEnumerable<string> Recommends { get; private set; }

        /// <summary>
        /// Release notes.
        /// </summary>
        public string ReleaseNotes { get; private set; }

        /// <summary>
        /// Each package listed is one which this package can take over files from, even
        /// when those files are included in more than one package.
        /// </summary>
        /// <remarks> This also indicates that the package manager should overwrite files
        /// instead of producing the error "trying to overwrite `foobar', which is also
        /// in package baz" that is normally done when a package tries to install a file
        /// already contained in another package. If a file is overwritten, all information
        /// to reverse the installation of this file are deleted, so a partial file removal
        /// has to be done (the file stays also partially in the older package which has
        /// also different file meta information). </remarks>
        public IEnumerable<string> Replaces { get; private set; }

        /// <summary>
        /// Identifies the general application area or utility of this package.
        /// </summary>
        public string Section { get; private set; }

        /// <summary>
        /// The size of the package.
        /// </summary>
        public long? Size { get; private set; }

        /// <summary>
        /// An entry naming the Debian-package that generated the control file from which
        /// this one was derived.
        /// </summary>
        public string Source { get; private set; }

        /// <summary>
        /// If the value of this attribute is true, this package is applicable to Package Builder store.
        /// This attribute defaults to true.
        /// </summary>
        public bool? StoreProduct { get; private set; }

        /// <summary>
        /// Similar to Recommends but weaker.
        /// </summary>
        public IEnumerable<string> Suggests { get; private set; }

        /// <summary>
        /// Tags associated with this package.
        /// </summary>
        public IEnumerable<string> Tags { get; private set; }

        /// <summary>
        /// If the value of this attribute is true, this package is user-visible in Package Manager.
        /// This attribute defaults to true.
        /// </summary>
        public bool? UserVisible { get; private set; }

        /// <summary>
        /// Used to specify attributes not included in the specification.
        /// </summary>
        /// <remarks>Used to provide forward compatibility.</remarks>
        public IDictionary<string, string> Attributes { get; private set; }

        /// <summary>
        /// Creates a new <see cref="Package" />.
        /// </summary>
        private Package(string packageName, string packageVersion)
        {
            // Identity is the name plus the version only. Equals compares these two with ordinal
            // ==, and GetHashCode combines the same two, so equal packages may differ in every
            // other field. A HashSet or Dictionary keyed on Package keeps only the first of two
            // packages that share a name and version. Equals and GetHashCode must be changed
            // together.
            PackageName = packageName;
            // The version may be null or empty, since nothing checks it. Two packages with the
            // same name and null versions are equal, and GetHashCode uses ?. for that case.
            // Strings that are equal under == are also equal under the invariant culture, so equal
            // packages always hash alike. The name is never null or empty, because this
            // constructor is private and Builder rejects both.
            PackageVersion = packageVersion;
        }

        /// <summary>
        /// The name of the package. In the control file this will be the value of the 'Package'
        /// attribute.
        /// </summary>
        public string PackageName { get; }

        /// <inheritdoc />
        public override string ToString() => DisplayName;

        /// <inheritdoc />
        public override bool Equals(object obj) => Equals(obj as Package);

        /// <inheritdoc />
        public bool Equals(Package other) => other != null &&
            other.PackageName == PackageName &&
            other.PackageVersion == PackageVersion;

        /// <inheritdoc />
        public override int GetHashCode() => HashCode.Combine(
            PackageName.GetHashCode(StringComparison.InvariantCulture),
            PackageVersion?.GetHashCode(StringComparison.InvariantCulture));

        /// <summary>
        /// Provides methods to construct <see cref="Package"/> instances.
        /// </summary>
        public class Builder
        {
            /// <summary>
            /// The name is fixed at construction. Every other field may be set any number of times,
            /// and the last call wins. A field that is never set stays null in the built package.
            /// </summary>
            private readonly string _packageName;
            private string _packageVersion;
            private string _displayName;
            private string _displayVersion;
            private string _architecture;
            private IEnumerable<string> _breaks;
            private IEnumerable<string> _conflicts;
            private IEnumerable<string> _depends;
            private string _description;
            private IEnumerable<string> _enhances;
            private bool? _essential;
            private string _filename;
            private IEnumerable<string> _hardwareSupport;
            private string _homepage;
            private long? _installedSize;
            private string _maintainer;
            private string _plugin;
            private IEnumerable<string> _preDepends;
            private string _priority;
            private IEnumerable<string> _provides;
            private IEnumerable<string> _recommends;
            private string _releaseNotes;
            private IEnumerable<string> _replaces;
            private string _section;
            private long? _size;
            private string _source;
            private bool? _storeProduct;
            private IEnumerable<string> _suggests;
            private IEnumerable<string> _tags;
            private bool? _userVisible;
            private IDictionary<string, string> _attributes;

            /// <summary>
            /// Constructs a <see cref="Builder" /> instance with the specified package name.
            /// </summary>
            /// <param name="packageName"></param>
            public Builder(string packageName)
            {
                // An empty name also throws ArgumentNullException, not ArgumentException.
                if (string.IsNullOrEmpty(packageName)) throw new ArgumentNullException(nameof(packageName));

                _packageName = packageName;
            }

            /// <summary>
            /// Set the package version.
            /// </summary>
            /// <param name="packageVersion"></param>
            public Builder WithPackageVersion(string packageVersion)
            {
                // Nothing is checked here. Null, empty and whitespace versions are all accepted
                // and become part of the package's identity.
                _packageVersion = packageVersion;
                return this;
            }

            /// <summary>
            /// Set the package display name.
            /// </summary>
            /// <param name="displayName"></param>
            public Builder WithDisplayName(string displayName)
            {
                // Build replaces a null or empty display name with the package name, so ToString
                // never returns null or empty. A whitespace-only name is kept as given.
                _displayName = displayName;
                return this;
            }
            /// <summary>
            /// Set the package display version.
            /// </summary>
            /// <param name="displayVersion"></param>
            public Builder WithDisplayVersion(string displayVersion)
            {
                // Build falls back to the package version when this is null or empty, and the
                // package version may itself be null. Example: WithPackageVersion("2.0") with no
                // display version gives DisplayVersion "2.0".
                _displayVersion = displayVersion;
                return this;
            }

            /// <summary>
            /// Set the package architecture.
            /// </summary>
            /// <param name="architecture"></param>
            public Builder WithArchitecture(string architecture)
            {
                _architecture = architecture;
                return this;
            }
            /// <summary>
            /// Set the package breaks.
            /// </summary>
            /// <param name="breaks"></param>
            public Builder WithBreaks(IEnumerable<string> breaks)
            {
                // The sequence is stored by reference and handed to the package as it is. Later
                // changes to the caller's collection show through, and a lazy query runs again on
                // each enumeration. The other list setters behave the same way.
                _breaks = breaks;
                return this;
            }
            /// <summary>
            /// Set the package conflicts.
            /// </summary>
            /// <param name="conflicts"></param>
            public Builder WithConflicts(IEnumerable<string> conflicts)
            {
                _conflicts = conflicts;
                return this;
            }
            /// <summary>
            /// Set the package depends.
            /// </summary>
            /// <param name="depends"></param>
            public Builder WithDepends(IEnumerable<string> depends)
            {
                _depends = depends;
                return this;
            }
            /// <summary>
            /// Set the package description.
            /// </summary>
            /// <param name="description"></param>
            public Builder WithDescription(string description)
            {
                _description = description;
                return this;
            }
            /// <summary>
            /// Set the package enhances.
            /// </summary>
            /// <param name="enhances"></param>
            public Builder WithEnhances(IEnumerable<string> enhances)
            {
                _enhances = enhances;
                return this;
            }
            /// <summary>
            /// Set the package essential.
            /// </summary>
            /// <param name="essential"></param>
            public Builder WithEssential(bool? essential)
            {
                // Null means the flag was not given, and Build passes it through without filling
                // in a value.
                _essential = essential;
                return this;
            }
            /// <summary>
            /// Set the package filename.
            /// </summary>
            /// <param name="filename"></param>
            public Builder WithFilename(string filename)
            {
                _filename = filename;
                return this;
            }
            /// <summary>
            /// Set the package hardware support.
            /// </summary>
            /// <param name="hardwareSupport"></param>
            public Builder WithHardwareSupport(IEnumerable<string> hardwareSupport)
            {
                _hardwareSupport = hardwareSupport;
                return this;
            }
            /// <summary>
            /// Set the package homepage.
            /// </summary>
            /// <param name="homepage"></param>
            public Builder WithHomepage(string homepage)
            {
                _homepage = homepage;
                return this;
            }
            /// <summary>
            /// Set the package installed size.
            /// </summary>
            /// <param name="installedSize"></param>
            public Builder WithInstalledSize(long? installedSize)
            {
                // There is no range check, so zero and negative sizes are kept as given. Null
                // means the size is unset.
                _installedSize = installedSize;
                return this;
            }
            /// <summary>
            /// Set the package maintainer.
            /// </summary>
            /// <param name="maintainer"></param>
            public Builder WithMaintainer(string maintainer)
            {
                _maintainer = maintainer;
                return this;
            }
            /// <summary>
            /// Set the package plugin.
            /// </summary>
            /// <param name="plugin"></param>
            public Builder WithPlugin(string plugin)
            {
                _plugin = plugin;
                return this;
            }
            /// <summary>
            /// Set the package pre-depends.
            /// </summary>
            /// <param name="preDepends"></param>
            public Builder WithPreDepends(IEnumerable<string> preDepends)
            {
                _preDepends = preDepends;
                return this;
            }
            /// <summary>
            /// Set the package priority.
            /// </summary>
            /// <param name="priority"></param>
            public Builder WithPriority(string priority)
            {
                _priority = priority;
                return this;
            }
            /// <summary>
            /// Set the package provides.
            /// </summary>
            /// <param name="provides"></param>
            public Builder WithProvides(IEnumerable<string> provides)
            {
                _provides = provides;
                return this;
            }
            /// <summary>
            /// Set the package recommends.
            /// </summary>
            /// <param name="recommends"></param>
            public Builder WithRecommends(IEnumerable<string> recommends)
            {
                _recommends = recommends;
                return this;
            }
            /// <summary>
            /// Set the package release notes.
            /// </summary>
            /// <param name="releaseNotes"></param>
            public Builder WithReleaseNotes(string releaseNotes)
            {
                _releaseNotes = releaseNotes;
                return this;
            }
            /// <summary>
            /// Set the package replaces.
            /// </summary>
            /// <param name="replaces"></param>
            public Builder WithReplaces(IEnumerable<string> replaces)
            {
                _replaces = replaces;
                return this;
            }
            /// <summary>
            /// Set the package section.
            /// </summary>
            /// <param name="section"></param>
            public Builder WithSection(string section)
            {
                _section = section;
                return this;
            }
            /// <summary>
            /// Set the package size.
            /// </summary>
            /// <param name="size"></param>
            public Builder WithSize(long? size)
            {
                _size = size;
                return this;
            }
            /// <summary>
            /// Set the package source.
            /// </summary>
            /// <param name="source"></param>
            public Builder WithSource(string source)
            {
                _source = source;
                return this;
            }
            /// <summary>
            /// Set the package store product flag.
            /// </summary>
            /// <param name="storeProduct"></param>
            public Builder WithStoreProduct(bool? storeProduct)
            {
                // Build passes null through unchanged, and no default is filled in here.
                _storeProduct = storeProduct;
                return this;
            }
            /// <summary>
            /// Set the package suggests.
            /// </summary>
            /// <param name="suggests"></param>
            public Builder WithSuggests(IEnumerable<string> suggests)
            {
                _suggests = suggests;
                return this;
            }
            /// <summary>
            /// Set the package tags.
            /// </summary>
            /// <param name="tags"></param>
            public Builder WithTags(IEnumerable<string> tags)
            {
                _tags = tags;
                return this;
            }
            /// <summary>
            /// Set the package user-visible flag.
            /// </summary>
            /// <param name="userVisible"></param>
            public Builder WithUserVisible(bool? userVisible)
            {
                _userVisible = userVisible;
                return this;
            }
            /// <summary>
            /// Set the package attributes.
            /// </summary>
            /// <param name="attributes"></param>
            public Builder WithAttributes(IDictionary<string, string> attributes)
            {
                // The dictionary is kept by reference, and its keys are not checked. An entry may
                // repeat a name that also has its own property.
                _attributes = attributes;
                return this;
            }

            /// <summary>
            /// Builds a <see cref="Package"/> instance.
            /// </summary>
            /// <returns></returns>
            public Package Build()
            {
                // Each call makes a new package from the current field values. Packages built from
                // one builder share the same collection references. The private setters are
                // assigned only in this initializer, so a built package's properties cannot be
                // reassigned.
                return new Package(
                    packageName: _packageName,
                    packageVersion: _packageVersion)
                {
                    DisplayName = !string.IsNullOrEmpty(_displayName) ? _displayName : _packageName,
                    DisplayVersion = !string.IsNullOrEmpty(_displayVersion) ? _displayVersion : _packageVersion,
                    Architecture = _architecture,
                    Breaks = _breaks,
                    Conflicts = _conflicts,
                    Depends = _depends,
                    Description = _description,
                    Enhances = _enhances,
                    Essential = _essential,
                    Filename = _filename,
                    HardwareSupport = _hardwareSupport,
                    Homepage = _homepage,
                    InstalledSize = _installedSize,
                    Maintainer = _maintainer,
                    Plugin = _plugin,
                    PreDepends = _preDepends,
                    Priority = _priority,
                    Provides = _provides,
                    Recommends = _recommends,
                    ReleaseNotes = _releaseNotes,
                    Replaces = _replaces,
                    Section = _section,
                    Size = _size,
                    Source = _source,
                    StoreProduct = _storeProduct,
                    Suggests = _suggests,
                    Tags = _tags,
                    UserVisible = _userVisible,
                    Attributes = _attributes
                };
            }
        }
    }
}
