/*
 * Reflects a UdrDefinition source model for compilation by passing every constructor argument
 * straight to MocReflector. The copy constructor, together with CopyMocReflector, lets the base
 * duplicate a reflector while keeping the concrete UdrDefinitionMocReflector type.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.VI.Compiler
{
    internal class UdrDefinitionMocReflector : MocReflector
    {
        /// <summary>
        /// A source that is not an IReflectableModel reaches the base as null through the as-cast.
        /// </summary>
        internal UdrDefinitionMocReflector(
            ICompilableModel source,
            ReflectionCancellationToken reflectionCancellationToken,
            IScheduledActivityManager scheduledActivityManager,
            IMessageDescriptorTranslator additionalErrorTexts,
            Envoy buildSpecSource,
            CompileSpecification compileSpecification)
            : base(source as IReflectableModel, reflectionCancellationToken, scheduledActivityManager, additionalErrorTexts, buildSpecSource, compileSpecification)
        {
        }

        protected UdrDefinitionMocReflector(UdrDefinitionMocReflector reflector)
            : base(reflector)
        {
        }

        /// <inheritdoc />
        protected override MocReflector CopyMocReflector()
        {
            return new UdrDefinitionMocReflector(this);
        }
    }
}
