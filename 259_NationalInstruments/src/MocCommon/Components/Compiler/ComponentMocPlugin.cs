using System.Collections.Generic;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// Plugin class to add additional routines to the compiler for compiling components.
    /// </summary>
    internal sealed class ComponentMocPlugin : MocPlugin
    {
        /// <summary>
        /// Initializes an instance of the <see cref="ComponentMocPlugin"/> class.
        /// </summary>
        /// <param name="host">MEF composition host.</param>
        /// <param name="compilerService">The <see cref="CompilerService"/> the provides editing functionality for
        /// components.</param>
        public ComponentMocPlugin(ICompositionHost host, CompilerService compilerService)
            : base(host, compilerService)
        {
            // Shared exports are resolved once per plugin; a later change in the set of plugins is
            // not seen.
            _scheduledActivityManager = host.GetSharedExportedValue<IScheduledActivityManager>();
            _pluginPlugins = host.GetSharedExportedValues<IComponentMocPluginPlugin>();
        }

        /// <summary>
        /// The MoC envoy keyword string.
        /// </summary>
        public const string ComponentMocEnvoyKeywordString = "ComponentMoC";

        /// <summary>
        /// The component MoC envoy keyword.
        /// </summary>
        public static readonly BindingKeyword ComponentMocEnvoyKeyword = new BindingKeyword(ComponentMocEnvoyKeywordString);

        /// <inheritdoc />
        public override MocTransformManager GenerateMocTransformManagerAndSourceDfir(
            DfirCreationArguments creationArguments)
        {
            // Both checks run before any plugin lookup, so missing arguments fail early with named
            // parameters.
            Verifier.VerifyArgumentIsNotNull(creationArguments.BuildSpec, "buildSpec");
            Verifier.VerifyArgumentIsNotNull(creationArguments.SourceModel, "sourceModel");

            // The subtype symbol in the build spec picks which plugin reflects, builds IR and
            // supplies transforms.
            var plugin = GetComponentMocPluginPluginForCompile(creationArguments.BuildSpec);
            var mocReflector = plugin.CreateMocReflector(
                creationArguments.SourceModel,
                creationArguments.ReflectionCancellationToken,
                creationArguments.BuildSpecSource,
                creationArguments.SpecAndQName);

            // Null results from the plugin are only logged; the following dereference would then
            // throw.
            var irBuilder = plugin.CreateIRBuilder();
            Log.Assert(1256077143, irBuilder != null, "The plugin plugin must create an IR builder!");

            var sourceDfir = irBuilder.Build(creationArguments.SourceModel.ModelReference,
                root => creationArguments.PrebuildTransform(root, mocReflector, this));
            Log.Assert(157580879, sourceDfir != null, "The IR builder must create IR!");

            return GenerateMocTransformManager(
                creationArguments.SpecAndQName,
                sourceDfir,
                creationArguments.CompileCancellationToken);
        }

        /// <inheritdoc />
        public override MocTransformManager GenerateMocTransformManager(
            SpecAndQName specAndQName,
            DfirRoot sourceDfir,
            CompileCancellationToken cancellationToken)
        {
            // The lookup is repeated here because this override may be called directly with
            // existing DFIR.
            var plugin = GetComponentMocPluginPluginForCompile(specAndQName.BuildSpec);
            return new StandardMocTransformManager(
                specAndQName,
                sourceDfir,
                plugin.GetSemanticTransforms(specAndQName.BuildSpec),
                plugin.GetLoweringTransforms(specAndQName.BuildSpec),
                _scheduledActivityManager);
        }

        /// <inheritdoc />
        public override DfirRootRuntimeType GetRuntimeType(IReadOnlySymbolTable symbolTable)
        {
            var componentMocPluginPluginForCompile = GetComponentMocPluginPluginForCompile(symbolTable);
            return componentMocPluginPluginForCompile.RuntimeType;
        }
        
        /// <summary>
        /// Retrieve the MoC plugin for the component being compiled.
        /// </summary>
        /// <param name="buildSpec">Build specification.</param>
        /// <returns>The component MoC plugin for the component being compiled.</returns>
        private IComponentMocPluginPlugin GetComponentMocPluginPluginForCompile(BuildSpec buildSpec)
        {
            // Subtype lookup is done only through the build spec's compiler symbols.
            return GetComponentMocPluginPluginForCompile(buildSpec.CompilerSymbols);
        }

        /// <summary>
        /// Retrieve the MoC plugin for the component being compiled.
        /// </summary>
        /// <param name="symbolTable">IL symbols.</param>
        /// <returns>The component MoC plugin for the component being compiled.</returns>
        private IComponentMocPluginPlugin GetComponentMocPluginPluginForCompile(IReadOnlySymbolTable symbolTable)
        {
            Symbol subtypeSymbol;
            if (!symbolTable.TryGetSymbol(ComponentCompilerService.ComponentSubtypeCompileSymbolName,
                                          out subtypeSymbol))
            {
                // The error is only logged; subtypeSymbol stays null, so the next line throws
                // NullReferenceException.
                Log.ReportError(234836660,
                                "The component being compiled does not have a component subtype.");
            }

            var componentSubtypeIdentifier = subtypeSymbol.Value;
            // The first plugin that supports the component subtype.
            foreach (var plugin in _pluginPlugins)
            {
                // Exact equality; the first match wins, so with duplicate identifiers the plugin
                // order decides.
                if (plugin.ComponentSubtypeIdentifier == componentSubtypeIdentifier)
                {
                    return plugin;
                }
            }

            // With no match the caller gets null, and its plugin calls throw.
            Log.ReportError(1758303521,
                "There is no ComponentMocPluginPlugin for the component subtype: " + componentSubtypeIdentifier);
            return null;
        }

        /// <summary>
        /// Shared by every StandardMocTransformManager this plugin creates.
        /// </summary>
        private readonly IScheduledActivityManager _scheduledActivityManager;
        private readonly IEnumerable<IComponentMocPluginPlugin> _pluginPlugins;
    }
}
