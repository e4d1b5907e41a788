/*
 * Sends each component compile to the ComponentMocPluginPlugin whose ComponentSubtypeIdentifier
 * matches the component's subtype. The subtype comes from the envoy's active component
 * configuration, from the DFIR component root, or from the "ComponentSubtype" symbol of a symbol
 * table, and all three routes end in the same string lookup. The chosen plugin supplies the
 * reflector and IR builder that turn the ComponentDefinition into DFIR. It also supplies the
 * semantic and to-target transform lists that, with the shared scheduled-activity manager, make up
 * a StandardMocTransformManager.
 */
using System.Collections.Generic;
using NationalInstruments.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Component;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// The MocPlugin for the Component MoC.
    /// </summary>
    sealed internal class ComponentMocPlugin : MocPlugin
    {
        /// <summary>
        /// Binding keyword that identifies an envoy as part of the DFIR-Based Component MoC.
        /// </summary>
        public static readonly BindingKeyword ComponentMocEnvoyKeyword =
            new BindingKeyword(ComponentMocEnvoyKeywordString);

        /// <summary>
        /// Taken from the host once in the constructor and passed to every transform manager this
        /// plugin creates.
        /// </summary>
        private readonly IScheduledActivityManager _scheduledActivityManager;
        /// <summary>
        /// Every exported subtype plugin, searched in enumeration order on each lookup.
        /// </summary>
        private readonly IEnumerable<ComponentMocPluginPlugin> _pluginPlugins;

        /// <summary>
        /// The keyword for the component MoC.
        /// </summary>
        public const string ComponentMocEnvoyKeywordString = "ComponentMoC";

        /// <summary>
        /// Initializes an instance of the <see cref="ComponentMocPlugin"/> class.
        /// </summary>
        /// <param name="host">The host.</param>
        /// <param name="compilerService">The compiler service.</param>
        public ComponentMocPlugin(ICompositionHost host, CompilerService compilerService)
            : base(host, compilerService)
        {
            _scheduledActivityManager = host.GetSharedExportedValue<IScheduledActivityManager>();
            _pluginPlugins = host.GetSharedExportedValues<ComponentMocPluginPlugin>();
        }

        /// <inheritdoc />
        public override MocTransformManager GenerateMocTransformManagerAndSourceDfir(
            DfirCreationArguments creationArguments)
        {
            // BuildSpec and SourceModel are checked up front because SourceModel is used below for
            // the envoy, the reflector and the IR build.
            Verifier.VerifyArgumentIsNotNull(creationArguments.BuildSpec, "BuildSpec");
            Verifier.VerifyArgumentIsNotNull(creationArguments.SourceModel, "SourceModel");

            var envoy = creationArguments.SourceModel.ModelReference;

            // Picks the subtype plugin from the envoy's active configuration, before any DFIR
            // exists.
            var pluginPlugin = GetComponentMocPluginPluginForCompile(envoy);
            var mocReflector = pluginPlugin.CreateMocReflector(
                creationArguments.SourceModel,
                creationArguments.ReflectionCancellationToken,
                creationArguments.BuildSpecSource,
                creationArguments.CompileSpecification);
            var irBuilder = pluginPlugin.CreateIRBuilder();

            Log.Assert(1256077143u, irBuilder != null, "The plugin plugin must create an IR builder!");

            // The cast assumes the source model of a Component MoC compile is always a
            // ComponentDefinition.
            var componentModel = (ComponentDefinition)creationArguments.SourceModel;

            // The prebuild transform is deferred to the builder through a lambda that passes along
            // the reflector and this plugin.
            DfirRoot irRoot = irBuilder.Build(
                    componentModel,
                    (x) => creationArguments.PrebuildTransform(x, mocReflector, this)
                    );
            Log.Assert(157580879u, irRoot != null, "The IR builder must create IR!");

            // Hands off to the overload below, which looks up the plugin again from the built
            // DFIR's own subtype.
            return this.GenerateMocTransformManager(
                creationArguments.CompileSpecification,
                irRoot,
                creationArguments.CompileCancellationToken);
        }

        /// <inheritdoc />
        public override MocTransformManager GenerateMocTransformManager(
            CompileSpecification compileSpecification,
            DfirRoot sourceDfir,
            CompileCancellationToken cancellationToken)
        {
            // Reads the subtype from the DFIR root's semantic properties, so callers that already
            // have DFIR get the same lookup.
            var plugin = GetComponentMocPluginPluginForCompile(sourceDfir);

            return new StandardMocTransformManager(
                compileSpecification,
                sourceDfir,
                plugin.GetSemanticTransforms(),
                plugin.GetToTargetTransforms(),
                _scheduledActivityManager);
        }

        /// <inheritdoc />
        public override DfirRootRuntimeType GetRuntimeType(IReadOnlySymbolTable symbolTable)
        {
            // The runtime type comes from whichever plugin matches the subtype symbol in the given
            // table.
            return GetComponentMocPluginPluginForCompile(symbolTable).RuntimeType;
        }

        private ComponentMocPluginPlugin GetComponentMocPluginPluginForCompile(
            DfirRoot componentDfir)
        {
            string subtypeId = componentDfir.GetComponentRoot().ComponentSubtypeSemanticProperties.ComponentSubtypeIdentifier;
            return GetComponentMocPluginPluginForCompile(subtypeId);
        }

        private ComponentMocPluginPlugin GetComponentMocPluginPluginForCompile(
             Envoy componentEnvoy)
        {
            string subtypeId = ComponentEnvoyExtensions.GetActiveComponentConfiguration(componentEnvoy).ComponentSubtypeIdentifier;
            return GetComponentMocPluginPluginForCompile(subtypeId);
        }

        private ComponentMocPluginPlugin GetComponentMocPluginPluginForCompile(IReadOnlySymbolTable symbolTable)
        {
            Symbol symbol;
            // The subtype is stored under the name shared with ComponentCompilerService, which
            // also reads it to spot subtype changes.
            if (!symbolTable.TryGetSymbol(ComponentCompilerService.ComponentSubtypeCompileSymbolName, out symbol))
            {
                Log.ReportError(234836660u, "The component being compiled does not have a component subtype.");
            }
            return GetComponentMocPluginPluginForCompile(symbol.Value);
        }

        private ComponentMocPluginPlugin GetComponentMocPluginPluginForCompile(string componentSubtypeIdentifier)
        {
            foreach (var plugin in _pluginPlugins)
            {
                // Plain string equality, so the match is case-sensitive, and the first plugin with
                // an equal identifier is returned.
                if (plugin.ComponentSubtypeIdentifier == componentSubtypeIdentifier)
                {
                    return plugin;
                }
            }
            // Reports an error and returns null when no plugin claims the subtype.
            Log.ReportError(1758303521u, "There is no ComponentMocPluginPlugin for the component subtype: " + componentSubtypeIdentifier);
            return null;
        }
    }
}
