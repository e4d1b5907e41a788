using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Message creator for the compiler
    /// </summary>
    public class CompilerMessageCreator : MessageCreator, IRedirectMessages
    {
        /// <summary>
        /// Initializes a <see cref="CompilerMessageCreator"/>.
        /// </summary>
        /// <param name="reportingNode"></param>
        /// <param name="originatingSource"></param>
        /// <param name="messageOriginContainer"></param>
        /// <param name="severity"></param>
        /// <param name="transformCategory"></param>
        /// <param name="compilePhase"></param>
        /// <param name="descriptor"></param>
        /// <param name="arguments"></param>
        /// <param name="attributes"></param>
        /// <param name="compileSpecification"></param>
        /// <param name="redirector"></param>
        public CompilerMessageCreator(Element reportingNode, Element originatingSource,
            MessageOriginContainer messageOriginContainer, MessageSeverity severity,
            string transformCategory, CompilePhase compilePhase, MessageDescriptor descriptor, string arguments,
            IEnumerable<IMessageAttribute> attributes, CompileSpecification compileSpecification,
            IRedirectMessages redirector)
            : base(reportingNode, originatingSource, messageOriginContainer, severity, transformCategory, descriptor, new[] { arguments })
        {
            // Copied into a list once so that a null argument becomes an empty collection and
            // later enumerations see a fixed set.
            this.Attributes = EnumerableHelper.ToSafeEnumerable(attributes).ToList();
            this.Phase = compilePhase;
            this.CompileSpecification = compileSpecification;
            this.Redirector = redirector;
        }

        /// <summary>
        /// Gets the list of attributes for this transform message.  This may
        /// be an empty collection, but it will not be null.
        /// </summary>
        public IEnumerable<IMessageAttribute> Attributes { get; private set; }

        /// <summary>
        /// Gets the description of the message.
        /// </summary>
        public string Description => this.Arguments[0];

        /// <summary>
        /// Gets the phase of compilation that this message belongs to.
        /// </summary>
        public CompilePhase Phase { get; private set; }

        /// <summary>
        /// Gets the FQN of the current source of the compile when encountering an event. If null, then sourceFile element is the source
        /// </summary>
        public QualifiedName OriginatingSourceQualifiedName { get; private set; }

        /// <summary>
        /// Gets the compile specification.
        /// </summary>
        public CompileSpecification CompileSpecification { get; private set; }

        /// <summary>
        /// Gets the redirector.
        /// </summary>
        public IRedirectMessages Redirector { get; private set; }

        /// <inheritdoc />
        public override IMessage GetMessage(Element elementOnWhichMessageWillBePlaced)
        {
            // A wire-breaking message placed on a terminal becomes a TypeMismatchMessage; every
            // other combination falls back to the general compiler message.
            return TryGetTypeMismatchMessage(elementOnWhichMessageWillBePlaced) ?? new FrontOrBackEndCompilerMessage(
                elementOnWhichMessageWillBePlaced,
                this.OriginatingSource,
                this.Severity,
                this.Category,
                this.Phase,
                this.Descriptor,
                this.Arguments[0],
                this.Attributes,
                this.CompileSpecification);
        }

        /// <summary>
        /// Try get type mismatch message
        /// </summary>
        /// <param name="elementOnWhichMessageWillBePlaced"></param>
        /// <returns></returns>
        protected IMessage TryGetTypeMismatchMessage(Element elementOnWhichMessageWillBePlaced)
        {
            // Both conditions are needed: the category alone is not enough, because the type
            // mismatch message only applies when the recipient element is a Terminal.
            if (this.Category == BuiltInMessageCategory.WireBreaking && elementOnWhichMessageWillBePlaced is Terminal)
            {
                return new TypeMismatchMessage(
                    elementOnWhichMessageWillBePlaced,
                    this.OriginatingSource,
                    this.Severity,
                    this.Category,
                    this.Phase,
                    this.Descriptor,
                    this.Description,
                    this.Attributes,
                    this.CompileSpecification);
            }

            // Null tells GetMessage to build the default message instead.
            return null;
        }

        /// <inheritdoc/>
        public void RedirectMessage(MessageCreator originalMessage, Element newRecipient, string newSubpartId)
        {
            // Redirection is delegated as is; the constructor does not check for null, so a
            // creator built without a redirector throws here.
            Redirector.RedirectMessage(originalMessage, newRecipient, newSubpartId);
        }
    }
}
