using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// A build message.
    /// </summary>
    public sealed class BuildMessage
    {
        /// <summary>
        /// The source file name which contains the messaged envoy.
        /// </summary>
        public QualifiedName SourceFileName { get; }

        /// <summary>
        /// The message.
        /// </summary>
        public IMessage Message { get; }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="sourceFileName">The source file name that contains the node that reported the message.</param>
        /// <param name="message">The message description.</param>
        public BuildMessage(QualifiedName sourceFileName, IMessage message)
        {
            // This is the qualified name of the containing source file, not a path on disk.
            SourceFileName = sourceFileName;
            Message = message;
        }
    }
}
