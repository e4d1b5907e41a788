using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler.NIPackage.Manifest;
using NationalInstruments.ComponentEditor.PackageBuilder;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.VELLEVIA;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using CreationPolicy = System.ComponentModel.Composition.CreationPolicy;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Base distribution output type for all output types that creates an NI package of the distribution.
    /// </summary>
    [InheritedExposeAttachedProperties(typeof(VelleviaPackageDistributionOutputTypeBase), GComponentDocument.GComponentDocumentNamespace,
        "DistributionOutputType:NiPackage",
        VelleviaPackageInstallerDistributionOutputType.Identifier)]
    public abstract class VelleviaPackageDistributionOutputTypeBase : DistributionOutputTypeBase
    {
        #region PackageDisplayName

        /// <summary>
        /// XName for the package display name attached property.
        /// </summary>
        public const string PackageDisplayNamePropertyName = "PackageDisplayName";

        /// <summary>
        /// The default value for the PackageDisplayName property.
        /// </summary>
        public static readonly string PackageDisplayNameDefaultValue = string.Empty;

        /// <summary>
        /// Property expression representing the package display name.
        /// </summary>
        public static readonly PropertySymbol PackageDisplayNamePropertySymbol =
            ExposeEnlistedDistributionOutputProperty(XName.Get(PackageDisplayNamePropertyName, GComponentDocument.GComponentDocumentNamespace),
                PropertySerializers.StringSerializer,
                EnlistAttachedPropertyChanged,
                PackageDisplayNameDefaultValue,
                typeof(string));

        #endregion

        #region OverrideVelleviaPackageName

        /// <summary>
        /// XName for the override package name attached property.
        /// </summary>
        public const string OverrideVelleviaPackageNamePropertyName = "OverrideVelleviaPackageName";

        /// <summary>
        /// The default value for the OverrideVelleviaPackageName property.
        /// </summary>
        public const bool OverrideVelleviaPackageNameDefaultValue = false;

        /// <summary>
        /// Property expression representing the whether or not to override the package name.
        /// </summary>
        public static readonly PropertySymbol OverrideVelleviaPackageNamePropertySymbol =
            ExposeEnlistedDistributionOutputProperty(XName.Get(OverrideVelleviaPackageNamePropertyName, GComponentDocument.GComponentDocumentNamespace),
                PropertySerializers.BooleanSerializer,
                EnlistAttachedPropertyChanged,
                OverrideVelleviaPackageNameDefaultValue,
                typeof(bool));

        #endregion

        #region CustomVelleviaPackageName

        /// <summary>
        /// XName for the custom package name attached property.
        /// </summary>
        public const string CustomVelleviaPackageNamePropertyName = "CustomVelleviaPackageName";

        /// <summary>
        /// The default value for the CustomVelleviaPackageName property.
        /// </summary>
        public const string CustomVelleviaPackageNameDefaultValue = null;

        /// <summary>
        /// Property expression representing the custom package name.
        /// </summary>
        public static readonly PropertySymbol CustomVelleviaPackageNamePropertySymbol =
            ExposeEnlistedDistributionOutputProperty(XName.Get(CustomVelleviaPackageNamePropertyName, GComponentDocument.GComponentDocumentNamespace),
                PropertySerializers.StringSerializer,
                EnlistAttachedPropertyChanged,
                CustomVelleviaPackageNameDefaultValue,
                typeof(string));

        #endregion

        #region Provides

        /// <summary>
        /// Attached-property name for the package's Provides string, serialized in the component
        /// document namespace.
        /// </summary>
        public const string ProvidesPropertyName = "Provides";
        /// <summary>
        /// An empty string means no Provides value has been entered; GetDefaultProvides supplies
        /// the derived value.
        /// </summary>
        public static readonly string ProvidesDefaultValue = string.Empty;
        /// <summary>
        /// Property expression representing the Provides property on the distribution.
        /// </summary>
        public static readonly PropertySymbol ProvidesPropertySymbol =
            ExposeEnlistedDistributionOutputProperty(XName.Get(ProvidesPropertyName, GComponentDocument.GComponentDocumentNamespace),
                PropertySerializers.StringSerializer,
                EnlistAttachedPropertyChanged,
                ProvidesDefaultValue,
                typeof(string));

        #endregion

        #region MaintainerName

        /// <summary>
        /// Attached-property name for the maintainer name written into the package.
        /// </summary>
        public const string MaintainerNamePropertyName = "MaintainerName";
        /// <summary>
        /// Empty by default, so a new distribution carries no maintainer name until one is entered.
        /// </summary>
        public static readonly string MaintainerNameDefaultValue = string.Empty;
        /// <summary>
        /// Property expression representing the maintainer name on the distribution.
        /// </summary>
        public static readonly PropertySymbol MaintainerNamePropertySymbol =
            ExposeEnlistedDistributionOutputProperty(XName.Get(MaintainerNamePropertyName, GComponentDocument.GComponentDocumentNamespace),
                PropertySerializers.StringSerializer,
                EnlistAttachedPropertyChanged,
                MaintainerNameDefaultValue,
                typeof(string));

        #endregion

        #region MaintainerEmail

        /// <summary>
        /// Attached-property name for the maintainer email written into the package.
        /// </summary>
        public const string MaintainerEmailPropertyName = "MaintainerEmail";
        /// <summary>
        /// Empty by default, like the maintainer name.
        /// </summary>
        public static readonly string MaintainerEmailDefaultValue = string.Empty;
        /// <summary>
        /// Property expression representing the maintainer email on the distribution.
        /// </summary>
        public static readonly PropertySymbol MaintainerEmailPropertySymbol =
            ExposeEnlistedDistributionOutputProperty(XName.Get(MaintainerEmailPropertyName, GComponentDocument.GComponentDocumentNamespace),
                PropertySerializers.StringSerializer,
                EnlistAttachedPropertyChanged,
                MaintainerEmailDefaultValue,
                typeof(string));

        #endregion

        #region Homepage

        /// <summary>
        /// Attached-property name for the package homepage.
        /// </summary>
        public const string HomepagePropertyName = "Homepage";
        /// <summary>
        /// Null rather than empty by default, unlike the maintainer fields; code reading it must
        /// handle null.
        /// </summary>
        public const string HomepageDefaultValue = null;
        /// <summary>
        /// Property expression representing the Homepage property on the distribution.
        /// </summary>
        public static readonly PropertySymbol HomepagePropertySymbol =
            ExposeEnlistedDistributionOutputProperty(XName.Get(HomepagePropertyName, GComponentDocument.GComponentDocumentNamespace),
                PropertySerializers.StringSerializer,
                EnlistAttachedPropertyChanged,
                HomepageDefaultValue,
                typeof(string));

        #endregion
        #region DistributionCategory

        /// <summary>
        /// Attached-property name for the distribution category, stored through an enum serializer.
        /// </summary>
        public const string DistributionCategoryPropertyName = "DistributionCategory";
        /// <summary>
        /// New distributions default to Addon; SupportedCategories lists which values are offered.
        /// </summary>
        public const DistributionCategory DistributionCategoryDefaultValue = DistributionCategory.Addon;
        /// <summary>
        /// Property expression representing the DistributionCategory property on the distribution.
        /// </summary>
        public static readonly PropertySymbol DistributionCategoryPropertySymbol =
        ExposeEnlistedDistributionOutputProperty(XName.Get(DistributionCategoryPropertyName, GComponentDocument.GComponentDocumentNamespace),
            PropertySerializers.CreateEnumSerializer<DistributionCategory>(),
            EnlistAttachedPropertyChanged,
            DistributionCategoryDefaultValue,
            typeof(DistributionCategory));

        /// <summary>
        /// Lists the distribution categories that VELLEVIA and dependency resolution currently supports.
        /// </summary>
        public static IEnumerable<DistributionCategory> SupportedCategories
        {
            get
            {
                // Enum.GetValues returns a fresh array; the cast gives typed access without boxing
                // each value on enumeration.
                var allCategories = (DistributionCategory[])Enum.GetValues(typeof(DistributionCategory));
                // Filtering is lazy, so readiness is re-evaluated on every enumeration, not once
                // at first access.
                return allCategories.Where(value => value.HasAllowedReadiness());
            }
        }

        #endregion
    }
}
