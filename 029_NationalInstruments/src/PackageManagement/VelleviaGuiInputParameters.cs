using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.PackageManagement
{
    /// <summary>
    /// What the package manager user interface is started with: its default options, the filter of the packages it
    /// lists (hardware support strings, a package's name-version), and the packages it installs (written new from its
    /// callers in 029, 259 and 341, which make it through its builder).
    /// </summary>
    public sealed class VelleviaGuiInputParameters
    {
        private VelleviaGuiInputParameters(bool usesDefaults, IReadOnlyList<string> filters, IReadOnlyList<string> packagesToInstall)
        {
            UsesDefaults = usesDefaults;
            Filters = filters;
            PackagesToInstall = packagesToInstall;
        }

        /// <summary>Gets whether the user interface starts with its default options.</summary>
        public bool UsesDefaults { get; }

        /// <summary>Gets the filters of the packages listed.</summary>
        public IReadOnlyList<string> Filters { get; }

        /// <summary>Gets the names of the packages to install.</summary>
        public IReadOnlyList<string> PackagesToInstall { get; }

        /// <summary>Starts a builder of the parameters.</summary>
        public static Builder CreateBuilder() => new Builder();

        /// <summary>Builds <see cref="VelleviaGuiInputParameters"/>.</summary>
        public sealed class Builder
        {
            private readonly List<string> _filters = new List<string>();
            private readonly List<string> _packagesToInstall = new List<string>();
            private bool _usesDefaults;

            /// <summary>Starts with the default options.</summary>
            public Builder WithDefaults()
            {
                _usesDefaults = true;
                return this;
            }

            /// <summary>Adds a filter of the packages listed.</summary>
            public Builder WithFilter(string filter)
            {
                _filters.Add(filter);
                return this;
            }

            /// <summary>Adds filters of the packages listed.</summary>
            public Builder WithFilter(IEnumerable<string> filters)
            {
                _filters.AddRange(filters);
                return this;
            }

            /// <summary>Adds a package to install.</summary>
            public Builder WithPackageToInstall(string packageName)
            {
                _packagesToInstall.Add(packageName);
                return this;
            }

            /// <summary>Makes the parameters.</summary>
            public VelleviaGuiInputParameters Build() =>
                new VelleviaGuiInputParameters(_usesDefaults, _filters.ToList(), _packagesToInstall.ToList());
        }
    }
}
