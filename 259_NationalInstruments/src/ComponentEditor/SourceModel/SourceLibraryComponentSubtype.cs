/*
 * Declares the "Source" library subtype as a shared composition part exported both as a component
 * subtype and as its own type, with metadata that names a feature toggle. Most overrides do
 * nothing or return null: there is no right-rail content, no custom properties document, no
 * subtype properties object, no Init or Cleanup work and no subtype-specific symbols. It reports
 * the Library component type, allows user-defined compiler symbols and palette file creation, and
 * returns one static semantic-properties object.
 */
using System.ComponentModel.Composition;

using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis.Core;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Dfir.Component;
using NationalInstruments.MocCommon.Components.Compiler;
using NationalInstruments.MocCommon.Models;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence.Core;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Subtype for "Source" libraries.  Intended to be consumed as source code by
    /// some build input. Essentially differs from Support Files
    /// component only in that it has export.
    /// </summary>
    [ExportComponentSubtype(Identifier, ComponentType.Library)]
    [Export(typeof(SourceLibraryComponentSubtype))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [PartMetadata(MefComponentCreationService.ExcludedIfFeatureToggleMetadataName, "ComponentEditor.FeatureToggle.TreatSourceLibrariesAsGlls")]
    public class SourceLibraryComponentSubtype : ComponentSubtype
    {
        /// <summary>
        /// Identifier used for this subtype
        /// </summary>
        public const string Identifier = "Source";
        /// <summary>
        /// One static instance is shared by every SourceLibraryComponentSubtype, so all of them
        /// report the same semantic properties.
        /// </summary>
        private static readonly IComponentSubtypeSemanticProperties _semanticProperties = new SourceLibraryComponentSubtypeSemanticProperties();

        /// <inheritdoc />
        public override IComponentSubtypeSemanticProperties ComponentSubtypeSemanticProperties => _semanticProperties;

        /// <inheritdoc/>
        public override string XmlName => Identifier;

        /// <inheritdoc/>
        public override void AddRightRailContent(ICommandPresentationContext context, ComponentConfiguration componentConfiguration)
        {
        }

        /// <inheritdoc />
        public override IDocumentType CustomPropertiesDocument { get { return null; } }

        /// <inheritdoc/>
        public override IProvideComponentProperties CreateComponentSubtypeProperties()
        {
            // A null result means this subtype supplies no subtype-specific properties object.
            return null;
        }

        /// <inheritdoc/>
        public override void Init(ComponentConfiguration componentConfiguration)
        {
        }

        /// <inheritdoc />
        public override void Cleanup(ComponentConfiguration componentConfiguration)
        {
        }

        /// <inheritdoc />
        public override bool SupportsUserDefinedCompilerSymbols => true;

        /// <inheritdoc />
        public override ComponentType ComponentType => ComponentType.Library;

        /// <inheritdoc />
        protected override void AddComponentSubtypeSpecificComponentSymbols(SymbolTable symbolTable, Envoy componentDefinitionEnvoy)
        {
        }

        /// <inheritdoc />
        public override bool SupportsPaletteFileCreation => true;
    }
}
