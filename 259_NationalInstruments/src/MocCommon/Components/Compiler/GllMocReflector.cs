/*
 * Defines the reflector for G libraries on top of ComponentMocReflector, identified by a
 * SpecAndQName rather than a CompileSpecification. The constructors only forward their arguments.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir.Component;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Diagnostics;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    internal class GllMocReflector : ComponentMocReflector
    {
        internal GllMocReflector(IReflectableModel source, ReflectionCancellationToken reflectionCancellationToken, IScheduledActivityManager scheduledActivityManager, IMessageDescriptorTranslator additionalErrorTexts, Envoy buildSpecSource, SpecAndQName specAndQName)
            : base(source, reflectionCancellationToken, scheduledActivityManager, additionalErrorTexts, buildSpecSource, specAndQName)
        {
        }

        protected GllMocReflector(GllMocReflector reflector)
            : base(reflector)
        {
        }

        /// <summary>
        /// The copy is built through the protected copy constructor, so copies stay GllMocReflector
        /// instances.
        /// </summary>
        protected override MocReflector CopyMocReflector()
        {
            return new GllMocReflector(this);
        }
    }
}
