using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using System.Collections.Generic;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// These tags will override what happens in all rules. The previous determination of document model opening will lead to the opening of our system diagram,
    /// and the logic for reloading the VS tree where we select the parent of the added diagram will not happen.
    /// </summary>
    public class ProcessSelectAfterCreationTag : ITag
    {
        /// <summary>
        /// The tag handle.
        /// </summary>
        public static readonly string Tag = "ProcessSelectAfterCreation";

        /// <summary>
        /// Consturct a new instance of the <see cref="ProcessSelectAfterCreationTag"/> class.
        /// </summary>
        /// <param name="select">Flag for selecting.</param>
        public ProcessSelectAfterCreationTag(bool select)
        {
            // This constructor sets only the selection flag, and the process references stay null.
            SelectAddedDocumentModel = select;
        }

        /// <summary>
        /// Construct a new instance of the <see cref="ProcessSelectAfterCreationTag"/> class.
        /// </summary>
        /// <param name="oldProcess">Process currently selected/to be removed</param>
        /// <param name="newProcess">The process to select after this tag is processed.</param>
        public ProcessSelectAfterCreationTag(ISystemModelContent oldProcess, ISystemModelContent newProcess)
        {
            // This constructor does not set SelectAddedDocumentModel, so it stays false.
            ProcessToSelect = newProcess;
            RemovedProcess = oldProcess;
        }

        /// <summary>
        /// Signifies whether we select the added document model. This is used in place of letting the Tags decide. So in our dialog there
        /// will be a tag that overrides and prevents us from selecting our newly created process, which means we open one extra document
        /// model than is needed and its forced to be active like on creation even if we disable FOC for user created elements.
        /// </summary>
        public bool SelectAddedDocumentModel { get; internal set; }

        /// <summary>
        /// Used to determine which documents need to be opened after rebuilding the user documents
        /// </summary>
        public ISystemModelContent RemovedProcess { get; set; }

        /// <summary>
        /// The process to select.
        /// </summary>
        public ISystemModelContent ProcessToSelect { get; set; }

        /// <summary>
        /// SDCs that were removed from the new dialog.
        /// </summary>
        public IEnumerable<ISystemDiagramContent> RemovedSystemDocumentContent { get; set; }

        /// <summary>
        /// SDCs that were readded automatically.
        /// </summary>
        public IEnumerable<ISystemDocumentContent> AddedSystemDocumentContent { get; set; }

        /// <summary>
        /// Gets the IDs of the given tags.
        /// </summary>
        public string TagName => Tag;

        /// <summary>
        /// These do participate, because moving between process' will not undo/redo if not.
        /// </summary>
        public bool ParticipatesInUndoRedo => true;
    }
}
