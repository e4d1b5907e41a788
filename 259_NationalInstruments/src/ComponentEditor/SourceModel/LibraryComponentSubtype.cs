using NationalInstruments.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.ComponentEditor.Design;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Threading.Tasks;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// The part carries the feature toggle it requires as metadata, so its registration as the
    /// "Source" library subtype is tied to that toggle.
    /// </summary>
    [PartMetadata("RequiredFeatureToggle", "ComponentEditor.FeatureToggle.TreatSourceLibrariesAsGlls")]
    [ExportComponentSubtype("Source", ComponentType.Library)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class LibraryComponentSubtype : SourceLibraryComponentSubtype,
        IBuildableComponentSubtype
    {
        /// <summary>
        /// Every build-related member delegates to this subtype, so a source library builds,
        /// reports icons and names its output the same way a "G Library" component does.
        /// </summary>
        private readonly GLibraryComponentSubtype _gllComponentSubtype;

        [ImportingConstructor]
        public LibraryComponentSubtype([Import] ICompositionHost host)
        {
            // The subtype registered as "G Library" must be a GLibraryComponentSubtype. Otherwise
            // the `as` cast stores null and every delegating member throws NullReferenceException.
            _gllComponentSubtype = ComponentSubtypeHelpers.GetComponentSubtype(host, "G Library").Value as GLibraryComponentSubtype;
        }

        /// <summary>
        /// Adds the symbols specific to this component subtype, including the disk path of the component.
        /// </summary>
        /// <param name="symbolTable">source of symbol information about the component</param>
        /// <param name="componentDefinitionEnvoy">the component definition envoy of the component being exported or referenced</param>
        protected override void AddComponentSubtypeSpecificComponentSymbols(
            SymbolTable symbolTable,
            Envoy componentDefinitionEnvoy)
        {
            // The G library subtype adds the disk path symbol first. The base class then adds the
            // remaining source library symbols to the same table.
            _gllComponentSubtype.AddDiskPathToSymbolTable(symbolTable, componentDefinitionEnvoy);
            base.AddComponentSubtypeSpecificComponentSymbols(symbolTable, componentDefinitionEnvoy);
        }

        /// <summary>
        /// Indicates whether a specific instance of the component subtype
        /// supports the Batch Build Monitor interface.
        /// </summary>
        public bool SupportsBuildMonitorApi => _gllComponentSubtype.SupportsBuildMonitorApi;

        /// <summary>
        /// Indicates whether the component subtype supports debugging: as the G library subtype it builds as.
        /// </summary>
        public bool SupportsDebugging => _gllComponentSubtype.SupportsDebugging;

        /// <summary>
        /// Indicates whether the component subtype supports running: as the G library subtype it builds as.
        /// </summary>
        public bool SupportsRunning => _gllComponentSubtype.SupportsRunning;

        /// <summary>
        /// Indicates whether user-specified icons are supported by this component subtype.
        /// </summary>
        /// <param name="componentConfiguration">The component's configuration</param>
        /// <returns>True if user-specified icons are supported</returns>
        public bool IsUserIconSupported(ComponentConfiguration componentConfiguration)
        {
            return _gllComponentSubtype.IsUserIconSupported(componentConfiguration);
        }

        /// <summary>
        /// Add build commands (static or dynamic) to a command presentation context, presented in such a way that the user can build this component.
        /// </summary>
        /// <param name="context">The context in which the commands will be presented.</param>
        /// <param name="parameter">The command parameter given to each build command.</param>
        public void AddInteractiveBuildCommandsToToolBar(ICommandPresentationContext context, object parameter)
        {
            // Only the toolbar button form of the build command is added, with the caller's
            // parameter bound to it.
            context.Add(BuildComponentCommand.ForToolBarButton.SetParameter(parameter));
        }

        /// <summary>
        /// Builds the given component configuration.
        /// </summary>
        /// <param name="componentConfigurationReference">Reference to the component configuration to build.</param>
        /// <param name="cancellationToken">A token to check for cancellation during the compile.</param>
        /// <param name="progressToken">A token to report the build's progress.</param>
        /// <returns>
        /// A task producing a value indicating whether the build completed without errors. Build and other 
        /// errors are reported to the Error List for the current context.
        /// </returns>
        public Task<bool> BuildAsync(ComponentConfigurationReference componentConfigurationReference, CompileCancellationToken cancellationToken, ProgressToken progressToken)
        {
            // The result and the Error List reporting are whatever the G library subtype produces
            // for this configuration.
            return _gllComponentSubtype.BuildAsync(componentConfigurationReference, cancellationToken, progressToken);
        }

        /// <summary>
        /// Gets the file path of the build artifact that is the top-level item of the build output.
        /// </summary>
        /// <param name="componentConfiguration">The component configuration.</param>
        /// <returns>The path to the build's top-level output file.</returns>
        public string GetOutputTopLevelFilePath(ComponentConfiguration componentConfiguration)
        {
            return _gllComponentSubtype.GetOutputTopLevelFilePath(componentConfiguration);
        }

        /// <summary>
        /// Creates a build ID for comparing whether two build outputs are the same.
        /// </summary>
        public BuildId CreateBuildId(ComponentConfiguration componentConfiguration)
        {
            // Build IDs come from the same subtype as the output path, so two configurations
            // compare the way G library builds would.
            return _gllComponentSubtype.CreateBuildId(componentConfiguration);
        }
    }
}
