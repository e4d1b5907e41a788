using System;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel.Composition;
using Foundation;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.DMM.SystemDesign.plugin.SystemDiagram
{
    /// <summary>
    /// Shared policy keeps a single schema instance for this namespace across the composition
    /// container.
    /// </summary>
    [ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Preserve(AllMembers = true)]
	public sealed class DMMSystemDesignpluginSystemDiagramNamespaceSchema : NamespaceSchema
	{
		/// <summary>
		/// Must stay identical to the namespace string persisted in saved files, or existing
		/// documents will not parse under this schema.
		/// </summary>
		public const string ParsableNamespaceName = "http://www.ni.com/DMM.SystemDesign.plugin/SystemDiagram";

		/// <summary>
		/// Layer name is the namespace URI without the trailing path segment.
		/// </summary>
		public const string NamespaceSchemaLayerName = "http://www.ni.com/DMM.SystemDesign.plugin";

		/// <summary>
		/// Parsed into both Version and OldestCompatibleVersion, so raising it also raises the
		/// oldest version this schema accepts.
		/// </summary>
		private const string CurrentVersion = "5.1.0f0";

		/// <summary>
		/// Initializes a new instance of the DMMSystemDesignpluginSystemDiagramNamespaceSchema class.
		/// </summary>
		public DMMSystemDesignpluginSystemDiagramNamespaceSchema()
            : base(System.Reflection.Assembly.GetExecutingAssembly())
		{
			// Version and OldestCompatibleVersion are set from the same string, so no older schema
			// version is declared compatible.
			this.Version = VersionExtensions.Parse(CurrentVersion);
			this.OldestCompatibleVersion = VersionExtensions.Parse(CurrentVersion);
		}

		/// <summary>
		/// Gets the name of the feature set this namespace is part of.
		/// </summary>
		public override string FeatureSetName
		{
			get { return LocalizedStrings.DMMSystemDesignpluginSystemDiagramFeatureName; }
		}

		/// <summary>
		/// Gets the name of this namespace.
		/// </summary>
		public override string NamespaceName
		{
			get { return ParsableNamespaceName; }
		}

		/// <summary>
		/// Gets the name of the layer this namespace is part of.
		/// </summary>
		public string LayerName
		{
			get { return NamespaceSchemaLayerName; }
		}
	}
}
