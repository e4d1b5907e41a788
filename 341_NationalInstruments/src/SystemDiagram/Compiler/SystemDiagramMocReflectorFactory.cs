/*
 * Creates system diagram MOC reflectors. Each reflector gets a new message mapper built from the
 * model being reflected, while all reflectors share the activity manager and message translator
 * given at construction.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.Compiler;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SystemDiagram.Compiler
{
    internal sealed class SystemDiagramMocReflectorFactory : IMocReflectorFactory
    {
        private readonly IScheduledActivityManager                      _scheduledActivityManager;
        private readonly IMessageDescriptorTranslator                   _messageTranslator;

        public SystemDiagramMocReflectorFactory(IScheduledActivityManager scheduledActivityManager, IMessageDescriptorTranslator messageTranslator)
        {
            _scheduledActivityManager = scheduledActivityManager;
            _messageTranslator = messageTranslator;
        }

        public MocReflector Create(IReflectableModel sourceModel, ReflectionCancellationToken cancellationToken, Envoy buildSpecSource, CompileSpecification compileSpecification)
        {
            // The cast requires the source model to be an ISystemDocumentContentManager; any other
            // model throws InvalidCastException here.
            var messageMapper = new ResourceToDocumentMessageMapper((ISystemDocumentContentManager)sourceModel);
            return new SystemDiagramMocReflector(sourceModel, cancellationToken, _scheduledActivityManager, _messageTranslator, buildSpecSource, compileSpecification, messageMapper);
        }
    }
}
