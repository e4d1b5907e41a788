/*
 * Reflects DFIR compiler messages for system diagrams back onto source elements and routes each
 * message through an IMessageMapper. TranslateDfirMessage wraps each DFIR message in a
 * ProxyingCompilerMessageCreator. That creator carries the mapper, the reporting element, the DFIR
 * origin, and the message's severity, category, descriptor and attributes. When the creator is
 * later asked for the message, it lets the base class build it and then replaces it with the
 * mapper's first result. The copy constructor and CopyMocReflector keep the same mapper in each
 * copy.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.Compiler;

namespace NationalInstruments.Restricted.SystemDiagram.Compiler
{
    internal class SystemDiagramMocReflector : MocReflector
    {
        private readonly IMessageMapper _messageMapper;

        internal SystemDiagramMocReflector(IReflectableModel source, ReflectionCancellationToken reflectionCancellationToken, IScheduledActivityManager scheduledActivityManager, IMessageDescriptorTranslator additionalErrorTexts, Envoy buildSpecSource, SpecAndQName specAndQName, IMessageMapper mapper)
            : base(source, reflectionCancellationToken, scheduledActivityManager, additionalErrorTexts, buildSpecSource, specAndQName)
        {
            _messageMapper = mapper;
        }

        protected SystemDiagramMocReflector(SystemDiagramMocReflector reflector)
            : base(reflector)
        {
            // The mapper reference is shared between the original and the copy, not duplicated.
            _messageMapper = reflector._messageMapper;
        }

        protected override MocReflector CopyMocReflector()
        {
            return new SystemDiagramMocReflector(this);
        }

        protected override CompilerMessageCreator TranslateDfirMessage(DfirMessage dfirMessage, Element element, DfirElement dfirElement, CompilePhase compilePhase)
        {
            string description = BuildDescription(dfirMessage);

            // The reflector itself goes in as the IRedirectMessages redirector, and the build-spec
            // source element goes in as the originating source.
            return new ProxyingCompilerMessageCreator(_messageMapper, element,
                BuildSpecSourceElement,
                new DfirMessageOriginContainer(dfirElement),
                dfirMessage.Severity, dfirMessage.TransformCategory, compilePhase,
                dfirMessage.Descriptor, description, dfirMessage.Attributes, SpecAndQName, this);
        }

        internal class ProxyingCompilerMessageCreator : CompilerMessageCreator
        {
            private readonly IMessageMapper _mapper;
            
            public ProxyingCompilerMessageCreator(IMessageMapper mapper, Element reportingNode, Element originatingSource, MessageOriginContainer messageOriginContainer, MessageSeverity severity, string transformCategory, CompilePhase compilePhase, MessageDescriptor descriptor, string arguments, IEnumerable<IMessageAttribute> attributes, SpecAndQName specAndQName, IRedirectMessages redirector)
                : base(reportingNode, originatingSource, messageOriginContainer, severity, transformCategory, compilePhase, descriptor, arguments, attributes, specAndQName, redirector)
            {
                _mapper = mapper;
            }

            public override IMessage GetMessage(Element elementOnWhichMessageWillBePlaced)
            {
                // The base message is always built first, so the mapper only sees the finished
                // message.
                IMessage message = base.GetMessage(elementOnWhichMessageWillBePlaced);

                // Only the first mapped message is kept. If the mapper yields none, FirstOrDefault
                // returns null and that null is the result.
                return _mapper.MapMessage(message).FirstOrDefault();
            }
        }
    }
}
