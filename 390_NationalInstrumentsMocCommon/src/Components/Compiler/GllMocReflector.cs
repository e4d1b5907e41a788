/*
 * Adds no members of its own beyond constructors that pass every argument to
 * ComponentMocReflector, plus a copy override, so a reflector copied through the base class keeps
 * this type.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    internal class GllMocReflector : ComponentMocReflector
    {
        internal GllMocReflector(IReflectableModel source,
            ReflectionCancellationToken reflectionCancellationToken,
            IScheduledActivityManager scheduledActivityManager, 
            IMessageDescriptorTranslator additionalErrorTexts,
            Envoy buildSpecSource,
            CompileSpecification compileSpecification)
                    : base(source, reflectionCancellationToken, scheduledActivityManager, additionalErrorTexts, buildSpecSource, compileSpecification)
        {
        }

        protected GllMocReflector(GllMocReflector reflector)
            : base(reflector)
        {
        }

        /// <summary>
        /// Returns a new instance made by the protected copy constructor, so the copy is a
        /// GllMocReflector and not just a ComponentMocReflector.
        /// </summary>
        protected override MocReflector CopyMocReflector()
        {
            return new GllMocReflector(this);
        }

    }
}
