using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.VI.Compiler
{
    /// <summary>
    /// Reflector for UdrDefinition sources. It adds nothing beyond copying itself as the same type.
    /// </summary>
    internal class UdrDefinitionMocReflector : MocReflector
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MocReflector"/> class.
        /// </summary>
        /// <param name="source">The <see cref="ICompilableModel"/> to reflect.</param>
        /// <param name="reflectionCancellationToken">ReflectionCancellationToken.</param>
        /// <param name="scheduledActivityManager">IScheduledActivityManager.</param>
        /// <param name="additionalErrorTexts">IProvideErrorTextSingleton.</param>
        /// <param name="buildSpecSource">The envoy of the build spec</param>
        /// <param name="specAndQName">The SpecAndQName to use.</param>
        internal UdrDefinitionMocReflector(ICompilableModel source,
            ReflectionCancellationToken reflectionCancellationToken, IScheduledActivityManager scheduledActivityManager,
            IProvideErrorTextSingleton additionalErrorTexts, Envoy buildSpecSource, SpecAndQName specAndQName)
            : base(source, reflectionCancellationToken, scheduledActivityManager, additionalErrorTexts, buildSpecSource, specAndQName)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MocReflector"/> class.
        /// </summary>
        /// <param name="reflector"><see cref="Compiler.MocReflector"/> instance to copy.</param>
        protected UdrDefinitionMocReflector(UdrDefinitionMocReflector reflector) : base(reflector)
        {
        }

        /// <summary>
        /// Copy an instance of <see cref="MocReflector"/> and return.
        /// </summary>
        /// <returns></returns>
        protected override MocReflector CopyMocReflector()
        {
            // Copies keep the concrete UdrDefinitionMocReflector type.
            return new UdrDefinitionMocReflector(this);
        }
    }

    /// <summary>
    /// Reflector for UdrClass sources. Its structure is identical to UdrDefinitionMocReflector.
    /// </summary>
    internal class UdrClassMocReflector : MocReflector
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MocReflector"/> class.
        /// </summary>
        /// <param name="source">The <see cref="ICompilableModel"/> to reflect.</param>
        /// <param name="reflectionCancellationToken">ReflectionCancellationToken.</param>
        /// <param name="scheduledActivityManager">IScheduledActivityManager.</param>
        /// <param name="additionalErrorTexts">IProvideErrorTextSingleton.</param>
        /// <param name="buildSpecSource">The envoy of the build spec</param>
        /// <param name="specAndQName">The SpecAndQName to use.</param>
        internal UdrClassMocReflector(ICompilableModel source,
            ReflectionCancellationToken reflectionCancellationToken, IScheduledActivityManager scheduledActivityManager,
            IProvideErrorTextSingleton additionalErrorTexts, Envoy buildSpecSource, SpecAndQName specAndQName)
            : base(source, reflectionCancellationToken, scheduledActivityManager, additionalErrorTexts, buildSpecSource, specAndQName)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MocReflector"/> class.
        /// </summary>
        /// <param name="reflector"><see cref="Compiler.MocReflector"/> instance to copy.</param>
        protected UdrClassMocReflector(UdrClassMocReflector reflector) : base(reflector)
        {
        }

        /// <summary>
        /// Copy an instance of <see cref="MocReflector"/> and return.
        /// </summary>
        /// <returns></returns>
        protected override MocReflector CopyMocReflector()
        {
            // Copies keep the concrete UdrClassMocReflector type.
            return new UdrClassMocReflector(this);
        }
    }
}
