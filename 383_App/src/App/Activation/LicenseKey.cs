/*
 * Represents a license key made of a product name, a feature name and a three-part version. It is
 * built either from those parts or by parsing a full key string. Parsing uses a regex and falls
 * back to a supplied version when the key carries none. Equality and hashing compare product and
 * feature case-insensitively along with the version, and ignore the stored full key text.
 */
namespace App.Activation
{
    using NationalInstruments.LicenseManagement.Engine;
    using System;
    using System.Globalization;
    using System.Text.RegularExpressions;

    internal class LicenseKey
    {
        private string productName;
        private NationalInstruments.LicenseManagement.Engine.LicensingVersion version;
        private string featureName;
        private string fullKey;

        public LicenseKey(string productName, string featureName, NationalInstruments.LicenseManagement.Engine.LicensingVersion version)
        {
            this.SetProductName(productName);
            this.SetFeatureName(featureName);
            this.SetVersion(version);
            // The full key is the product, the feature and the version formatted from major, minor
            // and tiny, joined by the resource separator.
            this.SetFullKey(string.Join(Lookups.ResourceStrings.KeySeparator(), new string[] { productName, featureName, NationalInstruments.LicenseManagement.Engine.StringUtils.FormatInternal(Lookups.ResourceStrings.VersionFormat(), new object[] { version.Major, version.Minor, version.Tiny }) }));
        }

        public LicenseKey(string fullKey, NationalInstruments.LicenseManagement.Engine.LicensingVersion defaultVersion)
        {
            Match match = LicenseKeyPatterns.KeyRegex.Match(fullKey);
            // The group reads below rely on a successful match; a key that does not match is
            // passed to the assertion together with the key text.
            NationalInstruments.LicenseManagement.Engine.Logger.AssertTrue(match.Success, Lookups.ResourceStrings.KeyNotValid(), new object[] { fullKey });
            this.SetProductName(match.Groups[Lookups.ResourceStrings.GroupProduct()].Value);
            this.SetFeatureName(match.Groups[Lookups.ResourceStrings.GroupFeature()].Value);
            // The version part of the pattern is optional, so a key without it takes the caller's
            // default version.
            if (match.Groups[Lookups.ResourceStrings.GroupVersion()].Success)
            {
                // Invariant culture keeps parsing independent of the user's locale; a value beyond
                // the Int16 range throws OverflowException.
                short major = Convert.ToInt16(match.Groups[Lookups.ResourceStrings.GroupVersionMajor()].Value, CultureInfo.InvariantCulture);
                short minor = Convert.ToInt16(match.Groups[Lookups.ResourceStrings.GroupVersionMinor()].Value, CultureInfo.InvariantCulture);
                short tiny = Convert.ToInt16(match.Groups[Lookups.ResourceStrings.GroupVersionTiny()].Value, CultureInfo.InvariantCulture);
                this.SetVersion(new NationalInstruments.LicenseManagement.Engine.LicensingVersion(major, minor, tiny));
            }
            else
            {
                this.SetVersion(defaultVersion);
            }
            // The original text is kept as given, so a key parsed without a version keeps that
            // text even though Version returns the default.
            this.SetFullKey(fullKey);
        }

        public string ProductName() { return productName; }
        private void SetProductName(string value) { productName = value; }

        public string FeatureName() { return featureName; }
        private void SetFeatureName(string value) { featureName = value; }

        public NationalInstruments.LicenseManagement.Engine.LicensingVersion Version() { return version; }
        private void SetVersion(NationalInstruments.LicenseManagement.Engine.LicensingVersion value) { version = value; }

        public string FullKey() { return fullKey; }
        private void SetFullKey(string value) { fullKey = value; }


        /// <summary>
        /// Reference equality handles two nulls. A null left with a non-null right gives false, and
        /// every other pair goes to Equals.
        /// </summary>
        public static bool operator ==(LicenseKey left, LicenseKey right)
        {
            if (object.ReferenceEquals(left, right))
            {
                return true;
            }
            if (object.ReferenceEquals(left, null))
            {
                return false;
            }
            return left.Equals(right);
        }

        public static bool operator !=(LicenseKey left, LicenseKey right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            if (obj is LicenseKey)
            {
                LicenseKey other = obj as LicenseKey;
                // Ordinal case-insensitive comparison treats "Foo" and "FOO" as the same product.
                if (StringComparer.OrdinalIgnoreCase.Equals(this.ProductName(), other.ProductName()) && StringComparer.OrdinalIgnoreCase.Equals(this.FeatureName(), other.FeatureName()))
                {
                    return this.Version().Equals(other.Version());
                }
                return false;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // Hashes use the same case-insensitive comparer as Equals, so keys that compare equal
            // also hash equal.
            return StringComparer.OrdinalIgnoreCase.GetHashCode(this.ProductName()) ^ StringComparer.OrdinalIgnoreCase.GetHashCode(this.FeatureName()) ^ this.Version().GetHashCode();
        }

        public override string ToString()
        {
            // The text is rebuilt from the parts with the key format, so it can differ from
            // FullKey.
            return NationalInstruments.LicenseManagement.Engine.StringUtils.FormatInternal(Lookups.ResourceStrings.KeyFormat(), new object[] { this.ProductName(), this.FeatureName(), this.Version().Major, this.Version().Minor, this.Version().Tiny });
        }
    }
}
