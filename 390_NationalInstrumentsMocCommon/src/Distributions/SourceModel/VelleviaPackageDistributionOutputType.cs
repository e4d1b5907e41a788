using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.Distributions.DistributionBuild;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.Distributions.SourceModel
{
	/// <summary>
	/// Distribution output type definition for LabVIEW ide package in vellevia format.
	/// </summary>
	[NationalInstruments.SourceModel.ExposeAttachedProperties(typeof(VelleviaPackageDistributionOutputType), "http://www.ni.com/GComponent.xsd", Identifier)]
	[ExportDistributionOutputType(Identifier, "nipackage", typeof(VelleviaPackageDistributionOutputType), bindingKeywords: new string[] { Identifier }, relativeImportance: 0.2)]
	[PartMetadata("ExportIdentifier", "{6E14EA23-B4CF-4697-AAEE-6E997B496021}")]
	public sealed class VelleviaPackageDistributionOutputType : VelleviaDistributionOutputType
	{
		#region Public static fields

		/// <summary>
		/// Unique identifier for vellevia package format distribution output type.
		/// </summary>
		public const string Identifier = "DistributionOutputType:NiPackage";

		/// <summary>
		/// Export Identifier guid for vellevia package format distribution output type.
		/// </summary>
		public const string ExportIdentifierGuid = "{6E14EA23-B4CF-4697-AAEE-6E997B496021}";
		#endregion

		#region Internal Attached Properties

		// This name and the namespace below form the XML attribute name under which the flag is
		// persisted, so renaming either breaks loading of saved files.
		private const string IsStoreProductPropertyName = "IsStoreProduct";
		/// <summary>
		/// Default value for IsStoreProduct flag
		/// </summary>
		internal const bool IsStoreProductDefaultValue = false;
		/// <summary>
		/// Property to track whether the package is for Store Distribution or Self-Hosted Distribution
		/// </summary>
		internal static readonly PropertySymbol IsStoreProductPropertySymbol = ExposeEnlistedDistributionOutputProperty(
			XName.Get(IsStoreProductPropertyName, "http://www.ni.com/GComponent.xsd"), PropertySerializers.BooleanSerializer,
			EnlistAttachedPropertyChanged, IsStoreProductDefaultValue, typeof(bool));

		// Part of the persisted XML name, so its spelling must stay the same for existing files to
		// load.
		private const string AddToFeedOnBuildPropertyName = "AddToFeedOnBuild";
		/// <summary>
		/// Default value for AddToFeedOnBuild flag
		/// </summary>
		internal const bool AddToFeedOnBuildDefaultValue = false;
		/// <summary>
		/// Attached property to indicate whether to add package to feed when building the distribution.
		/// </summary>
		internal static readonly PropertySymbol AddToFeedOnBuildPropertySymbol = ExposeEnlistedDistributionOutputProperty(
			XName.Get(AddToFeedOnBuildPropertyName, "http://www.ni.com/GComponent.xsd"), PropertySerializers.BooleanSerializer,
			EnlistAttachedPropertyChanged, AddToFeedOnBuildDefaultValue, typeof(bool));

		// Part of the persisted XML name, so its spelling must stay the same for existing files to
		// load.
		private const string FeedLocationPropertyName = "FeedLocation";
		/// <summary>
		/// Default value for FeedLocation
		/// </summary>
		internal const string FeedLocationDefaultValue = null;
		/// <summary>
		/// Attached property to indicate the feed location where the package will be copied when building the distribution.
		/// </summary>
		internal static readonly PropertySymbol FeedLocationPropertySymbol = ExposeEnlistedDistributionOutputProperty(
			XName.Get(FeedLocationPropertyName, "http://www.ni.com/GComponent.xsd"), PropertySerializers.StringSerializer,
			EnlistAttachedPropertyChanged, FeedLocationDefaultValue, typeof(string));
		#endregion

		#region Overriden Members

		/// <summary>
		/// Creates an output strategy for this distribution
		/// </summary>
		/// <param name="distributionOutput">Distribution Output</param>
		/// <returns>Instance of an <see cref="VelleviaPackageOutputStrategy"/></returns>
		public override NationalInstruments.MocCommon.Distributions.DistributionBuild.IDistributionOutputStrategy CreateOutputStrategy(DistributionOutput distributionOutput)
		{
			// The agent type is read from the model, so the read lock has to be held while the
			// property is evaluated.
			using (distributionOutput.AcquireModelReadLock())
			{
				// The agent type is fixed when the strategy is created; changing the
				// relative-file-package setting later does not affect a strategy that already
				// exists.
				var agentType = VelleviaDistributionOutputTypeHelpers.GetIsRelativeFilePackage(distributionOutput) ? VelleviaPackageAgentType.RelativeFileAgent : VelleviaPackageAgentType.FileAgent;
				return new VelleviaPackageOutputStrategy(agentType);
			}
		}
		#endregion
	}
}
