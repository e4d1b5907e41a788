using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.PackageManagement
{
    /// <summary>
    /// Keeps the packages whose selected value (such as the name) is one of the given values.
    /// </summary>
    public sealed class PackageAttributeFilter
    {
        private readonly Func<Package, string> _selector;
        private readonly HashSet<string> _values;

        /// <summary>
        /// Creates a filter on the value that <paramref name="selector"/> reads.
        /// </summary>
        public PackageAttributeFilter(Func<Package, string> selector, IEnumerable<string> values)
        {
            _selector = selector;
            _values = new HashSet<string>(values);
        }

        /// <summary>
        /// Returns the packages that pass, in their order.
        /// </summary>
        public IEnumerable<Package> Filter(IEnumerable<Package> packages)
        {
            return packages.Where(package => _values.Contains(_selector(package))).ToList();
        }
    }
}
