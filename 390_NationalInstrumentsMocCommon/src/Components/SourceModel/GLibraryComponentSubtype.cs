/*
 * Describes the G Library subtype and is exported through MEF as a Library component under the "G
 * Library" identifier. It owns the GLL semantic properties object and creates a GllConfiguration
 * for new components. Its build-related members are forwarded to the injected GllBuildService:
 * per-build initialize and cleanup, compile symbols, building, output paths, build IDs and
 * capability flags. The creation policy is shared, so one subtype instance, and with it one build
 * service reference, serves every component of this subtype.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.ComponentModel.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.Compiler;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Dfir.Component;
using IComponentSubtypeSemanticProperties = NationalInstruments.Dfir.Component.IComponentSubtypeSemanticProperties;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// G component subtype metadata
    /// </summary>
    [ExportComponentSubtype(Identifier, ComponentType.Library)]
    [Export(typeof(GLibraryComponentSubtype))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [PartMetadata("ExportIdentifier", "{8657F6D9-F091-4C05-9173-326F34A0DDB7}")]
    public sealed class GLibraryComponentSubtype : ComponentSubtype, IBuildableComponentSubtype
    {
        /// <summary>
        /// Identifier for the G Library subtype
        /// </summary>
        public const string Identifier = "G Library";

        /// <summary>
        /// Assigned once in the importing constructor; every forwarding member below calls through
        /// it.
        /// </summary>
        private readonly GllBuildService _gllBuildService;

        /// <inheritdoc />
        public override IComponentSubtypeSemanticProperties ComponentSubtypeSemanticProperties { get; } = new GllComponentSubtypeSemanticProperties();

        /// <summary>
        /// MEF calls this internal constructor to supply the build service.
        /// </summary>
        [ImportingConstructor]
        internal GLibraryComponentSubtype(GllBuildService gllBuildService)
        {
            _gllBuildService = gllBuildService;
        }

        /// <inheritdoc />
        public override string XmlName => Identifier;

        /// <inheritdoc />
        public override IProvideComponentProperties CreateComponentSubtypeProperties()
        {
            // ForNew marks the configuration as a newly created element. GllConfiguration.Create
            // is also the XML parser factory for loaded elements.
            return GllConfiguration.Create(ElementCreateInfo.ForNew);
        }

        /// <inheritdoc />
        public override void Initialize(ComponentConfiguration componentConfiguration)
        {
            // Per-build setup for the configuration is left entirely to the build service; Cleanup
            // below hands the same configuration back for teardown.
            _gllBuildService.Initialize(componentConfiguration);
        }

        /// <inheritdoc />
        public override void Cleanup(ComponentConfiguration componentConfiguration)
        {
            _gllBuildService.Cleanup(componentConfiguration);
        }

        /// <inheritdoc />
        public override bool SupportsUserDefinedCompilerSymbols
        {
            get { return _gllBuildService.SupportsUserDefinedCompilerSymbols; }
        }

        /// <inheritdoc />
        protected override void AddComponentSubtypeSpecificComponentSymbols(SymbolTable symbolTable, Envoy componentDefinitionEnvoy)
        {
            // All symbols specific to this subtype come from the build service; this class adds
            // none itself.
            _gllBuildService.AddCompileSymbols(symbolTable, componentDefinitionEnvoy);
        }

        /// <summary>
        /// Adds the disk path of the component's top-level output file (the symbol a library built as a G library names).
        /// </summary>
        internal void AddDiskPathToSymbolTable(SymbolTable symbolTable, Envoy componentDefinitionEnvoy)
        {
            // An internal entry point outside the ComponentSubtype overrides. It lets other code
            // in the assembly add only the disk-path symbol through the build service.
            _gllBuildService.AddDiskPathToSymbolTable(symbolTable, componentDefinitionEnvoy);
        }

        /// <inheritdoc />
        public override ComponentType ComponentType => ComponentType.Library;

        /// <inheritdoc />
        public bool SupportsBuildMonitorApi => _gllBuildService.SupportsBuildMonitorApi;

        /// <inheritdoc />
        public override IEnumerable<BindingKeyword> SupportedFileTypes => _gllBuildService.SupportedFileTypes;

        /// <inheritdoc />
        public bool SupportsDebugging => _gllBuildService.SupportsDebugging;

        /// <inheritdoc />
        public bool SupportsRunning => _gllBuildService.SupportsRunning;

        /// <inheritdoc />
        public bool IsUserIconSupported(ComponentConfiguration componentConfiguration)
        {
            return _gllBuildService.IsUserIconSupported(componentConfiguration);
        }

        /// <inheritdoc />
        public Task<bool> BuildAsync(ComponentConfigurationReference componentConfigurationReference, CompileCancellationToken cancellationToken, ProgressToken progressToken)
        {
            // The build service's task is returned directly, without awaiting, so its result,
            // faults and cancellation reach the caller unchanged.
            return _gllBuildService.BuildAsync(componentConfigurationReference, cancellationToken, progressToken);
        }

        /// <inheritdoc />
        public string GetOutputTopLevelFilePath(ComponentConfiguration componentConfiguration)
        {
            return _gllBuildService.GetOutputTopLevelFilePath(componentConfiguration);
        }

        /// <inheritdoc />
        public BuildId CreateBuildId(ComponentConfiguration componentConfiguration)
        {
            return _gllBuildService.CreateBuildId(componentConfiguration);
        }
    }
}
