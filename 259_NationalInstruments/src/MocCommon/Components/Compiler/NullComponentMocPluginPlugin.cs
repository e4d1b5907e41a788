using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Core.Shared;
using NationalInstruments.Dfir;
using NationalInstruments.MocCommon.Components.Editor;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// A plugin that is returned when for some reason we don't know what the component subtype is.
    /// Defers to implementation on base class, just represents a code path.
    /// </summary>
    [Export(typeof(IComponentMocPluginPlugin))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal sealed class NullComponentMocPluginPlugin : ComponentMocPluginPluginBase
    {
        /// <summary>
        /// Subtype identifier that represents a component whose subtype could not be determined.
        /// </summary>
        public static readonly string NullComponentIdentifier = "UnknownComponentSubtype";

        /// <inheritdoc />
        public override string ComponentSubtypeIdentifier
        {
            // This same identifier is written into the stub symbol table while a component has no
            // subtype, which is how such components reach this plugin.
            get { return NullComponentIdentifier; }
        }

        /// <inheritdoc />
        public override DfirRootRuntimeType RuntimeType
        {
            get { return DfirRootRuntimeType.NonCompilingType; }
        }

        /// <inheritdoc />
        public override MocReflector CreateMocReflector(ICompilableModel source, ReflectionCancellationToken reflectionCancellationToken, Envoy buildSpecSource, SpecAndQName specAndQName)
        {
            // The source is cast without a check, so a source that is not reflectable throws here.
            return new NullComponentMocReflector((IReflectableModel)source, reflectionCancellationToken, ScheduledActivityManager, AdditionalErrorTexts, buildSpecSource, specAndQName);
        }

        /// <inheritdoc />
        public override IEnumerable<IDfirTransformBase> GetSemanticTransforms(BuildSpec buildSpec)
        {
            // Similar to NullComponentCompileSolution, we just want to build a valid app,
            // even if an error is encountered. Add the custom error transforms to do this.
            yield return new ComputeErrorsToReflectTransform();
            // Only error computation and reflection run, so errors are still shown while nothing
            // is generated.
            yield return new ReflectErrorsTransform(CompilePhase.FrontEnd);
        }

        /// <inheritdoc />
        /// <remarks>
        /// In most cases this will be a component IR builder specific to the component subtype.
        /// See the documentation in <see cref="ComponentIRBuilder"/> for more details.
        /// </remarks>
        public override IComponentIRBuilder CreateIRBuilder()
        {
            return new NullComponentIRBuilder();
        }
    }
}
