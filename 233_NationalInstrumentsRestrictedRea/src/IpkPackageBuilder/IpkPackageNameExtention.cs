using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Restricted.RealTime.IpkPackageBuilder
{
    /// <summary>
    /// Extension methods for sequences of <see cref="IpkPackageName"/> values.
    /// </summary>
    public static class IpkPackageNameExtention
    {
        /// <summary>
        /// Convert IpkPackageName enumerable to string enumerable.
        /// </summary>
        /// <param name="names">The package names.</param>
        /// <returns> The package names. </returns>
        public static IEnumerable<string> ToStringEnumerable(this IEnumerable<IpkPackageName> names)
        {
            // Deferred: the conversion runs each time the result is enumerated, not when this
            // method is called.
            return names.Select(name => (string)name);
        }

        /// <summary>
        /// Convert string enumerable to IpkPackageName enumerable.
        /// </summary>
        /// <param name="names">The package names.</param>
        /// <returns> The package names. </returns>
        public static IEnumerable<IpkPackageName> ToIpkPackageNameIEnumerable(this IEnumerable<string> names)
        {
            // Each string is validated only when the result is enumerated, so an invalid name
            // throws ArgumentException at that point, not when this method is called.
            return names.Select(name => (IpkPackageName)name);
        }
    }
}
