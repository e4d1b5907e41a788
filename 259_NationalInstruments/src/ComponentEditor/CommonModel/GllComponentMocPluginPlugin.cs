using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Restricted.Dfir.Component;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Component;
using NationalInstruments.MocCommon.Components.Compiler;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.CommonModel
{
    /// <summary>
    /// MOC Plugin for GLLs
    /// </summary>
    [Export(typeof(IComponentMocPluginPlugin))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal sealed class GllComponentMocPluginPlugin : ComponentMocPluginPluginBase
    {
        /// <summary>
        /// Specifies the component subtype that this syntax uses.
        /// </summary>
        public override string ComponentSubtypeIdentifier => "G Library";

        /// <summary>
        /// Specifies what feature set the Semantic Analyzer uses to analyze the DFIR
        /// </summary>
        public override DfirRootRuntimeType RuntimeType => DfirRootRuntimeType.GllType;

        /// <summary>
        /// Creates the MocReflector that will strongly typed version of the source model will be reflected into.
        /// </summary>
        public override MocReflector CreateMocReflector(SourceModel.ICompilableModel source, ReflectionCancellationToken reflectionCancellationToken, Envoy buildSpecSource, SpecAndQName specAndQName)
        {
            // The reflector gets the plugin's shared activity manager and error texts so errors it
            // reflects use the same translations.
            return new GllMocReflector(source, reflectionCancellationToken, ScheduledActivityManager, AdditionalErrorTexts, buildSpecSource, specAndQName);
        }

        /// <summary>
        /// Gets the semantic transform tools to use during semantics generation
        /// <param name="buildSpec">The build spec for the environment</param>
        /// </summary>
        public override IEnumerable<IDfirTransformBase> GetSemanticTransforms(BuildSpec buildSpec)
        {
            // Order matters: errors are computed after the analysis and export checks and only
            // then reflected in the semantics phase.
            yield return new SemanticallyAnalyzeComponentSubtypeTransform();
            yield return new CheckGllExportedMembersTransform();
            yield return new CompilerSymbolsSemanticTransform();
            yield return new ComputeErrorsToReflectTransform();
            yield return new ReflectErrorsTransform(CompilePhase.Semantics);
        }

        /// <summary>
        /// Gets the code generation transform tools to use during code generation
        /// </summary>
        public override IComponentIRBuilder CreateIRBuilder()
        {
            // Each call returns a new builder, so no builder state is shared between compiles.
            return new GllIRBuilder();
        }
    }
}
