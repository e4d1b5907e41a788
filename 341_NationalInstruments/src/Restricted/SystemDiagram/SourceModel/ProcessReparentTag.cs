using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    /// Tag used to indicate a change process reparent occurred.
    /// </summary>
    internal class ProcessReparentTag : ITag, IProvideSystemDocumentContent
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="systemDocumentContent">Provides access to the content of the document being modified.
        /// </param>
        public ProcessReparentTag(ISystemDocumentContent systemDocumentContent) :
            this(systemDocumentContent.SystemModelContent, systemDocumentContent)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="systemModelContent">Provides access to the content of the source model being modified.
        /// </param>
        /// <param name="systemDocumentContent">Provides access to the content of the document being modified.
        /// </param>
        public ProcessReparentTag(ISystemModelContent systemModelContent, ISystemDocumentContent systemDocumentContent)
        {   
            // Both contents are stored as given, with no null check; the single-argument
            // constructor takes the model content from the document content.
            SystemModelContent = systemModelContent;
            SystemDocumentContent = systemDocumentContent;
        }

        /// <inheritdoc />
        public ISystemModelContent SystemModelContent { get; }

        /// <inheritdoc />
        public ISystemDocumentContent SystemDocumentContent { get; }

        /// <summary>
        /// Gets related tag information.
        /// </summary>
        public string TagName
        {
            // The name is the fixed string in Tag, so every instance of this tag reports the same
            // name.
            get { return Tag; }
        }

        /// <summary>
        /// Gets a value indicating if the tag should participate in undo and redo operations.
        /// </summary>
        public bool ParticipatesInUndoRedo
        {
            // This tag is left out of undo and redo, so undoing a process move does not bring the
            // marker back.
            get { return false; }
        }

        /// <summary>
        /// Kept out of localization because the name is an identifier that is compared, not text
        /// shown to the user.
        /// </summary>
        public static readonly string Tag = LocalizationHelpers.NotLocalized("ProcessReparent");
    }
}
