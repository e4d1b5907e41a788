namespace NationalInstruments.CBSCommon.Controls
{
    /// <summary>
    /// Interface defining a hook for a control using a popup adorner that needs to customize its behavior before closing a dialog after a click.
    /// </summary>
    public interface IPopupAdornerCustomizedBehavior
    {
        /// <summary>
        /// Determines if we allow the popup adorner to close when we click a mouse button.
        /// </summary>
        /// <returns>True if we allow the popup adorner to close, false otherwise.</returns>
        bool CanCloseOnMouseClick();
    }
}
