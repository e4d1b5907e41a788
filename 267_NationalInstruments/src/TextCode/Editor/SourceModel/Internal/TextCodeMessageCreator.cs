using NationalInstruments.SourceModel;
using NationalInstruments.Compiler;
using System.Collections.Generic;
using NationalInstruments.TextCode.SourceModel;

namespace NationalInstruments.TextCode.Editor.SourceModel.Internal
{
    /// <summary>
    /// Creates compiler messages that need to include a code snippet attribute and description.
    /// </summary>
    internal class TextCodeMessageCreator : CompilerMessageCreator
    {
        private readonly string _location;

        /// <summary>
        /// Code snippet location of this message on a textCode element
        /// </summary>
        internal string Location
        {
            get
            {
                return _location;
            }
        }

        /// <summary>
        /// Create an instance of <see cref="TextCodeMessageCreator"/>
        /// </summary>
        /// <param name="reportingNode">Node that will report the message</param>
        /// <param name="originatingSource">Node that originated the message</param>
        /// <param name="messageOriginContainer">Entity requesting message (often the same as <paramref name="reportingNode"/>).</param>
        /// <param name="severity">The relative importance of the message</param>
        /// <param name="transformCategory">Transformation that validated this message</param>
        /// <param name="compilePhase">Compile phase that validated this message</param>
        /// <param name="descriptor">Contains the information about the message in different formats, as well as the unique ID name.
        ///     Within the validate and analysis methods, descriptors obtained from static fields will be cleaned
        ///     up by an analyzer in the IDE and won't require any special handling by the author.</param>
        /// <param name="arguments">The arguments to be used in the message creation</param>
        /// <param name="location">The code snippet location of the message</param>
        /// <param name="attributes">May be null. Additional attachments to the message that may provide special behavior,
        /// such as a quickfix</param>
        /// <param name="specAndQName">Holds spec items other than the surround transform and can be null</param>
        /// <param name="redirector">The redirector to use to possibly redirect this message</param>
        public TextCodeMessageCreator(Element reportingNode, Element originatingSource,
            MessageOriginContainer messageOriginContainer, MessageSeverity severity, string transformCategory,
            CompilePhase compilePhase, MessageDescriptor descriptor, string arguments, string location,
            IEnumerable<IMessageAttribute> attributes, CompileSpecification specAndQName, IRedirectMessages redirector)
            : base(reportingNode, originatingSource, messageOriginContainer, severity, transformCategory, compilePhase,
                descriptor, arguments, attributes, specAndQName, redirector)
        {
            // Stored as given, without validation, so a null location passes through to the
            // messages unchanged.
            _location = location;
        }

        /// <inheritdoc/>
        public override IMessage GetMessage(Element elementOnWhichMessageWillBePlaced)
        {
            // A type-mismatch message from the base class takes precedence. In that case the
            // returned message does not carry the code snippet location.
            IMessage message = base.TryGetTypeMismatchMessage(elementOnWhichMessageWillBePlaced);
            if (message == null)
            {
                // A new message is built on every call against the element passed in, not the
                // reporting node. This lets one creator place messages on different elements.
                message =
                    new TextCodeCompilerMessage(elementOnWhichMessageWillBePlaced, OriginatingSource, Severity, Category, Phase, Descriptor,
                        Description, _location, Attributes, CompileSpecification);
            }
            return message;
        }
    }
}
