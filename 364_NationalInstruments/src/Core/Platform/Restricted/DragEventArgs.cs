using System.Windows;

namespace NationalInstruments.Core.Platform.Restricted
{
    /// <summary>
    /// Drag EvetArgs
    /// </summary>
    public sealed class DragEventArgs : RoutedEventArgs
    {
        /// <summary>
        /// The raw position is kept and resolved only when GetPosition is called, relative to the
        /// element asked for.
        /// </summary>
        private UIPosition _mousePosition;
        /// <summary>
        /// Kept separately because Source is hidden by a read-only property returning this value.
        /// </summary>
        private object _originalSource;

        /// <summary>
        /// Initializes a new instance of the <see cref="DragEventArgs"/> class.
        /// </summary>
        /// <param name="dragDropData">The drag drop data.</param>
        /// <param name="mousePosition">The position of the mouse.</param>
        /// <param name="originalSource">The original source of the event.</param>
        /// <param name="allowedEffects">The allowed effects.</param>
        public DragEventArgs(IDataObject dragDropData, UIPosition mousePosition, object originalSource, DragDropEffects allowedEffects)
        {
            // Every new argument starts unhandled, so handlers can tell whether an earlier one
            // already acted.
            Handled = false;
            Data = dragDropData;
            _mousePosition = mousePosition;
            _originalSource = originalSource;
            // Effects is not set here and starts as the default DragDropEffects value until a
            // handler sets it.
            AllowedEffects = allowedEffects;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the [event handled].
        /// </summary>
        /// <value><c>true</c> if [event handled]; otherwise, <c>false</c>.</value>
        public bool Handled { get; set; }

        /// <summary>
        /// Gets the source object which caused the drag event.
        /// </summary>
        public new object Source
        {
            get
            {
                return _originalSource;
            }
        }

        /// <summary>
        /// Gets or sets the effects.
        /// </summary>
        /// <value>The effects.</value>
        public DragDropEffects Effects { get; set; }

        /// <summary>
        /// Gets the allowed effects.
        /// </summary>
        /// <value>The allowed effects.</value>
        public DragDropEffects AllowedEffects { get; private set; }

        /// <summary>
        /// Gets the drag drop data which is a collection of data formats. 
        /// </summary>
        public IDataObject Data { get; private set; }

        /// <summary>
        /// Gets the window position of the mouse relative to the given UIElement. 
        /// </summary>
        /// <param name="relativeTo">The object from which to measure the position.</param>
        /// <returns>The mouse's position relative to the element.</returns>
        public Point GetPosition(UIElement relativeTo)
        {
            // Each call converts the same stored position, so different handlers can ask for
            // different reference elements.
            return _mousePosition.GetPosition(relativeTo);
        }
    }
}
