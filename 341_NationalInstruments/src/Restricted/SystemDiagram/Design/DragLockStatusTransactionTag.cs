using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// Tag to indicate that a transaction is drag lock transaction. This is used to control
    /// whether or not a drag gesture can be begun.
    /// </summary>
    internal class DragLockStatusTransactionTag : ITag
    {
        public DragLockStatusTransactionTag(bool isLocked)
        {
            IsLocked = isLocked;
        }

        /// <summary>
        /// Gets a value indicating whether dragging is locked or not.
        /// </summary>
        public bool IsLocked { get; }

        /// <summary>
        /// Drag-lock state is transient and kept out of undo and redo history.
        /// </summary>
        public bool ParticipatesInUndoRedo { get { return false; } }

        public string TagName { get { return nameof(DragLockStatusTransactionTag); } }

        /// <summary>
        /// Set this to true if the drag lock visual has been added to the document.
        /// </summary>
        public bool HasAdorner { get; set; }
    }
}
