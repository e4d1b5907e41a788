namespace NationalInstruments.Design
{
    // Written new (309's data items ask the reason a merge script was written for, through
    // SelectionToolViewModel.TryGetSerializationReason; 381 serializes for its internal clipboard; 351 for copied VI elements).

    /// <summary>Why a selection (or other content) is serialized into a merge script.</summary>
    public enum SerializationReason
    {
        /// <summary>Copied to the clipboard.</summary>
        Copy,

        /// <summary>Cut to the clipboard.</summary>
        Cut,

        /// <summary>Dragged with the control key held: a copy.</summary>
        CtrlDrag,

        /// <summary>Copied for the program's own merge, not the clipboard.</summary>
        Transient,

        /// <summary>Copied to the program's own clipboard (content moved into a new file, say).</summary>
        InternalClipboard,

        /// <summary>Elements of a VI copied (for a subVI made from a selection).</summary>
        CopyViElements,

        /// <summary>A transaction item copied into a partial transaction.</summary>
        TransactionItemCopiedToPartialTransaction,

        /// <summary>Written to restore content on undo.</summary>
        Undo,

        /// <summary>Written to put back content whose merge failed.</summary>
        MergeFailed
    }
}
