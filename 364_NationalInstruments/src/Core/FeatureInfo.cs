using System;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Represents feature information.
    /// </summary>
    [Serializable]
    public class FeatureInfo : IEquatable<FeatureInfo>
    {
        /// <summary>
        /// Feature name.
        /// </summary>
        public string FeatureName { get; private set; }

        /// <summary>
        /// License name.
        /// </summary>
        public string LicenseName { get; private set; }

        /// <summary>
        /// License version.
        /// </summary>
        public string LicenseVersion { get; private set; }

        /// <summary>
        /// Creates a new instance of <see cref="FeatureInfo"/>.
        /// </summary>
        /// <param name="featureName">Feature name.</param>
        /// <param name="licenseName">License name.</param>
        /// <param name="licenseVersion">License version.</param>
        public FeatureInfo(string featureName, string licenseName, string licenseVersion)
        {
            // The values are not checked, so any of them can be null. GetHashCode handles that
            // case separately.
            FeatureName = featureName;
            LicenseName = licenseName;
            LicenseVersion = licenseVersion;
        }

        /// <summary>
        /// Creates a new instance of <see cref="FeatureInfo"/>.
        /// </summary>
        /// <param name="featureName">Feature name.</param>
        public FeatureInfo(string featureName) : this(featureName, string.Empty, string.Empty)
        { }

        /// <summary>
        /// Creates a new instance of <see cref="FeatureInfo"/>.
        /// </summary>
        public FeatureInfo() : this(string.Empty, string.Empty, string.Empty)
        { }

        /// <summary>
        /// Determines whether the specified System.Object is equal to the
        /// current System.Object.
        /// </summary>
        /// <param name="obj">The System.Object to compare with the current System.Object</param>
        /// <returns>
        /// true if the specified System.Object is equal to the current System.Object;
        /// otherwise, false.
        /// </returns>
        public override bool Equals(object obj)
        {
            var featureInfo = obj as FeatureInfo;
            // A non-FeatureInfo object turns into null here, and the typed Equals returns false
            // for null.
            return Equals(featureInfo);
        }

        /// <summary>
        /// Returns whether the two specified <see cref="FeatureInfo"/>s feature information are equal.
        /// </summary>
        /// <param name="other">The <see cref="FeatureInfo"/> to compare to.</param>
        /// <returns><c>true</c> if the two objects non-view related properties are equal; otherwise <c>false</c>.</returns>
        public bool Equals(FeatureInfo other)
        {
            if (other == null)
                return false;

            // String comparison here is ordinal and case-sensitive, so two records are equal only
            // when all three fields match exactly.
            return FeatureName == other.FeatureName && LicenseName == other.LicenseName && LicenseVersion == other.LicenseVersion;
        }

        /// <summary>
        /// ReferenceEquals is checked first so that null == null returns true without calling
        /// Equals on a null reference.
        /// </summary>
        public static bool operator ==(FeatureInfo first, FeatureInfo second)
        {
            // If both references point to the same object or both are null. This
            // check handles cases such as (null == null) and (anything == anything)
            if (ReferenceEquals(first, second))
            {
                return true;
            }

            // If one is null but not the other, return false. We use casts to Object to avoid recursion.
            if ((Object)first == null || (Object)second == null)
            {
                return false;
            }

            // All other cases are covered with our override of Equals
            return first.Equals(second);
        }

        public static bool operator !=(FeatureInfo first, FeatureInfo second)
        {
            // When first is null, the result is "not equal" unless second is also null.
            if ((Object)first == null)
                return (Object)second != null;

            return !first.Equals(second);
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>A hash code for the current System.Object.</returns>
        public override int GetHashCode()
        {
            // A null field falls back to the reference hash. Two equal records that both hold a
            // null can then hash differently.
            if (FeatureName == null || LicenseName == null || LicenseVersion == null)
                return base.GetHashCode();

            // The nesting order of CombineHashCodes sets the hash value, so changing it changes
            // the hashes of existing keys.
            return FeatureName.GetHashCode().CombineHashCodes(LicenseName.GetHashCode().CombineHashCodes(LicenseVersion.GetHashCode()));
        }
    }
}
