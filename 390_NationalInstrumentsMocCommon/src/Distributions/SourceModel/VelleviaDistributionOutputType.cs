namespace NationalInstruments.MocCommon.Distributions.SourceModel
{
    using NationalInstruments.Core;
    using DynamicProperties;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Persistence;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using UserAccount;

    /// <summary>
    /// Exposes all of the NI Package properties.
    /// </summary>
    [InheritedExposeAttachedProperties(typeof(VelleviaDistributionOutputType), GComponentSchema.XmlNamespace,
        "DistributionOutputType:NiPackage",
        "DistributionOutputType:NiPackageInstaller")]
    public abstract class VelleviaDistributionOutputType : DistributionOutputType, IFirstComponentAddedInitializer
    {
        /// <summary>
        /// The default value for <see cref="PackageDisplayNamePropertySymbol"/>
        /// </summary>
        internal static readonly string PackageDisplayNameDefaultValue = string.Empty;
        /// <summary>
        /// This name becomes the XML element name in the GComp schema namespace, so renaming it
        /// breaks loading of previously saved definitions.
        /// </summary>
        private const string PackageDisplayNamePropertyName = "PackageDisplayName";

        /// <summary>
        /// The <see cref="PropertySymbol"/> representing the display name of the NI Package to be used in the VELLEVIA user interface.
        /// </summary>
        internal static readonly PropertySymbol PackageDisplayNamePropertySymbol = ExposeEnlistedDistributionOutputProperty(XName.Get(PackageDisplayNamePropertyName, GComponentSchema.XmlNamespace),
            PropertySerializers.StringSerializer,
            EnlistAttachedPropertyChanged,
            PackageDisplayNameDefaultValue,
            typeof(string));

        /// <summary>
        /// Persisted element name; kept internal and const so other code in this assembly can refer
        /// to the same serialized name.
        /// </summary>
        internal const string CustomVelleviaPackageNamePropertyName = "CustomVelleviaPackageName";

        /// <summary>
        /// The default value for <see cref="CustomVelleviaPackageNamePropertySymbol"/>
        /// </summary>
        internal const string CustomVelleviaPackageNameDefaultValue = null;

        /// <summary>
        /// The <see cref="PropertySymbol"/> representing the custom name of the NI Package.
        /// </summary>
        internal static readonly PropertySymbol CustomVelleviaPackageNamePropertySymbol = ExposeEnlistedDistributionOutputProperty(XName.Get(CustomVelleviaPackageNamePropertyName, GComponentSchema.XmlNamespace),
            PropertySerializers.StringSerializer,
            EnlistAttachedPropertyChanged,
            CustomVelleviaPackageNameDefaultValue,
            typeof(string));

        /// <summary>
        /// Serialized element name for the provides value; changing it orphans values in existing
        /// saved files.
        /// </summary>
        private const string ProvidesPropertyName = "Provides";

        /// <summary>
        /// Empty rather than null, so a never-set provides value reads back as an empty string.
        /// </summary>
        private static readonly string _providesDefaultValue = string.Empty;

        /// <summary>
        /// The <see cref="PropertySymbol"/> representing the provides value used in the NI Package (used by VELLEVIA).
        /// </summary>
        internal static readonly PropertySymbol ProvidesPropertySymbol = ExposeEnlistedDistributionOutputProperty(XName.Get(ProvidesPropertyName, GComponentSchema.XmlNamespace),
            PropertySerializers.StringSerializer,
            EnlistAttachedPropertyChanged,
            _providesDefaultValue,
            typeof(string));

        /// <summary>
        /// Serialized element name; the maintainer name also feeds the default package name and
        /// default description.
        /// </summary>
        private const string MaintainerNamePropertyName = "MaintainerName";

        /// <summary>
        /// Empty default lets MakeDefaultVelleviaPackageName skip the maintainer part when nothing was
        /// set.
        /// </summary>
        private static readonly string _maintainerNameDefaultValue = string.Empty;

        /// <summary>
        /// The <see cref="PropertySymbol"/> representing the (top level) author (or organization) name used in the NI Package (used by VELLEVIA).
        /// </summary>
        internal static readonly PropertySymbol MaintainerNamePropertySymbol = ExposeEnlistedDistributionOutputProperty(XName.Get(MaintainerNamePropertyName, GComponentSchema.XmlNamespace),
            PropertySerializers.StringSerializer,
            EnlistAttachedPropertyChanged,
            _maintainerNameDefaultValue,
            typeof(string));

        /// <summary>
        /// Serialized element name for the maintainer email.
        /// </summary>
        private const string MaintainerEmailPropertyName = "MaintainerEmail";

        /// <summary>
        /// Empty default; InitializeDefinition only overwrites it when the user info supplies a
        /// non-empty email.
        /// </summary>
        private static readonly string _maintainerEmailDefaultValue = string.Empty;

        /// <summary>
        /// The <see cref="PropertySymbol"/> representing the (top level) author (or organization) email used in the NI Package (used by VELLEVIA).
        /// </summary>
        internal static readonly PropertySymbol MaintainerEmailPropertySymbol = ExposeEnlistedDistributionOutputProperty(XName.Get(MaintainerEmailPropertyName, GComponentSchema.XmlNamespace),
            PropertySerializers.StringSerializer,
            EnlistAttachedPropertyChanged,
            _maintainerEmailDefaultValue,
            typeof(string));

        /// <summary>
        /// Serialized element name for the homepage.
        /// </summary>
        private const string HomepagePropertyName = "Homepage";

        /// <summary>
        /// Null, not empty, so "never set" can be told apart from an explicitly cleared homepage.
        /// </summary>
        private const string HomepageDefaultValue = null;

        /// <summary>
        /// The <see cref="PropertySymbol"/> representing the URL specified by the user (used by VELLEVIA).
        /// </summary>
        internal static readonly PropertySymbol HomepagePropertySymbol = ExposeEnlistedDistributionOutputProperty(XName.Get(HomepagePropertyName, GComponentSchema.XmlNamespace),
            PropertySerializers.StringSerializer,
            EnlistAttachedPropertyChanged,
            HomepageDefaultValue,
            typeof(string));

        /// <summary>
        /// Serialized element name; the value is stored through an enum serializer, so renaming
        /// enum members also affects saved files.
        /// </summary>
        private const string DistributionCategoryPropertyName = "DistributionCategory";

        /// <summary>
        /// The default value for <see cref="DistributionCategoryPropertySymbol"/>
        /// </summary>
        internal const DistributionCategory DistributionCategoryDefaultValue = DistributionCategory.Addon;

        /// <summary>
        /// The <see cref="PropertySymbol"/> representing the type of software that the distribution represents (used by VELLEVIA).
        /// </summary>
        internal static readonly PropertySymbol DistributionCategoryPropertySymbol = ExposeEnlistedDistributionOutputProperty(XName.Get(DistributionCategoryPropertyName, GComponentSchema.XmlNamespace),
            PropertySerializers.CreateEnumSerializer<DistributionCategory>(),
            EnlistAttachedPropertyChanged,
            DistributionCategoryDefaultValue,
            typeof(DistributionCategory));

        /// <summary>
        /// Public so other code can refer to the persisted name; the value also decides between the
        /// relative-file and file package plugins.
        /// </summary>
        public const string RelativeFilePackagePropertyName = "RelativeFilePackage";

        /// <summary>
        /// The default/fallback value for the <see cref="RelativeFilePackagePropertySymbol"/>. Defaults to false.
        /// </summary>
        internal const bool RelativeFilePackageDefaultValue = false;

        /// <summary>
        /// Indicates whether or not the installer contains a relative file package (as opposed to a normal file package). True = relative, false = normal
        /// </summary>
        internal static readonly PropertySymbol RelativeFilePackagePropertySymbol = ExposeEnlistedDistributionOutputProperty(XName.Get(RelativeFilePackagePropertyName, GComponentSchema.XmlNamespace),
            PropertySerializers.BooleanSerializer,
            EnlistAttachedPropertyChanged,
            RelativeFilePackageDefaultValue,
            typeof(bool));

        /// <summary>
        /// Performs initialization of a distribution definition. In addition to vellevia package / installer specific initialization
        /// (which may wait to occur when first composition is added), global initialization is done here.
        /// </summary>
        public override void InitializeDefinition(DistributionDefinition distributionDefinition, bool isForNewDefinition)
        {
            // All settings below are attached to the output, not to the definition itself.
            DistributionOutput distributionOutput = distributionDefinition.DistributionOutput;
            // Existing definitions keep their stored values; defaults are only applied to newly
            // created ones.
            if (isForNewDefinition)
            {
                distributionOutput.SetPackageDisplayName(distributionDefinition.DistributionName);

                // Only the first IUserInfoProvider is used; with none, userProvider is null and
                // the maintainer fields keep their empty defaults.
                var userProvider = ((IQueryService)distributionDefinition.Host.GetSharedExportedValue<IApplicationFeatureSet>()).QueryService<IUserInfoProvider>().FirstOrDefault();
                var userInfo = userProvider?.UserInfo;

                if (userInfo != null)
                {
                    // Blank company or email values are skipped so they never overwrite the empty
                    // defaults with a different blank value.
                    if (!string.IsNullOrEmpty(userInfo.CompanyName))
                    {
                        distributionOutput.SetMaintainerName(userInfo.CompanyName);
                    }
                    if (!string.IsNullOrEmpty(userInfo.Email))
                    {
                        distributionOutput.SetMaintainerEmail(userInfo.Email);
                    }
                }

                // A default package name is only set when no custom package name exists, so a manually
                // chosen name is not overwritten.
                string customVelleviaPackageName = distributionOutput.GetCustomVelleviaPackageName();

                // Null and empty both count as "no custom name", so either gets a generated
                // default.
                if (string.IsNullOrEmpty(customVelleviaPackageName))
                {
                    // This must run after the maintainer name is set above, because the generated
                    // name starts with the maintainer name.
                    string velleviaPackageName = MakeDefaultVelleviaPackageName(distributionOutput);
                    distributionOutput.SetPackageName(velleviaPackageName);
                }

                // New definitions start as Application; FirstComponentAdded later switches the
                // category to Addon.
                distributionOutput.SetDistributionCategory(DistributionCategory.Application);
            }
        }

        /// <summary>
        /// Sets the distribution category to addon when the first module is added and we are automatically initializing.
        /// </summary>
        public void FirstComponentAdded(DistributionDefinition distributionDefinition, NationalInstruments.SourceModel.Envoys.Envoy componentEnvoy)
        {
            // Overwrites whatever category is current, including one chosen by the user, each time
            // this callback runs.
            distributionDefinition.DistributionOutput.SetDistributionCategory(DistributionCategory.Addon);
        }

        /// <summary>
        /// Method used for determining a vellevia package name to use for the distribution. It is based on the maintainer name,
        /// the project name and the number of distributions in the project.
        /// </summary>
        private static string MakeDefaultVelleviaPackageName(DistributionOutput distributionOutput)
        {
            // Parts are joined with "-" in order: maintainer, then project name.
            var defaultPackageComponents = new List<string>();
            string maintainerName = distributionOutput.GetMaintainerName();
            if (!string.IsNullOrEmpty(maintainerName))
            {
                defaultPackageComponents.Add(maintainerName);
            }

            var project = NationalInstruments.SourceModel.Envoys.Project.GetProject(distributionOutput);
            if (project != null)
            {
                // The project file name without extension becomes the project part of the name.
                var projectName = NationalInstruments.Core.IO.LongPath.GetFileNameWithoutExtension(project.ProjectFileName);

                // Counts every distribution definition envoy in the project, including this one.
                int builtPackageId = project.EnvoysInSourceFile.Count(e => e.ModelDefinitionType == DistributionDefinition.ModelDefinitionTypeKeyword);
                // A suffix is added only when more than one distribution exists. For example,
                // project "Demo" with 3 distributions gives "Demo3", and maintainer "Acme Corp"
                // then yields "acmecorp-demo3".
                if (builtPackageId > 1)
                {
                    projectName += builtPackageId.ToString(System.Globalization.CultureInfo.InvariantCulture);
                }
                defaultPackageComponents.Add(projectName);
            }

            // With no maintainer and no project the list is empty and the result is an empty
            // string, which HasValidVelleviaPackageName rejects.
            return VelleviaDistributionOutputTypeHelpers.FormatPackageName(string.Join(@"-", defaultPackageComponents));
        }
    }

    /// <summary>
    /// Contains definitions and extension methods for all of the NI package properties defined in
    /// <see cref="VelleviaDistributionOutputType.PackageDisplayNamePropertySymbol"/>,
    /// <see cref="VelleviaDistributionOutputType.RelativeFilePackagePropertySymbol"/>,
    /// <see cref="VelleviaDistributionOutputType.CustomVelleviaPackageNamePropertySymbol"/>,
    /// <see cref="VelleviaDistributionOutputType.ProvidesPropertySymbol"/>,
    /// <see cref="VelleviaDistributionOutputType.MaintainerNamePropertySymbol"/>,
    /// <see cref="VelleviaDistributionOutputType.MaintainerEmailPropertySymbol"/>,
    /// <see cref="VelleviaDistributionOutputType.HomepagePropertySymbol"/>, and
    /// <see cref="VelleviaDistributionOutputType.DistributionCategoryPropertySymbol"/>. 
    /// </summary>
    public static class VelleviaDistributionOutputTypeHelpers
    {
        /// <summary>
        /// Helper method for getting the <see cref="VelleviaDistributionOutputType.PackageDisplayNamePropertySymbol"/>
        /// </summary>
        /// <param name="distributionOutput"></param>
        /// <returns></returns>
        public static string GetPackageDisplayName(this DistributionOutput distributionOutput)
        {
            return distributionOutput.GetAttachedPropertyValue<string>(VelleviaDistributionOutputType.PackageDisplayNamePropertySymbol);
        }

        /// <summary>
        /// Helper method for setting the <see cref="VelleviaDistributionOutputType.PackageDisplayNamePropertySymbol"/>
        /// </summary>
        /// <param name="packageDisplayName"></param>
        public static void SetPackageDisplayName(this DistributionOutput distributionOutput, string packageDisplayName)
        {
            distributionOutput.SetAttachedPropertyValue<string>(VelleviaDistributionOutputType.PackageDisplayNamePropertySymbol, packageDisplayName);
        }

        /// <summary>
        ///  Helper method for getting the <see cref="VelleviaDistributionOutputType.CustomVelleviaPackageNamePropertySymbol"/>
        /// </summary>
        /// <returns></returns>
        public static string GetCustomVelleviaPackageName(this DistributionOutput distributionOutput)
        {
            return distributionOutput.GetAttachedPropertyValue<string>(VelleviaDistributionOutputType.CustomVelleviaPackageNamePropertySymbol);
        }

        /// <summary>
        /// Helper method for setting the <see cref="VelleviaDistributionOutputType.CustomVelleviaPackageNamePropertySymbol"/>
        /// </summary>
        /// <param name="customVelleviaPackageName"></param>
        public static void SetCustomVelleviaPackageName(this DistributionOutput distributionOutput, string customVelleviaPackageName)
        {
            distributionOutput.SetAttachedPropertyValue<string>(VelleviaDistributionOutputType.CustomVelleviaPackageNamePropertySymbol, customVelleviaPackageName);
        }

        /// <summary>
        ///  Helper method for setting the <see cref="VelleviaDistributionOutputType.CustomVelleviaPackageNamePropertySymbol"/> within a model lock.
        /// </summary>
        /// <param name="distributionOutput"></param>
        /// <param name="customVelleviaPackageName"></param>
        public static void SetPackageName(this DistributionOutput distributionOutput, string customVelleviaPackageName)
        {
            // A read lock is taken even though this method writes a value; the set happens inside
            // that scope.
            using (distributionOutput.AcquireModelReadLock())
            {
                distributionOutput.SetCustomVelleviaPackageName(customVelleviaPackageName);
            }
        }

        /// <summary>
        /// Determines whether a string represents a valid VELLEVIA package name.
        /// </summary>
        /// <param name="packageName"></param>
        internal static bool IsValidPackageName(string packageName)
        {
            // Null, empty and single-character names are rejected before the regex runs.
            bool isValid = !string.IsNullOrEmpty(packageName) && packageName.Length > 1;

            if (isValid)
            {
                // The pattern is anchored, so the whole string must consist of valid characters
                // (for example "a b!" and "ab cd" both fail). It is looser than
                // HasValidVelleviaPackageName.
                var validPackageNameChars = new System.Text.RegularExpressions.Regex(@"^[a-zA-Z0-9][a-zA-Z0-9.+-]+$");
                isValid = validPackageNameChars.IsMatch(packageName);
            }

            return isValid;
        }

        /// <summary>
        ///  Helper method for getting the package name outside of a model lock.
        /// </summary>
        public static string GetVelleviaPackageName(this DistributionOutput distributionOutput)
        {
            // The lock is held only for the duration of the read.
            using (distributionOutput.AcquireModelReadLock())
            {
                return distributionOutput.GetCustomVelleviaPackageName();
            }
        }

        /// <summary>
        /// Formats the name to be legal VELLEVIA name. Removes spaces and underscores and lower cases everything.
        /// </summary>
        internal static string FormatPackageName(this string name)
        {
            // Only spaces and underscores are removed; other invalid characters such as "/" pass
            // through. Null input returns null.
            return name?.Replace(@" ", string.Empty)?.Replace(@"_", string.Empty)?.ToLowerInvariant();
        }

        internal static string GetPackagePlugin(this DistributionOutput distributionOutput)
        {
            // Selects the package plugin name from the relative-file flag, which reads false where
            // the property is not allowed.
            return distributionOutput.GetIsRelativeFilePackage() ? @"relative-file" : @"file";
        }

        public static string GetDefaultProvides(this DistributionOutput distributionOutput)
        {
            var distributionDefinition = distributionOutput.DistributionDefinition;
            // Null parts become empty, so missing fields leave adjacent dashes, as in
            // "Acme--Dist".
            return string.Join(@"-", distributionDefinition.Company, distributionDefinition.Product, distributionDefinition.DistributionName);
        }

        internal static string GetDefaultDescription(this DistributionOutput distributionOutput)
        {
            // This throws if ReferencingEnvoy or its Project is null.
            var projectName = NationalInstruments.Core.IO.LongPath.GetFileNameWithoutExtension(distributionOutput.DistributionDefinition.ReferencingEnvoy.Project.ProjectFileName);
            // With no maintainer name the result begins with a space.
            return distributionOutput.GetMaintainerName() + @" " + projectName;
        }

        public static string GetProvides(this DistributionOutput distributionOutput)
        {
            return distributionOutput.GetAttachedPropertyValue<string>(VelleviaDistributionOutputType.ProvidesPropertySymbol);
        }

        public static void SetProvides(this DistributionOutput distributionOutput, string provides)
        {
            distributionOutput.SetAttachedPropertyValue<string>(VelleviaDistributionOutputType.ProvidesPropertySymbol, provides);
        }

        public static string GetMaintainerName(this DistributionOutput distributionOutput)
        {
            return distributionOutput.GetAttachedPropertyValue<string>(VelleviaDistributionOutputType.MaintainerNamePropertySymbol);
        }

        public static void SetMaintainerName(this DistributionOutput distributionOutput, string maintainerName)
        {
            distributionOutput.SetAttachedPropertyValue<string>(VelleviaDistributionOutputType.MaintainerNamePropertySymbol, maintainerName);
        }

        public static string GetMaintainerEmail(this DistributionOutput distributionOutput)
        {
            return distributionOutput.GetAttachedPropertyValue<string>(VelleviaDistributionOutputType.MaintainerEmailPropertySymbol);
        }

        public static void SetMaintainerEmail(this DistributionOutput distributionOutput, string maintainerEmail)
        {
            distributionOutput.SetAttachedPropertyValue<string>(VelleviaDistributionOutputType.MaintainerEmailPropertySymbol, maintainerEmail);
        }

        public static string GetHomepage(this DistributionOutput distributionOutput)
        {
            return distributionOutput.GetAttachedPropertyValue<string>(VelleviaDistributionOutputType.HomepagePropertySymbol);
        }

        public static void SetHomepage(this DistributionOutput distributionOutput, string homepage)
        {
            distributionOutput.SetAttachedPropertyValue<string>(VelleviaDistributionOutputType.HomepagePropertySymbol, homepage);
        }

        public static DistributionCategory GetDistributionCategory(this DistributionOutput distributionOutput)
        {
            return distributionOutput.GetAttachedPropertyValue<DistributionCategory>(VelleviaDistributionOutputType.DistributionCategoryPropertySymbol);
        }

        public static void SetDistributionCategory(this DistributionOutput distributionOutput, DistributionCategory distributionCategory)
        {
            distributionOutput.SetAttachedPropertyValue<DistributionCategory>(VelleviaDistributionOutputType.DistributionCategoryPropertySymbol, distributionCategory);
        }

        /// <summary>
        /// Returns an enumerable containing categories supported by the distribution output, as well as the current category if it is not supported.
        /// </summary>
        /// <param name="distributionOutput">The distribution output.</param>
        /// <returns>An enumerable containing categories supported by the distribution output, as well as the current category if it is not supported.</returns>
        internal static IEnumerable<DistributionCategory> GetCurrentAndSupportedCategories(this DistributionOutput distributionOutput)
        {
            var current = distributionOutput.GetDistributionCategory();

            // Keeps only the categories whose readiness is allowed, plus the current category even
            // if it is not allowed, so a saved value still shows up in the list.
            foreach (var c in Enum.GetValues(typeof(DistributionCategory))
                .Cast<DistributionCategory>()
                .Where(value => value.HasAllowedReadiness() || value == current))
            {
                yield return c;
            }
        }

        public static bool GetIsRelativeFilePackage(this DistributionOutput distributionOutput)
        {
            // Outputs that do not allow this property always report false instead of the stored or
            // default value.
            if (!distributionOutput.IsAttachedPropertyAllowed(VelleviaDistributionOutputType.RelativeFilePackagePropertySymbol))
            {
                return false;
            }
            return distributionOutput.GetAttachedPropertyValue<bool>(VelleviaDistributionOutputType.RelativeFilePackagePropertySymbol);
        }

        public static void SetIsRelativeFilePackage(this DistributionOutput distributionOutput, bool relativeFilePackage)
        {
            distributionOutput.SetAttachedPropertyValue<bool>(VelleviaDistributionOutputType.RelativeFilePackagePropertySymbol, relativeFilePackage);
        }

        /// <summary>
        /// Indicates whether or not the distribution output has a valid vellevia package name.
        /// </summary>
        /// <param name="distributionOutput"></param>
        /// <returns></returns>
        public static bool HasValidVelleviaPackageName(this DistributionOutput distributionOutput)
        {
            // Stricter than IsValidPackageName: the whole name must match, be lowercase, and be at
            // least 3 characters long, as in "ab1".
            var validPackageNameRegex = new System.Text.RegularExpressions.Regex(@"^[a-z0-9][a-z0-9.+-]{2,}$");
            var packageName = distributionOutput.GetVelleviaPackageName();
            return !string.IsNullOrEmpty(packageName) && validPackageNameRegex.IsMatch(packageName);
        }
    }
}
