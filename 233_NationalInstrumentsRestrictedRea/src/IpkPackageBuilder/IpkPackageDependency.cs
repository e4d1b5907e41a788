using System;
using System.Diagnostics;

namespace NationalInstruments.Restricted.RealTime.IpkPackageBuilder
{
    /// <summary>
    /// Represents the definition for a dependency of an IPK control file.
    /// </summary>
    [DebuggerDisplay("{this.GenerateString()}")]
    public struct IpkPackageDependency : IEquatable<IpkPackageDependency>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IpkPackageDependency"/> struct.
        /// </summary>
        /// <param name="packageName">The name of the package on which there is dependency.</param>
        public IpkPackageDependency(IpkPackageName packageName)
        {
            // A dependency built from a name alone has no version constraint, and GenerateString
            // then prints only the name and ignores Version.
            PackageName = packageName;
            Constraint = Constraint.None;
            Version = IpkPackageVersion.Default;
        }

        /// <summary>
        /// Name of the package.
        /// </summary>
        /// <remarks>The package name should follow the following rules: <br/>
        /// - contain only lower case letters and digits<br/>
        /// - start with letter or digit<br/>
        /// - allow using symbols: <c>+-.</c> inside the name (not first symbol) </remarks>
        public IpkPackageName PackageName { get; set; }

        /// <summary>
        /// The constraint for a version of a package.
        /// </summary>
        public Constraint Constraint { get; set; }

        /// <summary>
        /// The version.
        /// </summary>
        public IpkPackageVersion Version { get; set; }

        /// <summary>
        /// Determines whether the object is equal to the specified object.
        /// </summary>
        /// <param name="obj">The object to compare.</param>
        /// <returns>True if values are equal.</returns>
        public override bool Equals(object obj)
        {
            // The == operator forwards to the typed Equals below, so both paths compare the same
            // three parts.
            return obj is IpkPackageDependency && this == (IpkPackageDependency)obj;
        }

        /// <summary>
        /// Returns a hash value for this instance.
        /// </summary>
        public override int GetHashCode()
        {
            // The properties are settable, so changing one after the dependency is used as a key
            // in a hashed collection changes its hash and the entry can no longer be found.
            // Because this is a struct, setting a property on a copy leaves the original
            // unchanged.
            return PackageName.GetHashCode() ^ Constraint.GetHashCode() ^ Version.GetHashCode();
        }

        /// <summary>
        /// Determines whether the object is equal to the specified object.
        /// </summary>
        /// <param name="other">The object to compare.</param>
        /// <returns>True if values are equal.</returns>
        public bool Equals(IpkPackageDependency other)
        {
            // Each part uses its own == operator, so the same name with a different constraint or
            // version is unequal.
            return PackageName == other.PackageName && Constraint == other.Constraint && Version == other.Version;
        }

        /// <summary>
        /// Determines whether the object is equal to the specified object.
        /// </summary>
        /// <param name="first">The first object to compare.</param>
        /// <param name="second">The second object to compare.</param>
        /// <returns>True if values are equal.</returns>
        public static bool operator ==(IpkPackageDependency first, IpkPackageDependency second)
        {
            return first.Equals(second);
        }

        /// <summary>
        /// Determines whether the object is equal to the specified object.
        /// </summary>
        /// <param name="first">The first object to compare.</param>
        /// <param name="second">The second object to compare.</param>
        /// <returns>True if values are not equal.</returns>
        public static bool operator !=(IpkPackageDependency first, IpkPackageDependency second)
        {
            return !first.Equals(second);
        }
    }
}
