using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// We had to have a NullComponentIRBuilder, which assumes the presence of a class like this, which is a
    /// topology-agnostic MocReflector. There currently is no reflection done for Null compile solutions.
    /// </summary>
    internal class NullComponentMocReflector : ComponentMocReflector
    {
        /// <inheritdoc />
        internal NullComponentMocReflector(IReflectableModel source, ReflectionCancellationToken reflectionCancellationToken, IScheduledActivityManager scheduledActivityManager, IMessageDescriptorTranslator additionalErrorTexts, Envoy buildSpecSource, SpecAndQName specAndQName)
            : base(source, reflectionCancellationToken, scheduledActivityManager, additionalErrorTexts, buildSpecSource, specAndQName)
        {
        }

        /// <summary>Initializes a new instance of the NullComponentMocReflector class by copying another one.</summary>
        protected NullComponentMocReflector(NullComponentMocReflector reflector)
            : base(reflector)
        {
        }

        /// <inheritdoc />
        protected override MocReflector CopyMocReflector()
        {
            // The copy keeps the concrete type, so a copied reflector still reflects as a null
            // component.
            return new NullComponentMocReflector(this);
        }
    }
}
