/*
 * Describes the G Library component subtype to the build system: it is a Library, writes .gll
 * output, supports user-defined compiler symbols and the build monitor API, and supports neither
 * running nor debugging. It is one shared MEF part, so the semantic-properties instance it holds
 * is used by every importer.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Dfir.Component;
using NationalInstruments.SourceModel.Envoys;
using System.ComponentModel.Composition;
using NationalInstruments.MocCommon.Components.Compiler;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Implementation of <see cref="IBuildableComponentSubtype"/>.
    /// </summary>
    [Export(typeof(GllBuildService))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal sealed class GllBuildService : NativeBuildableComponentSubtype, IBuildableComponentSubtype
    {
        /// <summary>
        /// The unique identifier of this subtype.
        /// </summary>
        public const string Identifier = "G Library";
        /// <summary>
        /// The GLL file extension
        /// </summary>
        public const string OutputFileExtension = ".gll";

        /// <inheritdoc/>
        public override string XmlName
        {
            // The identifier also serves as the XML name of this subtype.
            get { return Identifier; }
        }

        /// <inheritdoc/>
        public override IProvideComponentProperties CreateComponentSubtypeProperties()
        {
            // Each call creates a new GLibraryProperties through its XML factory method with the
            // create info for a new element, so IsPlugin starts false.
            return GLibraryProperties.CreateGLibraryProperties(NationalInstruments.SourceModel.ElementCreateInfo.ForNew);
        }

        /// <inheritdoc/>
        public override void Initialize(ComponentConfiguration componentConfiguration)
        {
        }

        /// <inheritdoc/>
        public override void Cleanup(ComponentConfiguration componentConfiguration)
        {
        }

        /// <inheritdoc/>
        public override bool SupportsUserDefinedCompilerSymbols
        {
            get { return true; }
        }

        /// <inheritdoc/>
        public override ComponentType ComponentType
        {
            get
            {
                return ComponentType.Library;
            }
        }

        /// <inheritdoc/>
        public override bool SupportsBuildMonitorApi
        {
            get { return true; }
        }

        /// <inheritdoc/>
        protected override string GetOutputFileExtension(ComponentConfiguration componentConfiguration)
        {
            // The extension is the same for every configuration; the componentConfiguration
            // argument is not read.
            return OutputFileExtension;
        }

        /// <inheritdoc/>
        public override IComponentSubtypeSemanticProperties ComponentSubtypeSemanticProperties
        {
            get;
        } = new LibraryComponentSubtypeSemanticProperties();

        /// <inheritdoc/>
        public void AddCompileSymbols(SymbolTable symbolTable, Envoy componentDefinitionEnvoy)
        {
            // Only forwards to the inherited AddComponentSubtypeSpecificComponentSymbols, passing
            // the symbol table and component definition envoy unchanged.
            AddComponentSubtypeSpecificComponentSymbols(symbolTable, componentDefinitionEnvoy);
        }

        /// <inheritdoc/>
        public override bool SupportsDebugging => false;

        /// <inheritdoc/>
        public override bool SupportsRunning => false;
    }
}
