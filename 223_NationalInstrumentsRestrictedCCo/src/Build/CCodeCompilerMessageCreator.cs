using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.Compiler;
using IMessage = NationalInstruments.SourceModel.IMessage;

namespace NationalInstruments.Restricted.CCode.Build
{
    internal class CCodeCompilerMessageCreator : CompilerMessageCreator
    {
        private readonly ICompositionHost _host;
        private readonly QualifiedName _compiledFile;
        private readonly string _locationFilePath;
        private readonly PositionRange _range;

        /// <summary>
        /// Attributes go to the base as an empty sequence, so messages from this creator carry
        /// none.
        /// </summary>
        public CCodeCompilerMessageCreator(
            ICompositionHost host,
            Element reportingNode,
            Element originatingSource,
            MessageOriginContainer messageOriginContainer,
            MessageSeverity severity,
            string transformCategory,
            CompilePhase compilePhase,
            MessageDescriptor descriptor,
            string arguments,
            QualifiedName compiledFile,
            string locationFilePath,
            PositionRange range,
            CompileSpecification specAndQName,
            IRedirectMessages redirector)
            :
            base(
                reportingNode,
                originatingSource,
                messageOriginContainer,
                severity,
                transformCategory,
                compilePhase,
                descriptor,
                arguments,
                Enumerable.Empty<IMessageAttribute>(),
                specAndQName,
                redirector)
        {
            _host = host;
            _compiledFile = compiledFile;
            _locationFilePath = locationFilePath;
            _range = range;
        }

        public QualifiedName CompiledFile
        {
            get
            {
                return _compiledFile;
            }
        }

        /// <summary>
        /// The message goes on the element passed in, which need not be the reporting node, and it
        /// carries the inherited category, severity, description and compile specification.
        /// </summary>
        public override IMessage GetMessage(Element elementOnWhichMessageWillBePlaced)
        {
            return new CCodeCompilerMessage(
                    elementOnWhichMessageWillBePlaced,
                    Category,
                    Severity,
                    Description,
                    CompileSpecification);
        }
    }
}
