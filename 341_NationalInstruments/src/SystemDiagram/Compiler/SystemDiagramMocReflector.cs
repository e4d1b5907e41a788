/*
 * Reflects a system diagram model for compilation and sends the compiler messages it creates
 * through a message mapper. TranslateDfirMessage builds the description text and wraps it in a
 * ProxyCompilerMessageCreator that holds the mapper. When that creator is asked for a message, it
 * builds the base message and hands it to the mapper, keeping the first mapped result. Copies made
 * by CopyMocReflector share the same mapper instance.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.MetaDiagram.Compiler;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SystemDiagram.Compiler
{
    /// <summary>
    /// A MOC Reflector for the System Diagram.
    /// </summary>
    internal sealed class SystemDiagramMocReflector : MocReflector
    {
        private readonly IMessageMapper _messageMapper;

        internal SystemDiagramMocReflector(IReflectableModel source, ReflectionCancellationToken reflectionCancellationToken, IScheduledActivityManager scheduledActivityManager, IMessageDescriptorTranslator additionalErrorTexts, Envoy buildSpecSource, CompileSpecification compileSpecification, IMessageMapper mapper)
            : base(source, reflectionCancellationToken, scheduledActivityManager, additionalErrorTexts, buildSpecSource, compileSpecification)
        {
            _messageMapper = mapper;
        }

        private SystemDiagramMocReflector(SystemDiagramMocReflector reflector)
            : base(reflector)
        {
            _messageMapper = reflector._messageMapper;
        }
        protected override MocReflector CopyMocReflector()
        {
            return new SystemDiagramMocReflector(this);
        }

        protected override CompilerMessageCreator TranslateDfirMessage(DfirMessage dfirMessage, Element element, DfirElement dfirElement, CompilePhase compilePhase)
        {
            // The description built from the DFIR message is passed on as the creator's arguments
            // text.
            var translatedErrorText = BuildDescription(dfirMessage);
            // Passes BuildSpecSourceElement as the originating source and this reflector as the
            // IRedirectMessages argument.
            return new ProxyCompilerMessageCreator(_messageMapper, element, BuildSpecSourceElement, new DfirMessageOriginContainer(dfirElement), dfirMessage.Severity, dfirMessage.TransformCategory, compilePhase, dfirMessage.Descriptor, translatedErrorText, dfirMessage.Attributes, CompileSpecification, this);
        }

        internal sealed class ProxyCompilerMessageCreator : CompilerMessageCreator
        {
            private readonly IMessageMapper _mapper;

            public ProxyCompilerMessageCreator(IMessageMapper mapper, Element reportingNode, Element originatingSource, MessageOriginContainer messageOriginContainer, MessageSeverity severity, string transformCategory, CompilePhase compilePhase, MessageDescriptor descriptor, string arguments, IEnumerable<IMessageAttribute> attributes, CompileSpecification compileSpecification, IRedirectMessages redirect)
                : base(reportingNode, originatingSource, messageOriginContainer, severity, transformCategory, compilePhase, descriptor, arguments, attributes, compileSpecification, redirect)
            {
                _mapper = mapper;
            }

            public override IMessage GetMessage(Element elementOnWhichMessageWillBePlaced)
            {
                var messageOnOriginalElement = base.GetMessage(elementOnWhichMessageWillBePlaced);
                // If the mapper yields no messages the result is null; if it yields several, only
                // the first is kept.
                return _mapper.MapMessage(messageOnOriginalElement).FirstOrDefault();
            }
        }
    }
}
