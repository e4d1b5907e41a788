/*
 * Wraps a compiler message that has been remapped onto a proxy element, and exposes the
 * compiler-specific members of the wrapped message when it has them. When it does not, Phase falls
 * back to FrontEnd, Attributes to an empty sequence and CompileSpecification to null.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Implements IFrontOrBackEndCompilerMessage for our proxies.
    /// </summary>
    internal sealed class SystemDiagramCompilerErrorMessage : MappedMessage, IFrontOrBackEndCompilerMessage
    {
        private readonly IFrontOrBackEndCompilerMessage _originalMessage;

        public SystemDiagramCompilerErrorMessage(IMessage input, Element proxyTarget)
            : base(input, proxyTarget)
        {
            // The "as" cast yields null for a plain IMessage instead of throwing, so every member
            // below handles a null _originalMessage.
            _originalMessage = input as IFrontOrBackEndCompilerMessage;
        }

        public override string OriginatingSourceName
        {
            get { return base.OriginatingSourceName; }
        }

        /// <inheritdoc />
        public CompilePhase Phase
        {
            get
            {
                // For example, a wrapped message without compiler data reports
                // CompilePhase.FrontEnd.
                return _originalMessage?.Phase ?? CompilePhase.FrontEnd;
            }
        }

        /// <inheritdoc />
        public IEnumerable<IMessageAttribute> Attributes
        {
            get
            {
                if (_originalMessage == null)
                {
                    // Returning an empty sequence instead of null lets callers enumerate without a
                    // null check.
                    return Enumerable.Empty<IMessageAttribute>();
                }

                return _originalMessage.Attributes;
            }
        }

        /// <inheritdoc />
        public CompileSpecification CompileSpecification => _originalMessage?.CompileSpecification;
    }
}
