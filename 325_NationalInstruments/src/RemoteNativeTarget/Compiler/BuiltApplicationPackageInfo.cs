using NationalInstruments.Core;
using System;

namespace NationalInstruments.RemoteNativeTarget.Compiler
{
    /// <summary>
    /// Represents a Built Application that is currently installed on a target
    /// </summary>
    public struct BuiltApplicationPackageInfo : IEquatable<BuiltApplicationPackageInfo>
    {
        /// <summary>
        /// All fields are readonly and set only in the constructor, so an instance never changes
        /// after construction.
        /// </summary>
        private readonly string _componentName;
        private readonly string _packageName;
        private readonly Version _version;
        private readonly BuiltApplicationTrigger _trigger;

        /// <summary>
        /// Constructs a new BuiltApplicationPackageInfo
        /// </summary>
        /// <param name="componentName">Absolute path of the logical component for the package</param>
        /// <param name="packageName">Function name for the package</param>
        /// <param name="version">Version of the built application package</param>
        /// <param name="trigger">Trigger type for the built application package</param>
        public BuiltApplicationPackageInfo(string componentName, string packageName, Version version, BuiltApplicationTrigger trigger)
        {
            _componentName = componentName;
            _packageName = packageName;
            _version = version;
            _trigger = trigger;
        }

        /// <summary>
        /// Specifies the absolute path of the logical component from the LV project
        /// </summary>
        public string ComponentName => _componentName;

        /// <summary>
        /// Specifies the function name of the installed package
        /// </summary>
        public string PackageName => _packageName;

        /// <summary>
        /// Specifies the version of the installed package
        /// </summary>
        public Version Version => _version;

        /// <summary>
        /// Specifies the trigger reason of the installed package
        /// </summary>
        public BuiltApplicationTrigger Trigger => _trigger;

        /// <summary>
        /// IEquatable implementation. Returns true if all properties are equal.
        /// </summary>
        public bool Equals(BuiltApplicationPackageInfo other)
        {
            // String and Version equality compare by value, and Version's operator also handles
            // null on either side.
            return ComponentName == other.ComponentName && PackageName == other.PackageName && Version == other.Version && Trigger == other.Trigger;
        }

        /// <summary>
        /// IEquatable implementation. Returns true if all properties are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Null or a boxed value of another type returns false.
            if (!(obj is BuiltApplicationPackageInfo)) { return false; }

            return Equals((BuiltApplicationPackageInfo) obj);
        }

        /// <summary>
        /// IEquatable implementation. Returns a combined hash code of all properties.
        /// </summary>
        public override int GetHashCode()
        {
            // Combines in a fixed order of component, package, version and trigger, matching the
            // four properties Equals compares, so equal instances hash alike.
            return HashCodeHelper.CombineHashCodes(HashCodeHelper.CombineHashCodes(HashCodeHelper.CombineHashCodes(ComponentName.GetHashCode(), PackageName.GetHashCode()), Version.GetHashCode()), Trigger.GetHashCode());
        }

        /// <summary>
        /// IEquatable implementation. Equivalent to calling left.Equals(right)
        /// </summary>
        public static bool operator ==(BuiltApplicationPackageInfo left, BuiltApplicationPackageInfo right)
        {
            // Both operators delegate to Equals, so == and Equals always agree.
            return left.Equals(right);
        }

        /// <summary>
        /// IEquatable implementation. Equivalent to calling !left.Equals(right)
        /// </summary>
        public static bool operator !=(BuiltApplicationPackageInfo left, BuiltApplicationPackageInfo right)
        {
            return !left.Equals(right);
        }
    }
}
