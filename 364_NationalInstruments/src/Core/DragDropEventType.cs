namespace NationalInstruments.Core
{
    /// <summary>
    /// The drag-and-drop event a handler is registered for.
    /// </summary>
    public enum DragDropEventType
    {
        DragEnter = 0,
        DragOver,
        DragLeave,
        Drop,
        PreviewDragEnter,
        PreviewDragOver,
        PreviewDragLeave,
        PreviewDrop,
        KeyboardStateChange,
        PreviewKeyboardStateChange,
    }
}
