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

        /// <summary>The pointer entered the overlay while dragging.</summary>
        void OnMouseEnter(object sender, UIPosition mousePosition);

        /// <summary>The pointer left the overlay while dragging.</summary>
        void OnMouseLeave(object sender, UIPosition mousePosition);

        /// <summary>The pointer moved over the overlay while dragging.</summary>
        void PerformDragOver(object sender, UIPosition mousePosition);

        /// <summary>The button was released over the overlay: the drop.</summary>
        void OnMouseLeftButtonUp(object sender, UIPosition mousePosition);
    }
}
