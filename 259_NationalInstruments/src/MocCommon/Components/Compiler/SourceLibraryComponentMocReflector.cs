using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// The reflector for source library component, which is the same as the base component type
    /// </summary>
    internal sealed class SourceLibraryComponentMocReflector : ComponentMocReflector
    {
        public SourceLibraryComponentMocReflector(IReflectableModel source, ReflectionCancellationToken reflectionCancellationToken, IScheduledActivityManager scheduledActivityManager, IMessageDescriptorTranslator additionalErrorTexts, Envoy buildSpecSource, SpecAndQName specAndQName)
            : base(source, reflectionCancellationToken, scheduledActivityManager, additionalErrorTexts, buildSpecSource, specAndQName)
        {
        }

        /// <summary>Initializes a new instance of the SourceLibraryComponentMocReflector class by copying another one.</summary>
        public SourceLibraryComponentMocReflector(SourceLibraryComponentMocReflector reflectorToCopy)
            : base(reflectorToCopy)
        {
        }

        /// <inheritdoc />
        protected override MocReflector CopyMocReflector()
        {
            // The copy keeps the concrete reflector type.
            return new SourceLibraryComponentMocReflector(this);
        }
    }
}
