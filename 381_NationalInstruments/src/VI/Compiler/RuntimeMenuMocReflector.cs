using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Compiler
{
    /// <summary>
    /// Reflector for run-time menu sources. It adds nothing to MocReflector except making copies of
    /// its own type.
    /// </summary>
    public class RuntimeMenuMocReflector : MocReflector
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MocReflector"/> class.
        /// </summary>
        /// <param name="source">The <see cref="IReflectableModel"/> to reflect.</param>
        /// <param name="reflectionCancellationToken">ReflectionCancellationToken.</param>
        /// <param name="scheduledActivityManager">IScheduledActivityManager.</param>
        /// <param name="additionalErrorTexts">IProvideErrorTextSingleton.</param>
        /// <param name="buildSpecSource">The envoy of the build spec</param>
        /// <param name="specAndQName">The SpecAndQName to use.</param>
        public RuntimeMenuMocReflector(IReflectableModel source,
            ReflectionCancellationToken reflectionCancellationToken, IScheduledActivityManager scheduledActivityManager,
            IProvideErrorTextSingleton additionalErrorTexts, Envoy buildSpecSource, SpecAndQName specAndQName)
            : base(source, reflectionCancellationToken, scheduledActivityManager, additionalErrorTexts, buildSpecSource, specAndQName)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RuntimeMenuMocReflector"/> class.
        /// </summary>
        /// <param name="reflectorToCopy">The reflector to copy.</param>
        public RuntimeMenuMocReflector(MocReflector reflectorToCopy) : base(reflectorToCopy)
        {
        }

        /// <summary>
        /// Returns a RuntimeMenuMocReflector so that copies keep their concrete type, not the base
        /// MocReflector.
        /// </summary>
        protected override MocReflector CopyMocReflector()
        {
            return new RuntimeMenuMocReflector(this);
        }
    }
}
