using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.ComponentEditor.PackageBuilder;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.DynamicProperties;
using NationalInstruments.FeatureToggles;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.UserAccount;
using Xn = System.Xml.Linq.XName;
using Xd = System.Xml.Linq.XDocument;
using Xe = System.Xml.Linq.XElement;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Provides base class for VELLEVIA package based distribution output types 
    /// </summary>
    [InheritedExposeAttachedProperties(typeof(VelleviaPackageDistributionOutputTypeBase), GComponentSchema.XmlNamespace, 
        new[] { @"DistributionOutputType:NiPackage", VelleviaPackageInstallerDistributionOutputType.Identifier })]
    public abstract class VelleviaPackageDistributionOutputTypeBase : DistributionOutputTypeBase, IDistributionDefinitionInitializer, IFirstComponentAddedInitializer
    {
        #region Properties

        /// <summary>
        /// The name of the <see cref="PackageDisplayNamePropertySymbol"/>.
        /// </summary>
        public const string PackageDisplayNamePropertyName = "PackageDisplayName";

        /// <summary>
        /// The default value for <see cref="PackageDisplayNamePropertySymbol"/>.
        /// </summary>
        public static readonly string PackageDisplayNameDefaultValue = string.Empty;

        /// <summary>
        /// The <see cref="PropertySymbol"/> for the property that represents the packageDisplayNamename value.
        /// </summary>
        public static readonly PropertySymbol PackageDisplayNamePropertySymbol = ExposeEnlistedDistributionOutputProperty(Xn.Get(PackageDisplayNamePropertyName, GComponentSchema.XmlNamespace),
            PropertySerializers.StringSerializer, EnlistAttachedPropertyChanged, PackageDisplayNameDefaultValue, typeof(string));

        /// <summary>
        /// The name of the <see cref="OverrideVelleviaPackageNamePropertySymbol"/>.
        /// </summary>
        public const string OverrideVelleviaPackageNamePropertyName = "OverrideVelleviaPackageName";

        /// <summary>
        /// The default value for <see cref="OverrideVelleviaPackageNamePropertySymbol"/>.
        /// </summary>
        public const bool OverrideVelleviaPackageNameDefaultValue = false;

        /// <summary>
        /// The <see cref="PropertySymbol"/> for the property that represents the overridePackageName value.
        /// </summary>
        public static readonly PropertySymbol OverrideVelleviaPackageNamePropertySymbol = ExposeEnlistedDistributionOutputProperty(Xn.Get(OverrideVelleviaPackageNamePropertyName, GComponentSchema.XmlNamespace),
            PropertySerializers.BooleanSerializer, EnlistAttachedPropertyChanged, OverrideVelleviaPackageNameDefaultValue, typeof(bool));

        /// <summary>
        /// The name of the <see cref="CustomVelleviaPackageNamePropertySymbol"/>.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1707:IdentifiersShouldNotContainUnderscores", Justification = "Match the schema rules name")]
        public const string CustomVelleviaPackageNamePropertyName = "CustomVelleviaPackageName";

        /// <summary>
        /// The default value for <see cref="CustomVelleviaPackageNamePropertySymbol"/>.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1707:IdentifiersShouldNotContainUnderscores", Justification = "Match the name format")]
        public const string CustomVelleviaPackageNameDefaultValue = null;

        /// <summary>
        /// The <see cref="PropertySymbol"/> for the property that represents the customVelleviaPackageName value.
        /// </summary>
        public static readonly PropertySymbol CustomVelleviaPackageNamePropertySymbol = ExposeEnlistedDistributionOutputProperty(Xn.Get(CustomVelleviaPackageNamePropertyName, GComponentSchema.XmlNamespace),
            PropertySerializers.StringSerializer, EnlistAttachedPropertyChanged, CustomVelleviaPackageNameDefaultValue, typeof(string));

        /// <summary>
        /// The name of the <see cref="ProvidesPropertySymbol"/>.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1707:IdentifiersShouldNotContainUnderscores", Justification = "Match the name format")]
        public const string ProvidesPropertyName = "Provides";

        /// <summary>
        /// The default value for <see cref="ProvidesPropertySymbol"/>.
        /// </summary>
        public static readonly string ProvidesDefaultValue = string.Empty;

        /// <summary>
        /// The <see cref="PropertySymbol"/> for the property that represents the provides value.
        /// </summary>
        public static readonly PropertySymbol ProvidesPropertySymbol = ExposeEnlistedDistributionOutputProperty(Xn.Get(ProvidesPropertyName, GComponentSchema.XmlNamespace),
            PropertySerializers.StringSerializer, EnlistAttachedPropertyChanged, ProvidesDefaultValue, typeof(string));

        /// <summary>
        /// The name of the <see cref="MaintainerNamePropertySymbol"/>.
        /// </summary>
        public const string MaintainerNamePropertyName = "MaintainerName";

        /// <summary>
        /// The default value for <see cref="MaintainerNamePropertySymbol"/>.
        /// </summary>
        public static readonly string MaintainerNameDefaultValue = string.Empty;

        /// <summary>
        /// The <see cref="PropertySymbol"/> for the property that represents the maintainerName value.
        /// </summary>
        public static readonly PropertySymbol MaintainerNamePropertySymbol = ExposeEnlistedDistributionOutputProperty(Xn.Get(MaintainerNamePropertyName, GComponentSchema.XmlNamespace),
            PropertySerializers.StringSerializer, EnlistAttachedPropertyChanged, MaintainerNameDefaultValue, typeof(string));

        /// <summary>
        /// The name of the <see cref="MaintainerEmailPropertySymbol"/>.
        /// </summary>
        public const string MaintainerEmailPropertyName = "MaintainerEmail";

        /// <summary>
        /// The default value for <see cref="MaintainerEmailPropertySymbol"/>.
        /// </summary>
        public static readonly string MaintainerEmailDefaultValue = string.Empty;

        /// <summary>
        /// The <see cref="PropertySymbol"/> for the property that represents the maintainerEmail value.
        /// </summary>
        public static readonly PropertySymbol MaintainerEmailPropertySymbol = ExposeEnlistedDistributionOutputProperty(Xn.Get(MaintainerEmailPropertyName, GComponentSchema.XmlNamespace),
            PropertySerializers.StringSerializer, EnlistAttachedPropertyChanged, MaintainerEmailDefaultValue, typeof(string));

        /// <summary>
        /// The name of the <see cref="HomepagePropertySymbol"/>.
        /// </summary>
        public const string HomepagePropertyName = "Homepage";

        /// <summary>
        /// The default value for <see cref="HomepagePropertySymbol"/>.
        /// </summary>
        public const string HomepageDefaultValue = null;

        /// <summary>
        /// The <see cref="PropertySymbol"/> for the property that represents the homepage value.
        /// </summary>
        public static readonly PropertySymbol HomepagePropertySymbol = ExposeEnlistedDistributionOutputProperty(Xn.Get(HomepagePropertyName, GComponentSchema.XmlNamespace),
            PropertySerializers.StringSerializer, EnlistAttachedPropertyChanged, HomepageDefaultValue, typeof(string));

        /// <summary>
        /// The name of the <see cref="DistributionCategoryPropertySymbol"/>.
        /// </summary>
        public const string DistributionCategoryPropertyName = "DistributionCategory";

        /// <summary>
        /// The default value for <see cref="DistributionCategoryPropertySymbol"/>.
        /// </summary>
        public const DistributionCategory DistributionCategoryDefaultValue = DistributionCategory.Addon;

        /// <summary>
        /// The <see cref="PropertySymbol"/> for the property that represents the distributionCategory value.
        /// </summary>
        public static readonly PropertySymbol DistributionCategoryPropertySymbol = ExposeEnlistedDistributionOutputProperty(Xn.Get(DistributionCategoryPropertyName, GComponentSchema.XmlNamespace),
            PropertySerializers.CreateEnumSerializer<DistributionCategory>(), EnlistAttachedPropertyChanged, DistributionCategoryDefaultValue, typeof(DistributionCategory));


        /// <summary>
        /// An enumeration of the distribution categories that may be shown in the UI.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<DistributionCategory> SupportedCategories
        {
            // Re-evaluated on every enumeration, in the order GetEnumValues returns them (sorted
            // by value). Categories whose readiness attribute is not allowed are left out, so the
            // UI list can be shorter than the enum.
            get
            {
                foreach (var distributionCategory in typeof(DistributionCategory).GetEnumValues().Cast<DistributionCategory>().
                    Where(value => CodeReadinessAttributeHelpers.HasAllowedReadiness(value)))
                {
                    yield return distributionCategory;
                }
            }
        }
        #endregion

        /// <summary>
        /// Extension hook called when a new distribution document is created. This method is called strictly before the
        /// document exists and could have any number of source files associated with it. <seealso cref="DistributionDefinition.EnableDistributionOutput"/>
        /// </summary>
        /// <param name="distributionDefinition">The document being created.</param>
        /// <param name="isForNewDefinition">If true, this distribution definition is new to the project file being edited; a prior distribution definition
        /// did not exist. Only a definition argument is passed so that this can be called before the model is attached.</param>
        public void InitializeDefinition(DistributionDefinition distributionDefinition, bool isForNewDefinition)
        {
            // The defaults inside the first block apply only to brand-new definitions. The
            // package-name fix-up after it runs for every definition, new or loaded.
            var distributionOutput = distributionDefinition.DistributionOutput;
            if (isForNewDefinition)
            {
                if (ComponentEditorFeatureToggles.IsDistributionDocumentAutopopulateFeatureEnabled)
                {
                    // This a new distribution being added. Set defaults based on the host and distribution 
                    distributionOutput.SetPackageDisplayName(distributionDefinition.DistributionName);

                    // If there is no user info provider, or it has no user info, maintainer name
                    // and email keep their empty defaults.
                    IQueryService applicationService = distributionDefinition.Host.GetSharedExportedValue<IApplicationFeatureSet>();
                    QueryResult<IUserInfoProvider> queryResult = applicationService.QueryService<IUserInfoProvider>();
                    UserInfo userInfo = queryResult.FirstOrDefault()?.UserInfo;
                    if (userInfo != null)
                    {
                        // Maintainer name must be set before the default package name is built
                        // below, because MakeDefaultVelleviaPackageName uses it as the first section.
                        distributionOutput.SetMaintainerName(userInfo.CompanyName);
                        distributionOutput.SetMaintainerEmail(userInfo.Email);
                    }
                }

                if (ComponentEditorFeatureToggles.IsDistributionDocumentUxImprovementsFeatureEnabled)
                {
                    var customVelleviaPackageName = distributionOutput.GetCustomVelleviaPackageName();
                    // A custom name that is already present is kept. Only a null or empty one is
                    // replaced by the derived default.
                    if (string.IsNullOrEmpty(customVelleviaPackageName))
                    {
                        var packageName = MakeDefaultVelleviaPackageName(distributionOutput);
                        distributionOutput.SetPackageName(packageName);
                    }
                }

                // Category follows content type: source gives Addon and binary gives Application.
                // Any other content type throws, which ends initialization before the fix-up
                // below.
                switch (distributionDefinition.ContentType)
                {
                    case DistributionContentType.Source:
                        distributionOutput.SetDistributionCategory(DistributionCategory.Addon);
                        break;
                    case DistributionContentType.Binary:
                        distributionOutput.SetDistributionCategory(DistributionCategory.Application);
                        break;
                    default:
                        throw new InvalidOperationException($"Unrecognized content type: {distributionDefinition.ContentType}");
                }
            }

            // Fix up the VelleviaPackageName if necessary. This will take care of cases where a definition is created without a
            // distribution initializer, like Distribution Definition files. Ultimately, this concept should be cleaned up
            // completely, but this will take care of data loss scenarios caused by this with saving. In the future, we should
            // roll back as much of 'MakeVelleviaPackageName' and 'OverrideVelleviaPackageName' as possible.
            // See WCR #1217554 for more.
            if (ComponentEditorFeatureToggles.IsDistributionDocumentUxImprovementsFeatureEnabled)
            {
                // With the UX toggle on, this is the stored custom name when the override is set
                // or when company and product are both filled. Otherwise it is a generated name
                // with placeholders for the empty parts.
                string packageName = distributionOutput.GetPackageName();
                // A missing name is regenerated from company, product, distribution name, content
                // type and major version, but only while the override is not set.
                if (packageName == null && distributionOutput.GetOverrideVelleviaPackageName() == false)
                {
                    packageName = VelleviaPackageDistributionOutputTypeBaseHelpers.MakeVelleviaPackageName(distributionOutput, false, true);
                }
                // A name that starts with the company placeholder, or has the product placeholder
                // second, is stored as null. This keeps placeholder text from being saved as a
                // real package name.
                if (DoesPackageNameContainPlaceholders(packageName))
                {
                    packageName = null;
                }

                // The write is wrapped in a transaction marked NonUser, separate from user edits.
                // The UX toggle is on here, so SetPackageName stores the value instead of failing.
                using (var transaction = distributionOutput.TransactionManager.BeginTransaction(@"Fix up VELLEVIA PackageName", TransactionPurpose.NonUser))
                {
                    distributionOutput.SetPackageName(packageName);
                    transaction.CommitAndDiscardUnsafely();
                }
            }
        }

        // Builds '<maintainer>-<project file name>[count]' and formats it. Example: maintainer 'My
        // Maker' and project 'Test_App.lvproj' holding 3 distribution definitions give 'My
        // Maker-Test_App3', formatted to 'mymaker-testapp3'. With no maintainer and no project the
        // result is an empty string, not null.
        private static string MakeDefaultVelleviaPackageName(DistributionOutput distributionOutput)
        {
            var sections = new List<string>();
            var maintainerName = distributionOutput.GetMaintainerName();
            if (!string.IsNullOrEmpty(maintainerName))
            {
                sections.Add(maintainerName);
            }

            var projectEnvoy = Project.GetProject(distributionOutput);
            if (projectEnvoy != null)
            {
                var projectNameSection = LongPath.GetFileNameWithoutExtension(projectEnvoy.ProjectFileName);
                // The suffix is the total number of distribution definitions in the project file,
                // not a per-definition index. A project with a single definition gets no suffix.
                var countDistributionDefinitions = projectEnvoy.EnvoysInSourceFile.Count(e => e.ModelDefinitionType == DistributionDefinition.ModelDefinitionTypeKeyword);
                if (countDistributionDefinitions > 1)
                {
                    projectNameSection += countDistributionDefinitions.ToString(System.Globalization.CultureInfo.InvariantCulture);
                }
                sections.Add(projectNameSection);
            }

            return VelleviaPackageDistributionOutputTypeBaseHelpers.FormatPackageName(string.Join("-", sections));
        }

        // Only the first two dash-separated sections are checked, by exact case-sensitive
        // comparison with the localized placeholder strings. A null or empty name never counts as
        // containing a placeholder.
        private static bool DoesPackageNameContainPlaceholders(string packageName)
        {
            bool containsPlaceholder = false;
            if (!string.IsNullOrEmpty(packageName))
            {
                // A dash inside a company or product value shifts which sections are compared.
                var packageNameSections = packageName.Split('-');
                containsPlaceholder = packageNameSections[0] == LocalizedStrings.DistributionDocument_NamePreviewCompanyPlaceholder;
                if (!containsPlaceholder && packageNameSections.Length > 1)
                {
                    containsPlaceholder = packageNameSections[1] == LocalizedStrings.DistributionDocument_NamePreviewProductPlaceholder;
                }
            }
            return containsPlaceholder;
        }

        /// <summary>
        /// Extension hook called when a first component is being added to a distribution document (outside transactions, but before the insertion).
        /// </summary>
        /// <param name="distributionDefinition">The distribution document.</param>
        /// <param name="componentEnvoy">The first component.</param>
        public void FirstComponentAddedAndResolved(DistributionDefinition distributionDefinition, Envoy componentEnvoy)
        {
            // Only source distributions are moved to Addon here. Binary distributions keep their
            // category, and a null component changes nothing.
            if (componentEnvoy != null && distributionDefinition.ContentType == DistributionContentType.Source)
            {
                distributionDefinition.DistributionOutput.SetDistributionCategory(DistributionCategory.Addon);
            }
        }
    }

    /// <summary>
    /// Provides static helper methods for the VelleviaPackageDistributionOutputTypeBase classes
    /// </summary>
    public static class VelleviaPackageDistributionOutputTypeBaseHelpers
    {
        /// <summary>
        /// Get the Package Display Name attached property value.
        /// </summary>
        /// <param name="distributionOutput">The distribution output.</param>
        public static string GetPackageDisplayName(this DistributionOutput distributionOutput)
        {
            return distributionOutput.GetAttachedPropertyValue<string>(VelleviaPackageDistributionOutputTypeBase.PackageDisplayNamePropertySymbol);
        }

        /// <summary>
        /// <para>Sets the Package Display Name attached property value.</para>
        /// </summary>
        /// <param name="distributionOutput">The distribution output.</param>
        /// <param name="packageDisplayName">The value to assign.</param>
        public static void SetPackageDisplayName(this DistributionOutput distributionOutput, string packageDisplayName)
        {
            distributionOutput.SetAttachedPropertyValue(VelleviaPackageDistributionOutputTypeBase.PackageDisplayNamePropertySymbol, packageDisplayName);
        }

        /// <summary>
        /// Get the override VELLEVIA package name attached property value.
        /// </summary>
        /// <param name="distributionOutput">The distribution output.</param>
        public static bool GetOverrideVelleviaPackageName(this DistributionOutput distributionOutput)
        {
            return distributionOutput.GetAttachedPropertyValue<bool>(VelleviaPackageDistributionOutputTypeBase.OverrideVelleviaPackageNamePropertySymbol);
        }

        /// <summary>
        /// <para>Sets the override VELLEVIA package name attached property value.</para>
        /// </summary>
        /// <param name="distributionOutput">The distribution output.</param>
        /// <param name="overridePackageName">The value to assign.</param>
        public static void SetOverrideVelleviaPackageName(this DistributionOutput distributionOutput, bool overridePackageName)
        {
            distributionOutput.SetAttachedPropertyValue(VelleviaPackageDistributionOutputTypeBase.OverrideVelleviaPackageNamePropertySymbol, overridePackageName);
        }

        /// <summary>
        /// Get the custom VELLEVIA package name attached property value.
        /// </summary>
        /// <param name="distributionOutput">The distribution output.</param>
        public static string GetCustomVelleviaPackageName(this DistributionOutput distributionOutput)
        {
            return distributionOutput.GetAttachedPropertyValue<string>(VelleviaPackageDistributionOutputTypeBase.CustomVelleviaPackageNamePropertySymbol);
        }

        /// <summary>
        /// <para>Sets the custom VELLEVIA package name attached property value.</para>
        /// </summary>
        /// <param name="distributionOutput">The distribution output.</param>
        /// <param name="customVelleviaPackageName">The value to assign.</param>
        public static void SetCustomVelleviaPackageName(this DistributionOutput distributionOutput, string customVelleviaPackageName)
        {
            distributionOutput.SetAttachedPropertyValue(VelleviaPackageDistributionOutputTypeBase.CustomVelleviaPackageNamePropertySymbol, customVelleviaPackageName);
        }

        /// <summary>
        /// Get the calculated VELLEVIA package name for the distribution output.
        /// </summary>
        /// <param name="distributionOutput">The distribution output.</param>
        public static string GetPackageName(this DistributionOutput distributionOutput)
        {
            // Precedence: with the override set, the custom name is returned as stored, possibly
            // null. With company and product both set, GetVelleviaPackageName decides. Otherwise a
            // name is generated with placeholders for the missing parts and without a version.
            using (distributionOutput.AcquireModelReadLock())
            {
                if (distributionOutput.GetOverrideVelleviaPackageName())
                {
                    return distributionOutput.GetCustomVelleviaPackageName();
                }
                else if (!string.IsNullOrEmpty(distributionOutput.DistributionDefinition.Company) && !string.IsNullOrEmpty(distributionOutput.DistributionDefinition.Product))
                {
                    return distributionOutput.GetVelleviaPackageName();
                }
                else
                {
                    return MakeVelleviaPackageName(distributionOutput, true, false);
                }
            }
        }

        /// <summary>
        /// Set the calculated VELLEVIA package name if feature is enabled or override is set.
        /// </summary>
        /// <param name="distributionOutput">The distribution output.</param>
        /// <param name="customVelleviaPackageName">The value to assign if override is set.</param>
        public static void SetPackageName(this DistributionOutput distributionOutput, string customVelleviaPackageName)
        {
            using (distributionOutput.AcquireModelReadLock())
            {
                // Storing is allowed only while the UX toggle is on or the override is set.
                // Otherwise ThrowInvalidOperation is called and nothing is stored.
                if (ComponentEditorFeatureToggles.IsDistributionDocumentUxImprovementsFeatureEnabled ||
                    distributionOutput.GetOverrideVelleviaPackageName())
                {
                    distributionOutput.SetCustomVelleviaPackageName(customVelleviaPackageName);
                }
                else
                {
                    ExceptionGenerator.ThrowInvalidOperation(@"Cannot set package name because it is not being overridden");
                }
            }
        }

        /// <summary>
        /// Null, empty and one-character names are rejected before the pattern check. This is
        /// looser than HasValidVelleviaPackageName, which also requires lowercase and at least three
        /// characters.
        /// </summary>
        internal static bool IsValidPackageName(string packageName)
        {
            var isValid = !string.IsNullOrEmpty(packageName) && packageName.Length > 1;
            if (isValid)
            {
                // A valid package name must begin with an alphabetical or numeric character, i.e. [a-zA-Z0-9]
                // After the first character, we allow for alphabetical/numeric (as above), periods, dashes, hyphen and plus
                // These so-called Debian package rules are used to maintain consistency across all Linux package managers.
                // Actually, RPM packages come very close to Debian, with slightly larger character frame.
                // See:
                // http://www.debian.org/doc/debian-policy/ch-controlfields.html
                // http://fedoraproject.org/wiki/Packaging/NamingGuidelines
                // http://en.opensuse.org/openSUSE:Package_naming_guidelines
                var regex = new System.Text.RegularExpressions.Regex("^[a-zA-Z0-9][a-zA-Z0-9.+-]+\\z"); // Supports unicode; don't use \w
                isValid = regex.IsMatch(packageName);
            }

            return isValid;
        }

        /// <summary>
        /// Given the desired input on how to create the package name, produce something that resembles
        /// an appropriate distribution identifier. This roughly embodies the guidance on debian naming,
        /// https://wiki.debian.org/Naming and http://www.debian.org/doc/debian-policy/ch-controlfields.html.
        /// </summary>
        /// <param name="distributionOutput">Distribution definition on which the name is being generated.</param>
        /// <param name="useCompanyProductPlaceholders">Whether or not Placeholders should be used if the company/product is not filled in.</param>
        /// <param name="includeVersion">Whether or not to include the major version number.</param>
        [Obsolete(@"This method is to be retired once transition to new UX is permanently enabled.")]
        internal static string MakeVelleviaPackageName(DistributionOutput distributionOutput, bool useCompanyProductPlaceholders, bool includeVersion)
        {
            // Joins company, product, target (left out for Product), distribution name, content
            // type string and, optionally, the major version with '-', then formats the result.
            // Example: company 'Foo Co', product 'Bar', target Product, name 'Core_Lib' and
            // version 2.1 give 'Foo Co-Bar-Core_Lib-<type>-2', formatted to
            // 'fooco-bar-corelib-<type>-2', where <type> is the content type string.
            DistributionDefinition distributionDefinition = distributionOutput.DistributionDefinition;

            var elements = new List<string>();
            // When placeholders are asked for, an empty company or product becomes the localized
            // placeholder.
            elements.Add(useCompanyProductPlaceholders && string.IsNullOrEmpty(distributionDefinition.Company) ? LocalizedStrings.DistributionDocument_NamePreviewCompanyPlaceholder : distributionDefinition.Company);
            elements.Add(useCompanyProductPlaceholders && string.IsNullOrEmpty(distributionDefinition.Product) ? LocalizedStrings.DistributionDocument_NamePreviewProductPlaceholder : distributionDefinition.Product);
            switch (distributionDefinition.CurrentTargetedProductOrShared)
            {
                case ProductOrShared.Product:
                    // Don't include LabVIEW in the identifier
                    elements.Add(distributionDefinition.DistributionName);
                    elements.Add(distributionDefinition.ContentType.GetDistributionContentTypeString());
                    break;
                default:
                    // For any target other than Product, the enum member name is inserted before
                    // the distribution name.
                    elements.Add(distributionDefinition.CurrentTargetedProductOrShared.ToString());
                    elements.Add(distributionDefinition.DistributionName);
                    elements.Add(distributionDefinition.ContentType.GetDistributionContentTypeString());
                    break;
            }

            if (includeVersion)
            {
                // Only the major version is used. Invariant culture keeps the digits independent
                // of the user's locale.
                elements.Add(distributionDefinition.Version.Major.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            var result = String.Join(@"-", elements);
            return FormatPackageName(result);
        }

        /// <summary>
        /// Gets the VELLEVIA package name for the distribution output.
        /// </summary>
        /// <param name="distributionOutput">The distribution output.</param>
        public static string GetVelleviaPackageName(this DistributionOutput distributionOutput)
        {
            using (distributionOutput.AcquireModelReadLock())
            {
                // With the UX toggle on or the override set, the stored custom name is returned,
                // possibly null. Otherwise the name is regenerated on every call and any stored
                // custom name is ignored.
                if (ComponentEditorFeatureToggles.IsDistributionDocumentUxImprovementsFeatureEnabled ||
                    distributionOutput.GetOverrideVelleviaPackageName())
                {
                    return distributionOutput.GetCustomVelleviaPackageName();
                }
                else
                {
                    return MakeVelleviaPackageName(distributionOutput, false, true);
                }
            }
        }

        /// <summary>
        /// Format a package name to adhere to package naming specifications. This will be a lower case
        /// string with all spaces and underscores removed.
        /// </summary>
        internal static string FormatPackageName(string name)
        {
            // Null stays null. Only spaces and underscores are removed; other characters pass
            // through unchanged. Example: 'My_Pkg Name' becomes 'mypkgname'.
            return name?.Replace(@" ", string.Empty)?.Replace(@"_", string.Empty)?.ToLowerInvariant();
        }

        /// <summary>
        /// Get the default Provides attribute based on the Definition file's Company, Product and Distribution Name.
        /// </summary>
        /// <param name="distributionOutput">The distribution output.</param>
        public static string GetDefaultProvides(this DistributionOutput distributionOutput)
        {
            DistributionDefinition distributionDefinition = distributionOutput.DistributionDefinition;
            // The result is not passed through FormatPackageName, so case and spaces are kept. A
            // null part becomes empty: no company, product 'Bar' and name 'Lib' give '-Bar-Lib'.
            return string.Join(@"-", distributionDefinition.Company, distributionDefinition.Product, distributionDefinition.DistributionName);
        }

        internal static string GetDefaultDescription(this DistributionOutput distributionOutput)
        {
            // Requires a referencing envoy that belongs to a project. An empty maintainer still
            // leaves the separating space, giving e.g. ' TestApp'.
            var projectName = LongPath.GetFileNameWithoutExtension(distributionOutput.DistributionDefinition.ReferencingEnvoy.Project.ProjectFileName);
            return distributionOutput.GetMaintainerName() + @" " + projectName;
        }

        /// <summary>
        /// Get the Provides attached property value.
        /// </summary>
        /// <param name="distributionOutput">The distribution output.</param>
        public static string GetProvides(this DistributionOutput distributionOutput)
        {
            return distributionOutput.GetAttachedPropertyValue<string>(VelleviaPackageDistributionOutputTypeBase.ProvidesPropertySymbol);
        }

        /// <summary>
        /// Sets the Provides attached property value.
        /// </summary>
        /// <param name="distributionOutput">The distribution output.</param>
        /// <param name="provides">The value to assign.</param>
        public static void SetProvides(this DistributionOutput distributionOutput, string provides)
        {
            distributionOutput.SetAttachedPropertyValue(VelleviaPackageDistributionOutputTypeBase.ProvidesPropertySymbol, provides);
        }

        /// <summary>
        /// Get the Maintainer Name attached property value.
        /// </summary>
        /// <param name="distributionOutput">The distribution output.</param>
        public static string GetMaintainerName(this DistributionOutput distributionOutput)
        {
            return distributionOutput.GetAttachedPropertyValue<string>(VelleviaPackageDistributionOutputTypeBase.MaintainerNamePropertySymbol);
        }

        /// <summary>
        /// Sets the Maintainer Name attached property value.
        /// </summary>
        /// <param name="distributionOutput">The distribution output.</param>
        /// <param name="maintainerName">The value to assign.</param>
        public static void SetMaintainerName(this DistributionOutput distributionOutput, string maintainerName)
        {
            distributionOutput.SetAttachedPropertyValue(VelleviaPackageDistributionOutputTypeBase.MaintainerNamePropertySymbol, maintainerName);
        }

        /// <summary>
        /// Get the Maintainer Email attached property value.
        /// </summary>
        /// <param name="distributionOutput">The distribution output.</param>
        public static string GetMaintainerEmail(this DistributionOutput distributionOutput)
        {
            return distributionOutput.GetAttachedPropertyValue<string>(VelleviaPackageDistributionOutputTypeBase.MaintainerEmailPropertySymbol);
        }

        /// <summary>
        /// Sets the Maintainer Email attached property value.
        /// </summary>
        /// <param name="distributionOutput">The distribution output.</param>
        /// <param name="maintainerEmail">The value to assign.</param>
        public static void SetMaintainerEmail(this DistributionOutput distributionOutput, string maintainerEmail)
        {
            distributionOutput.SetAttachedPropertyValue(VelleviaPackageDistributionOutputTypeBase.MaintainerEmailPropertySymbol, maintainerEmail);
        }

        /// <summary>
        /// Get the Homepage attached property value.
        /// </summary>
        /// <param name="distributionOutput">The distribution output.</param>
        public static string GetHomepage(this DistributionOutput distributionOutput)
        {
            return distributionOutput.GetAttachedPropertyValue<string>(VelleviaPackageDistributionOutputTypeBase.HomepagePropertySymbol);
        }

        /// <summary>
        /// Sets the Homepage attached property value.
        /// </summary>
        /// <param name="distributionOutput">The distribution output.</param>
        /// <param name="homepage">The value to assign.</param>
        public static void SetHomepage(this DistributionOutput distributionOutput, string homepage)
        {
            distributionOutput.SetAttachedPropertyValue(VelleviaPackageDistributionOutputTypeBase.HomepagePropertySymbol, homepage);
        }

        /// <summary>
        /// Get the Distribution Category attached property value.
        /// </summary>
        /// <param name="distributionOutput">The distribution output.</param>
        public static DistributionCategory GetDistributionCategory(this DistributionOutput distributionOutput)
        {
            return distributionOutput.GetAttachedPropertyValue<DistributionCategory>(VelleviaPackageDistributionOutputTypeBase.DistributionCategoryPropertySymbol);
        }

        /// <summary>
        /// Sets the Distribution Category attached property value.
        /// </summary>
        /// <param name="distributionOutput">The distribution output.</param>
        /// <param name="distributionCategory">The value to assign.</param>
        public static void SetDistributionCategory(this DistributionOutput distributionOutput, DistributionCategory distributionCategory)
        {
            distributionOutput.SetAttachedPropertyValue(VelleviaPackageDistributionOutputTypeBase.DistributionCategoryPropertySymbol, distributionCategory);
        }

        /// <summary>
        /// Whether or not the Distribution Output currently has a valid VELLEVIA package name.
        /// </summary>
        /// <param name="distributionOutput">The distribution output to check.</param>
        public static bool HasValidVelleviaPackageName(this DistributionOutput distributionOutput)
        {
            // The pattern is anchored, lowercase-only and needs at least three characters. 'abc'
            // and 'a-1' pass; 'ab' and 'Abc' fail.
            var packageNameRegex = new System.Text.RegularExpressions.Regex(@"^[a-z0-9][a-z0-9.+-]{2,}$");
            // The name is read through GetVelleviaPackageName, so with the toggle off and no override
            // this checks the generated legacy name rather than a stored one.
            string packageName = distributionOutput.GetVelleviaPackageName();
            return !string.IsNullOrEmpty(packageName) && packageNameRegex.IsMatch(packageName);
        }
    }
}
