namespace NationalInstruments.Core.Platform.Restricted
{
    /// <summary>
        /// The combinations of events and states that produce a drag/drop operaiton.
        /// </summary>
        public enum DragDropEventType
        {
            /// <summary>
            /// Each event is listed directly after its Preview counterpart.
            /// </summary>
            PreviewDrop,
            Drop,
            PreviewDragOver,
            DragOver,
            PreviewDragEnter,
            DragEnter,
            PreviewDragLeave,
            DragLeave
        }
}
