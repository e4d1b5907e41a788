using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// A message reported for a source file during a component build
    /// </summary>
    public sealed class BuildMessage
    {
        /// <summary>
        /// The name of the source file the message belongs to
        /// </summary>
        public QualifiedName SourceFileName { get; }

        /// <summary>
        /// The reported message
        /// </summary>
        public IMessage Message { get; }

        /// <summary>
        /// Constructor for <see cref="BuildMessage"/>.
        /// </summary>
        public BuildMessage(QualifiedName sourceFileName, IMessage message)
        {
            // Both values are stored as given, and no null check is made. Consumers group messages
            // by SourceFileName.
            SourceFileName = sourceFileName;
            Message = message;
        }
    }
}
