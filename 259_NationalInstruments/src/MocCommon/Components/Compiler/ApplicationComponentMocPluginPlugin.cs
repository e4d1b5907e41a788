/*
 * Provides the compiler plugin for the "Application" component subtype. MEF exports it as a
 * ComponentMocPluginPlugin, and its Shared policy means the container keeps one instance. For each
 * compile it creates an application reflector, yields the semantic transforms in a fixed order,
 * and supplies a fresh IR builder.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// The plugin for moccing any application components.
    /// </summary>
    [Export(typeof(ComponentMocPluginPlugin))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal sealed class ApplicationComponentMocPluginPlugin : ComponentMocPluginPlugin
    {
        /// <inheritdoc/>
        public override string ComponentSubtypeIdentifier
        {
            // Fixed key that matches this plugin to the subtype identifier.
            get { return "Application"; }
        }

        /// <inheritdoc/>
        public override DfirRootRuntimeType RuntimeType
        {
            get { return DfirRootRuntimeType.ApplicationComponentType; }
        }

        /// <inheritdoc/>
        public override MocReflector CreateMocReflector(ICompilableModel source,
            ReflectionCancellationToken reflectionCancellationToken,
            Envoy buildSpecSource,
            CompileSpecification compileSpecification)
        {
            // The source is cast to IReflectableModel, so a model that does not implement it
            // throws InvalidCastException here. The scheduler and error texts are not declared in
            // this class and are passed through unchanged.
            return new ApplicationComponentMocReflector((IReflectableModel)source,
                reflectionCancellationToken,
                ScheduledActivityManager,
                AdditionalErrorTexts,
                buildSpecSource,
                compileSpecification);
        }

        /// <inheritdoc/>
        public override IEnumerable<IDfirTransformBase> GetSemanticTransforms()
        {
            // Transforms are yielded lazily in this order. The two error transforms come after
            // both analyses, and reflection is tied to the Analyze phase.
            yield return new NationalInstruments.Dfir.Component.SemanticallyAnalyzeComponentSubtypeTransform();
            yield return new NationalInstruments.Dfir.Component.CompilerSymbolsSemanticTransform();
            yield return new ComputeErrorsToReflectTransform();
            yield return new ReflectErrorsTransform(CompilePhase.Analyze);
        }

        /// <inheritdoc/>
        public override ComponentIRBuilder CreateIRBuilder()
        {
            // Returns a new builder on each call, so builds share no IR builder state.
            return new ApplicationIRBuilder();
        }
    }
}
