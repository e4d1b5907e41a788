using Foundation;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using NationalInstruments.Scope.SystemDesign.plugin;

namespace NationalInstruments.Scope.SystemDesign.plugin.SystemModel
{
	/// <summary>
	/// Contains the versioning information for the schema of the 'http://www.ni.com/Scope.SystemDesign.plugin/SystemModel' XML namespace.
	/// </summary>
	[Preserve(AllMembers = true)]
	[PartCreationPolicy(CreationPolicy.Shared)]
	[ParsableNamespaceSchema("http://www.ni.com/Scope.SystemDesign.plugin/SystemModel", "5.1.0f0")]
	public sealed class ScopeSystemDesignpluginSystemModelNamespaceSchema : NamespaceSchema
	{

		/// <summary>
		/// Xml Namespace for 'http://www.ni.com/Scope.SystemDesign.plugin/SystemModel'
		/// </summary>
		public const string ParsableNamespaceName = "http://www.ni.com/Scope.SystemDesign.plugin/SystemModel";
		/// <summary>
		/// The namespace schema layer name for the 'http://www.ni.com/Scope.SystemDesign.plugin/SystemModel' XML namespace.
		/// </summary>
		public const string NamespaceSchemaLayerName = "http://www.ni.com/Scope.SystemDesign.plugin";
		/// <summary>
		/// Current version string.
		/// </summary>
		public const string CurrentVersion = "5.1.0f0";
		
		/// <summary>
		/// Both versions are parsed from CurrentVersion, so no earlier schema version is declared
		/// compatible. Raising CurrentVersion also raises the oldest compatible version.
		/// CurrentVersion repeats the version string in the ParsableNamespaceSchema attribute, so
		/// keep the two equal.
		/// </summary>
		public ScopeSystemDesignpluginSystemModelNamespaceSchema()
		 : base(Assembly.GetExecutingAssembly())
        {
			Version = VersionExtensions.Parse(CurrentVersion);
			OldestCompatibleVersion = VersionExtensions.Parse(CurrentVersion);
		}
		
		/// <summary>
		/// Gets the name of the package.
		/// </summary>
		public override string FeatureSetName
		{
			get
			{
				return LocalizedStrings.ScopeSystemDesignpluginSystemModelFeatureName;
			}
		}
		
		/// <summary>
		/// Gets the XML namespace associated with this schema.
		/// </summary>
		public override string NamespaceName
		{
			get
			{
				// ParsableNamespaceName repeats the attribute's namespace string and is the
				// namespace of every catalog item Name in this folder. The connector definition
				// spells it out as a literal instead.
				return ParsableNamespaceName;
			}
		}
		
		/// <summary>
		/// Gets the XML namespace layer name associated with this schema.
		/// </summary>
		public string LayerName
		{
			get
			{
				return NamespaceSchemaLayerName;
			}
		}
	}
}
