using System;
using System.Reflection;
using System.Resources;
using Foundation;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Fgen.SystemDesign.plugin;
using NationalInstruments.Fgen.SystemDesign.plugin.SystemModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.Fgen.SystemDesign.plugin.SystemModel
{
	/// <summary>
	/// Represents the <see cref="FgenSystemDesignpluginSystemModelNamespaceSchema"/> in its most current version.
	/// </summary>
	[Preserve(AllMembers = true)]
	[PartCreationPolicy(CreationPolicy.Shared)]
	[ParsableNamespaceSchema(FgenSystemDesignpluginSystemModelNamespaceSchema.ParsableNamespaceName, FgenSystemDesignpluginSystemModelNamespaceSchema.CurrentVersion)]
	public sealed class FgenSystemDesignpluginSystemModelNamespaceSchema : NamespaceSchema
	{
		/// <summary>
		/// The XML namespace name used in parsable documents.
		/// </summary>
		public const string ParsableNamespaceName = "http://www.ni.com/Fgen.SystemDesign.plugin/SystemModel";
		/// <summary>
		/// The XML namespace name of this layer.
		/// </summary>
		public const string NamespaceSchemaLayerName = "http://www.ni.com/Fgen.SystemDesign.plugin";
		/// <summary>
		/// Version of the parsable namespace used by newly created elements.
		/// </summary>
		public const string CurrentVersion = "5.1.0f0";

		/// <summary>
		/// Initializes a new instance of the <see cref="FgenSystemDesignpluginSystemModelNamespaceSchema"/> class.
		/// </summary>
		public FgenSystemDesignpluginSystemModelNamespaceSchema() : base(System.Reflection.Assembly.GetExecutingAssembly())
		{
			// New elements take CurrentVersion, the same constant the ParsableNamespaceSchema
			// attribute declares. Every catalog item's Name in this plugin lives under
			// ParsableNamespaceName.
			Version = VersionExtensions.Parse(CurrentVersion);
			// This is a separate literal, currently equal to CurrentVersion. Raising
			// CurrentVersion leaves the oldest compatible version at 5.1.0f0 unless it is also
			// changed here.
			OldestCompatibleVersion = VersionExtensions.Parse("5.1.0f0");
		}

		/// <inheritdoc />
		public override string FeatureSetName => LocalizedStrings.FgenSystemDesignpluginSystemModelFeatureName;
		/// <inheritdoc />
		public override string NamespaceName => ParsableNamespaceName;
		/// <inheritdoc/>
		public string LayerName => NamespaceSchemaLayerName;
	}
}
