/*
 * Supplies the native-target compiler's answers for each member: compile information comes from
 * the compiler's top-level compile, while debug source and context-help metadata come from the
 * optional debug source provider. Metadata is gathered only for exported members when that
 * provider exists. The member is resolved and loaded, its description and terminal descriptions
 * are read under the model read lock, and the connector-pane image is rendered after that lock is
 * released. A null provider disables both debug source and metadata, and empty metadata is
 * returned as null.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.ContextualHelp;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.Components.Compiler;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.NativeTarget.Compiler;

namespace NationalInstruments.NativeTarget.Compiler
{
    internal class NativeTargetMemberBuilderBehavior : IMemberBuilderBehavior
    {
        /// <summary>
        /// The debug source provider may be null; both methods that use it check for that first and
        /// then return null.
        /// </summary>
        internal NativeTargetMemberBuilderBehavior(NativeTargetCompiler compiler, DebugSourceProvider debugSourceProvider)
        {
            Compiler = compiler;
            DebugSourceProvider = debugSourceProvider;
        }

        private NativeTargetCompiler Compiler { get; }
        private DebugSourceProvider DebugSourceProvider { get; }

        public Task<CompileInformation> GetCompileInformationAsync(CompileSpecification itemCompileSpecification,
            CompileCancellationToken cancellationToken, ProgressToken progressToken)
        {
            // The compiler's task is returned without awaiting, so cancellation and progress
            // handling rest with the compiler.
            return Compiler.CompileAsTopLevelAsync(itemCompileSpecification, cancellationToken, progressToken);
        }

        public Task<DebugSource> GetDebugSourceAsync(CompileSpecification itemCompileSpecification,
            CompileCancellationToken cancellationToken)
        {
            // Don't return the debug source if we dont export functions.
            if (DebugSourceProvider == null)
            {
                return Task.FromResult<DebugSource>(null);
            }

            // The lookup key is the item's source name, the same key used to resolve the member
            // when building metadata.
            return DebugSourceProvider.GetDebugSourceAsync(itemCompileSpecification.Name.SourceName, cancellationToken);
        }

        public async Task<CompileMetadata> GetMemberMetadataAsync(CompileSpecification itemCompileSpecification,
            bool isMemberExported, CompileCancellationToken cancellationToken)
        {
            // Stays empty when the member is not exported, there is no provider, or the member
            // cannot be resolved; the helpers below fill its keys.
            var metadataBuilder = new Dictionary<string, object>();

            if (isMemberExported && DebugSourceProvider != null) // Context Help metadata only on export functions
            {
                var envoy = await DebugSourceProvider
                    .ResolveComponentMemberAsync(itemCompileSpecification.Name.SourceName);

                if (envoy != null)
                {
                    // The disposable from LoadAsync keeps the member loaded until both the locked
                    // reads and the image rendering finish.
                    using (await envoy.LoadAsync())
                    {
                        var definition = envoy.ReferenceDefinition;
                        using (definition.AcquireModelReadLock())
                        {
                            // Add the top level description
                            var description = UserCreatedDocumentation.GetUserCreatedDescription(definition, false);
                            ContextHelpMetadataUtilities.AddDescription(metadataBuilder, description);

                            // Add descriptions for all of the connector pane terminals
                            AddTerminalDescriptionMetadata(metadataBuilder, definition);
                        }

                        // Add the connector pane image
                        // This is done separately because PNG rendering needs a UI thread.
                        // Must be called after we release the model lock
                        // or we risk having deadlock with the ui thread.
                        await AddContextHelpImageAsync(metadataBuilder, definition);
                    }
                }
            }

            if (metadataBuilder.Count == 0)
            {
                // Save on memory if there isn't any data.
                return null;
            }

            return new CompileMetadata(metadataBuilder);
        }

        private static void AddTerminalDescriptionMetadata(Dictionary<string, object> metadataBuilder, NationalInstruments.SourceModel.Definition definition)
        {
            if (definition is FunctionDefinition fd)
            {
                var terminalDescriptionMap = new Dictionary<string, string>();
                // Only connector-pane data items get an entry, keyed by name; Dictionary.Add
                // throws on a repeated key, so these names must be unique.
                foreach (var dataItem in fd.DataItems.Where(d => d.IsOnConnectorPane))
                {
                    var description = UserCreatedDocumentation.GetUserCreatedDescription(dataItem, false);
                    terminalDescriptionMap.Add(dataItem.Name, description);
                }

                // With no connector-pane terminals nothing is added, so such a function can still
                // produce null metadata overall.
                if (terminalDescriptionMap.Count > 0)
                {
                    ContextHelpMetadataUtilities.AddTerminalDescriptions(metadataBuilder, terminalDescriptionMap);
                }
            }
        }
        
        private static async Task AddContextHelpImageAsync(
            Dictionary<string, object> metadataBuilder, NationalInstruments.SourceModel.Definition definition)
        {
            // Definitions that do not implement IDiagramMethod add no image.
            if (definition is NationalInstruments.SourceModel.IDiagramMethod dm)
            {
                var img = await ConnectorPaneImageCreator.RenderControlForConnectorPaneAsync(dm.ConnectorPane);
                ContextHelpMetadataUtilities.AddContextHelpImage(metadataBuilder, img);
            }
        }
    }
}
