using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.MocCommon.Licensing;
using NationalInstruments.Dfir;
using NationalInstruments.Licensing;

namespace NationalInstruments.MocCommon.Licensing
{
    /// <summary>
    /// MOC Reflector implementation for  license definition spec.
    /// </summary>
    internal class LicenseDefinitionMocReflector : MocReflector
    {
        /// <summary>
        /// Initializes a new instance of the Moc Reflector class.
        /// </summary>
        /// <param name="sourceModel">Source model.</param>
        /// <param name="reflectionCancellationToken">Reflection cancellation token.</param>
        /// <param name="scheduledActivityManager">Scheduled activity manager.</param>
        /// <param name="additionalErrorTexts">Additional error texts.</param>
        /// <param name="buildSpecSource">Spec definition envoy.</param>
        /// <param name="compileSpecification">Compile specification of the spec definition.</param>
        public LicenseDefinitionMocReflector(
            IReflectableModel sourceModel,
            ReflectionCancellationToken reflectionCancellationToken,
            IScheduledActivityManager scheduledActivityManager,
            IMessageDescriptorTranslator additionalErrorTexts,
            Envoy buildSpecSource,
            CompileSpecification compileSpecification)
            : base(sourceModel, reflectionCancellationToken, scheduledActivityManager, additionalErrorTexts, buildSpecSource, compileSpecification)
        {
        }

        /// <summary>
        /// This copy constructor lets the base class clone the reflector while keeping this derived
        /// type.
        /// </summary>
        internal LicenseDefinitionMocReflector(LicenseDefinitionMocReflector reflector)
            : base(reflector)
        {
        }

        /// <summary>
        /// Returning the base type here would lose the license-specific reflector in every copy.
        /// </summary>
        protected override MocReflector CopyMocReflector()
        {
            return new LicenseDefinitionMocReflector(this);
        }
    }
}
