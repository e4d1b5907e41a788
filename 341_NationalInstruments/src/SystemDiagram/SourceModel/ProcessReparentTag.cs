using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Tag indicating that a process is being reparented.
    /// </summary>
    internal sealed class ProcessReparentTag : ITag, IProvideSystemDocumentContent
    {
        /// <summary>
        /// The tag handle.
        /// </summary>
        public static readonly string Tag = "ProcessReparent";

        /// <summary>
        /// Initializes a new instance of the <see cref="ProcessReparentTag"/> class.
        /// </summary>
        /// <param name="systemDocumentContent">The document content being reparented.</param>
        public ProcessReparentTag(ISystemDocumentContent systemDocumentContent)
            : this(systemDocumentContent.SystemModelContent, systemDocumentContent)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProcessReparentTag"/> class.
        /// </summary>
        /// <param name="systemModelContent">The model content being reparented.</param>
        /// <param name="systemDocumentContent">The document content being reparented.</param>
        public ProcessReparentTag(ISystemModelContent systemModelContent, ISystemDocumentContent systemDocumentContent)
        {
            // Both references are kept, so readers need not get the model content from the
            // document content. The one-argument constructor dereferences its argument, so it must
            // not be null.
            SystemModelContent = systemModelContent;
            SystemDocumentContent = systemDocumentContent;
        }

        /// <summary>
        /// The model content being reparented.
        /// </summary>
        public ISystemModelContent SystemModelContent { get; }

        /// <summary>
        /// The document content being reparented.
        /// </summary>
        public ISystemDocumentContent SystemDocumentContent { get; }

        /// <inheritdoc />
        public string TagName => Tag;

        /// <inheritdoc />
        public bool ParticipatesInUndoRedo => false;
    }
}
