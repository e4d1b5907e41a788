using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using NationalInstruments.ComponentEditor.PackageBuilder;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.Core;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Extension methods for the VelleviaPackageDistributionOutputTypeBase class.
    /// </summary>
    public static class VelleviaPackageDistributionOutputTypeBaseHelpers
    {
        /// <summary>
        /// Gets the package display name for the distribution output.
        /// </summary>
        /// <param name="distributionOutput">The distribution output.</param>
        /// <returns>The package display name.</returns>
        public static string GetPackageDisplayName(this DistributionOutput distributionOutput)
        { return distributionOutput.GetAttachedPropertyValue<string>(VelleviaPackageDistributionOutputTypeBase.PackageDisplayNamePropertySymbol); }

        /// <summary>
        /// Sets the package display name for the distribution output.
        /// </summary>
        /// <param name="distributionOutput">The distribution output.</param>
        /// <param name="packageDisplayName">The new package display name value.</param>
        public static void SetPackageDisplayName(this DistributionOutput distributionOutput, string packageDisplayName)
        { distributionOutput.SetAttachedPropertyValue(VelleviaPackageDistributionOutputTypeBase.PackageDisplayNamePropertySymbol, packageDisplayName); }

        /// <summary>
        /// Gets whether the package name will be overridden.
        /// </summary>
        /// <param name="distributionOutput">The distribution output.</param>
        /// <returns>True if the package name will be overridden in the build, false otherwise.</returns>
        public static bool GetOverrideVelleviaPackageName(this DistributionOutput distributionOutput)
        { return distributionOutput.GetAttachedPropertyValue<bool>(VelleviaPackageDistributionOutputTypeBase.OverrideVelleviaPackageNamePropertySymbol); }

        /// <summary>
        /// Sets whether the package name should be overriden.
        /// </summary>
        /// <param name="distributionOutput">The distribution output.</param>
        /// <param name="overridePackageName">True if the package name should be overridden in the build, false otherwise.</param>
        public static void SetOverrideVelleviaPackageName(this DistributionOutput distributionOutput, bool overridePackageName)
        { distributionOutput.SetAttachedPropertyValue(VelleviaPackageDistributionOutputTypeBase.OverrideVelleviaPackageNamePropertySymbol, overridePackageName); }

        /// <summary>
        /// Gets the custom VELLEVIA package name  for the distribution output.
        /// </summary>
        /// <param name="distributionOutput">The distribution output.</param>
        /// <returns>The custom VELLEVIA package name.</returns>
        public static string GetCustomVelleviaPackageName(this DistributionOutput distributionOutput)
        { return distributionOutput.GetAttachedPropertyValue<string>(VelleviaPackageDistributionOutputTypeBase.CustomVelleviaPackageNamePropertySymbol); }

        /// <summary>
        /// Sets the custom VELLEVIA package name for the distribution output.
        /// </summary>
        /// <param name="distributionOutput">The distribution output.</param>
        /// <param name="customVelleviaPackageName">The new custom VELLEVIA package name value.</param>
        public static void SetCustomVelleviaPackageName(this DistributionOutput distributionOutput, string customVelleviaPackageName)
        { distributionOutput.SetAttachedPropertyValue(VelleviaPackageDistributionOutputTypeBase.CustomVelleviaPackageNamePropertySymbol, customVelleviaPackageName); }

        /// <summary>
        /// Gets the package name that will be associated with the distribution output. If the package name is overridden,
        /// it returns the custom name. If company and product are set, it returns the VELLEVIA package name. Otherwise it
        /// builds a name that uses placeholders for the missing company or product.
        /// </summary>
        /// <param name="distributionOutput">The distribution output.</param>
        /// <returns>The package name.</returns>
        public static string GetPackageName(this DistributionOutput distributionOutput)
        {
            // Reads the override flag, custom name and definition fields under one read lock, so
            // they come from a single consistent model state.
            using (distributionOutput.AcquireModelReadLock())
            {
                // With the override on, the custom name is returned as is, without legalizing. It
                // may be null, its default.
                if (distributionOutput.GetOverrideVelleviaPackageName())
                {
                    var customPackageName = distributionOutput.GetCustomVelleviaPackageName();
                    return customPackageName;
                }

                // Only when both company and product are present is the real name, including the
                // major version, used.
                if (!string.IsNullOrEmpty(distributionOutput.DistributionDefinition.Company) &&
                    !string.IsNullOrEmpty(distributionOutput.DistributionDefinition.Product))
                {
                    return distributionOutput.GetVelleviaPackageName();
                }

                // Preview form: missing company or product become localized placeholders and the
                // version is left out. For example, with no company the name starts with the
                // company placeholder, legalized like the rest.
                return MakeVelleviaPackageName(distributionOutput, true, false);
            }
        }

        /// <summary>
        /// Sets the package name that will be associated with the distribution output.
        /// </summary>
        /// <param name="distributionOutput">The distribution output.</param>
        /// <param name="customVelleviaPackageName">The new custom VELLEVIA package name value.</param>
        public static void SetPackageName(this DistributionOutput distributionOutput, string customVelleviaPackageName)
        {
            // The custom name can only be changed while the override flag is on; otherwise this
            // throws and nothing is stored.
            using (distributionOutput.AcquireModelReadLock())
            {
                if (distributionOutput.GetOverrideVelleviaPackageName())
                {
                    distributionOutput.SetCustomVelleviaPackageName(customVelleviaPackageName);
                }
                else
                {
                    ExceptionGenerator.ThrowInvalidOperation("Cannot set package name because it is not being overridden");
                }
            }
        }

        /// <summary>
        /// Joins company, product, an optional target segment, the distribution name, the content
        /// type and optionally the major version with '-', then legalizes the result.
        /// </summary>
        private static string MakeVelleviaPackageName(DistributionOutput distributionOutput, bool useCompanyProductPlaceholders, bool includeVersion)
        {
            var distributionDefinition = distributionOutput.DistributionDefinition;

            var nameComponents = new List<string>();
            nameComponents.Add(useCompanyProductPlaceholders && string.IsNullOrEmpty(distributionDefinition.Company) ? LocalizedStrings.DistributionDocument_NamePreviewCompanyPlaceholder : distributionDefinition.Company);
            nameComponents.Add(useCompanyProductPlaceholders && string.IsNullOrEmpty(distributionDefinition.Product) ? LocalizedStrings.DistributionDocument_NamePreviewProductPlaceholder : distributionDefinition.Product);

            // Shared distributions omit the targeted-product segment. Others insert that enum's
            // ToString between product and distribution name.
            if (distributionDefinition.CurrentTargetedProductOrShared == TargetedProductOrShared.Shared)
            {
                // Example (shared): "My Co", "Tool_Kit", "Drivers", content type C, major 2 gives
                // "My Co-Tool_Kit-Drivers-C-2", which legalizes to "myco-toolkit-drivers-c-2".
                nameComponents.Add(distributionDefinition.DistributionName);
                nameComponents.Add(PackageBuildHelpers.GetDistributionContentTypeString(distributionDefinition.ContentType));
            }
            else
            {
                nameComponents.Add(distributionDefinition.CurrentTargetedProductOrShared.ToString());
                nameComponents.Add(distributionDefinition.DistributionName);
                nameComponents.Add(PackageBuildHelpers.GetDistributionContentTypeString(distributionDefinition.ContentType));
            }

            if (includeVersion)
            {
                // The invariant culture keeps the version digits independent of the user's locale.
                nameComponents.Add(distributionDefinition.Version.Major.ToString(CultureInfo.InvariantCulture));
            }

            // Legalizing happens after joining, so spaces or underscores inside any component are
            // also dropped; the '-' separators survive.
            return LegalizeName(string.Join("-", nameComponents));
        }

        /// <summary>
        /// Gets the package name to be used in the associated VELLEVIA package.
        /// </summary>
        /// <param name="distributionOutput">The distribution output.</param>
        /// <returns>The VELLEVIA package name.</returns>
        public static string GetVelleviaPackageName(this DistributionOutput distributionOutput)
        {
            // The override flag and custom name are read under one lock so they stay consistent
            // with each other.
            using (distributionOutput.AcquireModelReadLock())
            {
                if (distributionOutput.GetOverrideVelleviaPackageName())
                {
                    return distributionOutput.GetCustomVelleviaPackageName();
                }

                // Unlike GetPackageName, placeholders are never used here and the major version is
                // always appended.
                return MakeVelleviaPackageName(distributionOutput, false, true);
            }
        }

        /// <summary>
        /// Makes a package name legal, given we are setting this in the manifest package-name field.
        /// This takes a candidate name which might have all sorts of forbidden characters or underscores, and
        /// converts it to a legal name.
        /// </summary>
        /// <param name="name">The package name.</param>
        /// <returns>a legal package name</returns>
        private static string LegalizeName(string name)
        {
            // Only removes spaces and underscores and lowercases. Other characters pass through,
            // so the result can still fail HasValidVelleviaPackageName.
            return name.Replace(" ", string.Empty).Replace("_", string.Empty).ToLowerInvariant();
        }

        /// <summary>
        /// Gets the default provides string based on the distribution definition.
        /// </summary>
        /// <param name="distributionOutput">The distribution output.</param>
        /// <returns>the default provides string</returns>
        public static string GetDefaultProvides(this DistributionOutput distributionOutput)
        {
            // Fields are taken from the definition directly; null components join as empty text,
            // giving e.g. "-Prod-Dist".
            var distributionIdentity = distributionOutput.DistributionDefinition;
            // Example: company "Co", product "Prod", name "Dist" gives "Co-Prod-Dist". It is not
            // legalized, so case and spaces are kept.
            return string.Join("-", distributionIdentity.Company, distributionIdentity.Product, distributionIdentity.DistributionName);
        }

        /// <summary>
        /// Gets the provides string for the current distribution.
        /// </summary>
        /// <param name="distributionOutput">The distribution output.</param>
        /// <returns>the provides string</returns>
        public static string GetProvides(this DistributionOutput distributionOutput)
        {
            // Returns the stored value, which is empty by default; this does not fall back to
            // GetDefaultProvides.
            return distributionOutput.GetAttachedPropertyValue<string>(VelleviaPackageDistributionOutputTypeBase.ProvidesPropertySymbol);
        }

        /// <summary>
        /// Sets the provides string for the current distribution.
        /// </summary>
        /// <param name="distributionOutput">The distribution output.</param>
        /// <param name="provides">the new provides string</param>
        public static void SetProvides(this DistributionOutput distributionOutput, string provides)
        {
            distributionOutput.SetAttachedPropertyValue(VelleviaPackageDistributionOutputTypeBase.ProvidesPropertySymbol, provides);
        }

        /// <summary>
        /// Gets the maintainer name for this distribution
        /// </summary>
        /// <param name="distributionOutput">The distribution output.</param>
        /// <returns>The maintainer name</returns>
        public static string GetMaintainerName(this DistributionOutput distributionOutput)
        {
            return distributionOutput.GetAttachedPropertyValue<string>(VelleviaPackageDistributionOutputTypeBase.MaintainerNamePropertySymbol);
        }

        /// <summary>
        /// Sets the maintainer name for this distribution
        /// </summary>
        /// <param name="distributionOutput">The distribution output.</param>
        /// <param name="maintainerName">The new maintainer name</param>
        public static void SetMaintainerName(this DistributionOutput distributionOutput, string maintainerName)
        {
            distributionOutput.SetAttachedPropertyValue(VelleviaPackageDistributionOutputTypeBase.MaintainerNamePropertySymbol, maintainerName);
        }

        /// <summary>
        /// Gets the maintainer email for this distribution
        /// </summary>
        /// <param name="distributionOutput">The distribution output.</param>
        /// <returns>The maintainer email</returns>
        public static string GetMaintainerEmail(this DistributionOutput distributionOutput)
        {
            return distributionOutput.GetAttachedPropertyValue<string>(VelleviaPackageDistributionOutputTypeBase.MaintainerEmailPropertySymbol);
        }

        /// <summary>
        /// Sets the maintainer email for this distribution
        /// </summary>
        /// <param name="distributionOutput">The distribution output.</param>
        /// <param name="maintainerEmail">The new maintainer email</param>
        public static void SetMaintainerEmail(this DistributionOutput distributionOutput, string maintainerEmail)
        {
            distributionOutput.SetAttachedPropertyValue(VelleviaPackageDistributionOutputTypeBase.MaintainerEmailPropertySymbol, maintainerEmail);
        }

        /// <summary>
        /// Gets the homepage for this distribution.
        /// </summary>
        /// <param name="distributionOutput">The distribution output.</param>
        /// <returns>The homepage.</returns>
        public static string GetHomepage(this DistributionOutput distributionOutput)
        { return distributionOutput.GetAttachedPropertyValue<string>(VelleviaPackageDistributionOutputTypeBase.HomepagePropertySymbol); }

        /// <summary>
        /// Sets the homepage for this distribution.
        /// </summary>
        /// <param name="distributionOutput">The distribution output.</param>
        /// <param name="homepage">The new homepage.</param>
        public static void SetHomepage(this DistributionOutput distributionOutput, string homepage)
        { distributionOutput.SetAttachedPropertyValue(VelleviaPackageDistributionOutputTypeBase.HomepagePropertySymbol, homepage); }

        /// <summary>
        /// Gets the DistributionCategory value for this distribution.
        /// </summary>
        /// <param name="distributionOutput">The distribution output.</param>
        /// <returns>The DistributionCategory.</returns>
        public static DistributionCategory GetDistributionCategory(this DistributionOutput distributionOutput)
        {
            // The value is stored through the enum serializer, so unsupported categories can still
            // be read back if they were saved.
            return distributionOutput.GetAttachedPropertyValue<DistributionCategory>(VelleviaPackageDistributionOutputTypeBase.DistributionCategoryPropertySymbol);
        }

        /// <summary>
        /// Sets the DistributionCategory value for this distribution.
        /// </summary>
        /// <param name="distributionOutput">The distribution output.</param>
        /// <param name="distributionCategory">The new DistributionCategory</param>
        public static void SetDistributionCategory(this DistributionOutput distributionOutput, DistributionCategory distributionCategory)
        {
            distributionOutput.SetAttachedPropertyValue(VelleviaPackageDistributionOutputTypeBase.DistributionCategoryPropertySymbol, distributionCategory);
        }

        /// <summary>
        /// Checks is the package name in the distribution definition matches what is required by VELLEVIA
        /// </summary>
        /// <param name="distributionOutput">The distribution output.</param>
        /// <returns><c>true</c> if package name is valid, <c>false</c> otherwise</returns>
        public static bool HasValidVelleviaPackageName(this DistributionOutput distributionOutput)
        {
            // The first character must be a lowercase letter or digit, followed by at least two of
            // [a-z0-9.+-], so the minimum length is 3. For example, "abc" and "a.b" match, while
            // "ab" or "-abc" do not.
            const string regexString = "^[a-z0-9][a-z0-9.+-]{2,}$";
            var packageNameRegex = new Regex(regexString);

            // Checks the name that goes into the manifest, which may be the unlegalized custom
            // name when the override is on.
            var packageName = distributionOutput.GetVelleviaPackageName();
            // The null/empty check comes first because Regex.IsMatch throws on null, and a null
            // custom name is possible.
            return !string.IsNullOrEmpty(packageName) && packageNameRegex.IsMatch(packageName);
        }
    }
}
