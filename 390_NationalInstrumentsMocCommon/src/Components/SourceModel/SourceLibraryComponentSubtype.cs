using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.Compiler;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using IComponentSubtypeSemanticProperties = NationalInstruments.Dfir.Component.IComponentSubtypeSemanticProperties;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Metadata for the source library component.
    /// </summary>
    [ExportComponentSubtype(Identifier, ComponentType.Library)]
    [Export(typeof(SourceLibraryComponentSubtype))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [PartMetadata("ExcludedIfFeatureToggle", "ComponentEditor.FeatureToggle.TreatSourceLibrariesAsGlls")]
    public class SourceLibraryComponentSubtype : ComponentSubtype
    {
        #region ComponentSubtype Members

        /// <summary>
        /// Source component subtype identifier.
        /// </summary>
        public const string Identifier = "Source";

        /// <summary>
        /// Gets the name of this subtype in the XML.
        /// </summary>
        /// <value>The name of the XML.</value>
        public override string XmlName => Identifier;

        /// <summary>
        /// Creates the subtype-specific properties.
        /// </summary>
        /// <returns>The referenced instance of ComponentSubtypeProperties.</returns>
        public override IProvideComponentProperties CreateComponentSubtypeProperties()
        {
            // This subtype has no subtype-specific properties, so callers must accept a null
            // result.
            return null;
        }

        /// <summary>
        /// Initializes the component for a build.
        /// </summary>
        /// <param name="componentConfiguration">The component configuration.</param>
        public override void Initialize(ComponentConfiguration componentConfiguration)
        {
        }

        /// <summary>
        /// Cleans up the component after a build.
        /// </summary>
        /// <param name="componentConfiguration">The component configuration.</param>
        public override void Cleanup(ComponentConfiguration componentConfiguration)
        {
        }

        /// <summary>
        /// Indicates whether or not this component supports user-defined compiler symbols
        /// </summary>
        /// <remarks>In most cases, a MOC provides a set (be it none) or standard built-in symbols.
        ///  The Source and other component types provide support for symbols the user can specify
        ///  in the *BuildSpec file.</remarks>
        public override bool SupportsUserDefinedCompilerSymbols => true;

        /// <inheritdoc />
        public override ComponentType ComponentType => ComponentType.Library;

        /// <summary>
        /// See <see cref="ComponentSubtype.AddComponentSubtypeSpecificComponentSymbols"/>
        /// </summary>
        protected override void AddComponentSubtypeSpecificComponentSymbols(SymbolTable symbolTable, Envoy componentDefinitionEnvoy)
        {
        }

        /// <summary>
        /// Determines whether the source library supports palette file creation.
        /// </summary>
        public override bool SupportsPaletteFileCreation => true;

        /// <inheritdoc />
        public override IEnumerable<BindingKeyword> SupportedFileTypes => Enumerable.Empty<BindingKeyword>();

        /// <inheritdoc />
        public override IComponentSubtypeSemanticProperties ComponentSubtypeSemanticProperties { get; } = new SourceLibraryComponentSubtypeSemanticProperties();

        #endregion
    }
}
