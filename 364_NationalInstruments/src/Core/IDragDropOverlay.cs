namespace NationalInstruments.Core
{
    /// <summary>
    /// Draws the feedback of a drag-and-drop operation.
    /// </summary>
    public interface IDragDropOverlay
    {
    }
}
