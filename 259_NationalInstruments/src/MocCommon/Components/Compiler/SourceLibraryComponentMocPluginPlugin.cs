using System.Collections.Generic;
using System.ComponentModel.Composition;
using Envoy = NationalInstruments.SourceModel.Envoys.Envoy;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Core.Shared;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Component;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// Represents an instance of a component of the Source Library subtype.
    /// </summary>
    [Export(typeof(IComponentMocPluginPlugin))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal sealed class SourceLibraryComponentMocPluginPlugin : ComponentMocPluginPluginBase
    {
        /// <inheritdoc />
        public override string ComponentSubtypeIdentifier
        {
            // The subtype key that picks this plugin; it must match the identifier stored in the
            // component configuration.
            get { return "Source"; }
        }

        /// <inheritdoc />
        public override DfirRootRuntimeType RuntimeType
        {
            get { return DfirRootRuntimeType.SourceLibraryType; }
        }

        /// <inheritdoc />
        public override MocReflector CreateMocReflector(ICompilableModel source, ReflectionCancellationToken reflectionCancellationToken, Envoy buildSpecSource, SpecAndQName specAndQName)
        {
            // The source is cast without a check, so a source that is not reflectable throws here.
            return new SourceLibraryComponentMocReflector((IReflectableModel)source, reflectionCancellationToken, ScheduledActivityManager, AdditionalErrorTexts, buildSpecSource, specAndQName);
        }

        /// <inheritdoc />
        public override IEnumerable<IDfirTransformBase> GetSemanticTransforms(BuildSpec buildSpec)
        {
            // We don't need code-generation transforms here, because these components do not generate source code.
            yield return new SemanticallyAnalyzeComponentSubtypeTransform();

            // We don't need component implementation code-generation transforms here. These components do not generate source code.
            // We don't need diagram code-generation transforms here. These components do not use diagram code structure as part of the component implementation.

            // Then we need to resolve symbols.
            yield return new CompilerSymbolsSemanticTransform();

            // Errors are computed and reflected last, after subtype analysis and symbol resolution
            // have had the chance to raise them.
            yield return new ComputeErrorsToReflectTransform();
            yield return new ReflectErrorsTransform(CompilePhase.FrontEnd);
        }

        /// <summary> Creates the IComponentIRBuilder implementation specific to this subtype.
        /// </summary>
        public override IComponentIRBuilder CreateIRBuilder()
        {
            return new SourceLibraryComponentIRBuilder();
        }
    }
}
