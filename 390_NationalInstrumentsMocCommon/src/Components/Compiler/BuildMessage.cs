using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// Represents a build message.  The message may have come from any number of
    /// source file, but preferably tool implementations will determine the offending source.
    /// </summary>
    public sealed class BuildMessage
    {
        /// <summary>
        /// The source file from which the message originated.
        /// </summary>
        public QualifiedName SourceFileName { get; }

        /// <summary>
        /// The build message.
        /// </summary>
        public IMessage Message { get; }

        /// <summary>
        /// Initializes an instance of the <see cref="BuildMessage"/> class.
        /// </summary>
        /// <param name="sourceFileName">The source file from which the message originated.</param>
        /// <param name="message">The build message.</param>
        public BuildMessage(QualifiedName sourceFileName, IMessage message)
        {
            // Both values are stored without null checks, so consumers should allow a null source
            // name.
            SourceFileName = sourceFileName;
            Message = message;
        }
    }
}
