using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.VireoTarget.Compiler;
using NationalInstruments.MocCommon.Components.Compiler;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Component;

namespace NationalInstruments.Vireo.Compiler
{
    /// <summary>
    /// Defines <see cref="WebApplicationComponentMocPluginPlugin"/> as a concrete implementation of the
    /// <see cref="ComponentMocPluginPlugin"/> base.
    /// </summary>
    [Export(typeof(ComponentMocPluginPlugin))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    sealed class WebApplicationComponentMocPluginPlugin : ComponentMocPluginPlugin
    {
        /// <summary>
        /// The compile handler's CanHandleThis compares against this instance to claim web
        /// application roots.
        /// </summary>
        public static readonly DfirRootRuntimeType WebApplicationRuntimeType = new DfirRootRuntimeType("WebApplication");

        /// <inheritdoc/>
        public override string ComponentSubtypeIdentifier => "WebApplication";

        /// <inheritdoc/>
        public override DfirRootRuntimeType RuntimeType => WebApplicationRuntimeType;

        /// <inheritdoc/>
        public override MocReflector CreateMocReflector(ICompilableModel source, ReflectionCancellationToken reflectionCancellationToken, Envoy buildSpecSource, CompileSpecification specAndQName)
        {
            // The source must implement IReflectableModel; otherwise the cast throws.
            return new WebApplicationComponentMocReflector((IReflectableModel)source, reflectionCancellationToken, ScheduledActivityManager, AdditionalErrorTexts, buildSpecSource, specAndQName);
        }

        /// <inheritdoc/>
        public override IEnumerable<IDfirTransformBase> GetSemanticTransforms()
        {
            // Output file paths are checked before semantic analysis. ReflectErrorsTransform comes
            // last so that it transfers the errors raised by every earlier transform to the model.
            yield return new CheckWebVIOutputFilePathsTransform();

            // Analyzes SEE dialect of DFIR and exchanges some components for concrete versions.
            yield return new SemanticallyAnalyzeComponentSubtypeTransform();

            yield return new CompilerSymbolsSemanticTransform();

            // Intercepts definite errors.
            yield return new ComputeErrorsToReflectTransform();

            // Transfers errors from the DFIR graph to the model graph.
            yield return new ReflectErrorsTransform(CompilePhase.PostSemantic);
        }

        /// <inheritdoc/>
        public override ComponentIRBuilder CreateIRBuilder() => new WebApplicationIRBuilder();
    }
}
