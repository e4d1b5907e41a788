/*
 * Defines the reflector used for GLL interface definitions. It derives directly from MocReflector
 * rather than ComponentMocReflector, and it takes a CompileSpecification.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    internal class GllInterfaceMocReflector : MocReflector
    {
        internal GllInterfaceMocReflector(IReflectableModel source, ReflectionCancellationToken reflectionCancellationToken, IScheduledActivityManager scheduledActivityManager, IMessageDescriptorTranslator additionalErrorTexts, Envoy buildSpecSource, CompileSpecification compileSpecification)
            : base(source, reflectionCancellationToken, scheduledActivityManager, additionalErrorTexts, buildSpecSource, compileSpecification)
        {
        }

        protected GllInterfaceMocReflector(GllInterfaceMocReflector reflector)
            : base(reflector)
        {
        }

        /// <summary>
        /// The copy goes through the protected copy constructor, so copies keep this derived type.
        /// </summary>
        protected override MocReflector CopyMocReflector()
        {
            return new GllInterfaceMocReflector(this);
        }
    }
}
