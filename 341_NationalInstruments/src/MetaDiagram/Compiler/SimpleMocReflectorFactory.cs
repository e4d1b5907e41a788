/*
 * The factory keeps an activity manager and a message translator from its constructor, and each
 * Create call passes them to a new reflector together with that call's source model, cancellation
 * token, build spec source and compile specification. The nested reflector adds no behaviour of
 * its own: it forwards all construction to the MocReflector base and only overrides the copy hook.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MetaDiagram.Compiler
{
    /// <summary>
    /// Factory for MocReflector.Reflector. Too much parameterization for
    /// it to be a static method.
    /// </summary>
    internal class SimpleMocReflectorFactory : IMocReflectorFactory
    {
        /// <summary>
        /// Held for the factory's lifetime and shared by every reflector this factory creates.
        /// </summary>
        private readonly IScheduledActivityManager _scheduledActivityManager;
        private readonly IMessageDescriptorTranslator _messageTranslator;

        public SimpleMocReflectorFactory(IScheduledActivityManager scheduledActivityManager, IMessageDescriptorTranslator messageTranslator)
        {
            _scheduledActivityManager = scheduledActivityManager;
            _messageTranslator = messageTranslator;
        }

        public MocReflector Create(IReflectableModel sourceModel, ReflectionCancellationToken cancellationToken, Envoy buildSpecSource, CompileSpecification compileSpecification)
        {
            // The stored message translator is passed as the constructor's additionalErrorTexts
            // parameter.
            return new SimpleMocReflector(sourceModel, cancellationToken, _scheduledActivityManager, _messageTranslator, buildSpecSource, compileSpecification);
        }

        private class SimpleMocReflector : MocReflector
        {
            public SimpleMocReflector(
                IReflectableModel source,
                ReflectionCancellationToken reflectionCancellationToken,
                IScheduledActivityManager scheduledActivityManager,
                IMessageDescriptorTranslator additionalErrorTexts, Envoy buildSpecSource,
                CompileSpecification compileSpecification)
                : base(
                      source,
                      reflectionCancellationToken,
                      scheduledActivityManager, additionalErrorTexts,
                      buildSpecSource,
                      compileSpecification)
            {
            }

            public SimpleMocReflector(MocReflector reflectorToCopy) : base(reflectorToCopy)
            {
            }

            /// <summary>
            /// Building the copy through the copy constructor means a copy requested through this
            /// hook is again a SimpleMocReflector and not some other MocReflector subtype.
            /// </summary>
            protected override MocReflector CopyMocReflector()
            {
                return new SimpleMocReflector(this);
            }
        }
    }
}
