using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.ComponentEditor.PackageBuilder;
using NationalInstruments.Core;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Represents a &lt;DistributionOutput 
    /// DistributionOutputType="DistributionOutputType:NiPackage" 
    /// Extension=".nipackage"/&gt;
    /// </summary>
    [ExportDistributionOutputType(Identifier, "nipackage", typeof(VelleviaPackageDistributionOutputType), null, 0.2, new[] { Identifier })]
    [ExposeAttachedProperties(typeof(VelleviaPackageDistributionOutputType), ComponentDefinitionContent.SourceNamespace, new[] { Identifier })]
    [PartMetadata("ExportIdentifier", ExportIdentifierGuid)]
    public sealed class VelleviaPackageDistributionOutputType : VelleviaPackageDistributionOutputTypeBase
    {
        /// <summary>
        /// The distribution output type identifier.
        /// </summary>
        public const string Identifier = "DistributionOutputType:NiPackage";

        /// <summary>
        /// ExportIdentifier Guid.
        /// </summary>
        public const string ExportIdentifierGuid = "{6E14EA23-B4CF-4697-AAEE-6E997B496021}";

        /// <summary>
        /// This attached property signifies that this package should be built specifically to be distributed in the online store.
        /// </summary>
        public const string IsStoreProductPropertyName = "IsStoreProduct";
        /// <summary>
        /// Default value for <see cref="IsStoreProductPropertyName"/>
        /// </summary>
        public const bool IsStoreProductDefaultValue = false;
        /// <summary>
        /// The propertySymbol representing the property described by <see cref="IsStoreProductPropertyName"/>.
        /// </summary>
        public static readonly PropertySymbol IsStoreProductPropertySymbol = ExposeEnlistedDistributionOutputProperty(
            XName.Get(IsStoreProductPropertyName, ComponentDefinitionContent.SourceNamespace),
            PropertySerializers.BooleanSerializer,
            EnlistAttachedPropertyChanged,
            IsStoreProductDefaultValue,
            typeof(bool));

        /// <summary>
        /// This attached property whether or not the package should be added to the feed by default when the build is executed.
        /// </summary>
        public const string AddToFeedOnBuildPropertyName = "AddToFeedOnBuild";
        /// <summary>
        /// Default value for <see cref="AddToFeedOnBuildPropertyName"/>
        /// </summary>
        public const bool AddToFeedOnBuildDefaultValue = false;
        /// <summary>
        /// The propertySymbol representing the property described by <see cref="AddToFeedOnBuildPropertyName"/>.
        /// </summary>
        public static readonly PropertySymbol AddToFeedOnBuildPropertySymbol = ExposeEnlistedDistributionOutputProperty(
            XName.Get(AddToFeedOnBuildPropertyName, ComponentDefinitionContent.SourceNamespace),
            PropertySerializers.BooleanSerializer,
            EnlistAttachedPropertyChanged,
            AddToFeedOnBuildDefaultValue,
            typeof(bool));

        /// <summary>
        /// This attached property describes where the package should be placed on the feed.
        /// When the value is null, a default value is used. Obtain that value from ServerManager.
        /// </summary>
        public const string FeedLocationPropertyName = "FeedLocation";
        /// <summary>
        /// Default value for <see cref="FeedLocationPropertyName"/>
        /// </summary>
        public const string FeedLocationDefaultValue = null;
        /// <summary>
        /// The propertySymbol representing the property described by <see cref="FeedLocationPropertyName"/>.
        /// </summary>
        public static readonly PropertySymbol FeedLocationPropertySymbol = ExposeEnlistedDistributionOutputProperty(
            XName.Get(FeedLocationPropertyName, ComponentDefinitionContent.SourceNamespace),
            PropertySerializers.StringSerializer,
            EnlistAttachedPropertyChanged,
            FeedLocationDefaultValue,
            typeof(string));

        /// <summary>
        /// This method must be overridden since the distribution manager calls this to build outputs.
        /// </summary>
        /// <returns></returns>
        public override IDistributionOutputStrategy CreateOutputStrategy()
        {
            // A new strategy per call, so no build state carries over between builds.
            return new VelleviaPackageOutputStrategy();
        }
    }
}
