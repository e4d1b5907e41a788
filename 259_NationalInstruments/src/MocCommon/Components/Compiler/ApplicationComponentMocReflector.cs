/*
 * Defines a reflector for application components that adds no behavior of its own. Both
 * constructors pass their arguments straight to ComponentMocReflector, and the copy override
 * builds the copy through the protected copy constructor.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir.Component;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    internal class ApplicationComponentMocReflector : ComponentMocReflector
    {
        internal ApplicationComponentMocReflector(IReflectableModel source, ReflectionCancellationToken reflectionCancellationToken, IScheduledActivityManager scheduledActivityManager, IMessageDescriptorTranslator additionalErrorTexts, Envoy buildSpecSource, CompileSpecification compileSpecification)
            : base(source, reflectionCancellationToken, scheduledActivityManager, additionalErrorTexts, buildSpecSource, compileSpecification)
        {
        }

        protected ApplicationComponentMocReflector(ApplicationComponentMocReflector reflector)
            : base(reflector)
        {
        }

        /// <summary>
        /// Returning this type from the copy keeps any copy made through the base reflector an
        /// ApplicationComponentMocReflector, so a subclass that needs its own copies must override
        /// this again.
        /// </summary>
        protected override MocReflector CopyMocReflector()
        {
            return new ApplicationComponentMocReflector(this);
        }
    }
}
