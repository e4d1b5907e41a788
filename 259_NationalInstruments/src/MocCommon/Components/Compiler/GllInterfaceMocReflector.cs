using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    internal class GllInterfaceMocReflector : MocReflector
    {
        internal GllInterfaceMocReflector(ICompilableModel source, ReflectionCancellationToken reflectionCancellationToken, IScheduledActivityManager scheduledActivityManager, IMessageDescriptorTranslator additionalErrorTexts, Envoy buildSpecSource, SpecAndQName specAndQName)
            : base(source, reflectionCancellationToken, scheduledActivityManager, additionalErrorTexts, buildSpecSource, specAndQName)
        {
        }

        protected GllInterfaceMocReflector(GllInterfaceMocReflector reflector)
            : base(reflector)
        {
        }

        /// <summary>
        /// Copies must keep this subclass type, so each reflector subclass overrides the copy with
        /// its own copy constructor.
        /// </summary>
        protected override MocReflector CopyMocReflector()
        {
            return new GllInterfaceMocReflector(this);
        }
    }
}
