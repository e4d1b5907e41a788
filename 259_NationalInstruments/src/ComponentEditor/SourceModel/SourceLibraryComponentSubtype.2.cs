using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir.Component;
using NationalInstruments.MocCommon.Components.Compiler;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.SourceModel
{
	[ExportComponentSubtype(Identifier, ComponentType.Library)]
	[Export(typeof(SourceLibraryComponentSubtype))]
	[PartCreationPolicy(CreationPolicy.Shared)]
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Multiple distribution content types will cause this to be resolved.")]
	public class SourceLibraryComponentSubtype : ComponentSubtype
	{
		/// <summary>
		/// Serves as both the export identifier and the XML name, so changing it alters how saved
		/// projects are read.
		/// </summary>
		public const string Identifier = "Source";

		/// <summary>
		/// One semantic-properties instance is shared by all uses, since the subtype is a shared
		/// part.
		/// </summary>
		private static readonly IComponentSubtypeSemanticProperties _semanticProperties =
			new SourceLibraryComponentSubtypeSemanticProperties();

		/// <summary>
		/// Information about the semantics of this subtype
		/// </summary>
		public override IComponentSubtypeSemanticProperties ComponentSubtypeSemanticProperties => _semanticProperties;

		/// <summary>
		/// Returns the XML name of this component subtype.
		/// </summary>
		public override string XmlName => Identifier;

		/// <summary>
		/// Called to add the right-rail content for the subtype configuration command.
		/// </summary>
		/// <param name="context">Context in which to add content</param>
		/// <param name="componentConfiguration">Component Configuration element</param>
		public override void AddRightRailContent(ICommandPresentationContext context, ComponentConfiguration componentConfiguration)
		{
		}
		
		///<inheritdoc />
		public override IDocumentType CustomPropertiesDocument => null;

		/// <summary>
		///  Creates the live object that controls this subtype
		/// </summary>
		public override IProvideComponentProperties CreateComponentSubtypeProperties()
		{
			// This subtype has no live properties object; callers receive null.
			return null;
		}

		/// <summary>
		/// Called during envoy initialization to create any additional elements for this subtype.
		/// </summary>
		public override void Init(ComponentConfiguration componentConfiguration)
		{
			
		}

		/// <summary>
		/// Called when the component definition envoy is being cleaned up.
		/// Remove other elements for this subtype.
		/// </summary>
		public override void Cleanup(ComponentConfiguration componentConfiguration)
		{
			
		}

		/// <summary>
		/// Source libraries let users define their own compiler symbols, though this subtype adds
		/// no symbols of its own.
		/// </summary>
		public override bool SupportsUserDefinedCompilerSymbols => true;

		/// <inheritdoc/>
		public override ComponentType ComponentType => ComponentType.Library;

		///<inheritdoc />
		protected override void AddComponentSubtypeSpecificComponentSymbols(SymbolTable symbolTable, Envoy componentDefinitionEnvoy)
		{
		}

	    /// <inheritdoc />
	    public override bool SupportsPaletteFileCreation => true;
    }
}
