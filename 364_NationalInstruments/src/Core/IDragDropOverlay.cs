namespace NationalInstruments.Core
{
    /// <summary>
    /// Draws the feedback of a drag-and-drop operation.
    /// </summary>
    public interface IDragDropOverlay
    {
        /// <summary>
        /// Begins routing the mouse input of a drag through this overlay.
        /// </summary>
        /// <param name="isDragSourceOverlay">True when this is the drag source's own overlay, the only one routing; false when
        /// every overlay routes (click placement).</param>
        void BeginRouting(bool isDragSourceOverlay);

        /// <summary>
        /// Ends routing the mouse input of a drag.
        /// </summary>
        void EndRouting();
    }
}
