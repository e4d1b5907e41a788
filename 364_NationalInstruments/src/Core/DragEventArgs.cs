using System.Windows;

namespace NationalInstruments.Core
{
    /// <summary>
    /// The EventArgs class for a drag event.
    /// </summary>
    [System.CLSCompliant(true)]
    public sealed class DragEventArgs : RoutedEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the DragEventArgs class.
        /// </summary>
        /// <param name="dragDropData">Dragged data, contained in an object that implements IDataObject.</param>
        /// <param name="mousePosition">The drag position.</param>
        /// <param name="originalSource">The original source of the event.</param>
        /// <param name="allowedEffects">An enumeration containing the drop effects that are allowed for the drag operation.</param>
        /// <param name="dragDropKeyStates">A bit combination of enumeration values that specify the current state of the ctrl, shift, alt, and mouse buttons.</param>
        public DragEventArgs(IDataObject dragDropData, UIPosition mousePosition, object originalSource, DragDropEffects allowedEffects, DragDropKeyStates dragDropKeyStates)
            : base(DragDrop.DragDropEvent)
        {
            // Effects is not set here and starts as the default DragDropEffects value until a
            // handler sets it.
            Handled = false;
            Data = dragDropData;
            _mousePosition = mousePosition;
            // Source returns this value rather than the routed-event source kept by the base
            // class.
            _originalSource = originalSource;
            AllowedEffects = allowedEffects;
            _dragDropKeyStates = dragDropKeyStates;
        }

        /// <summary>
        /// Gets the origin of the current event.
        /// </summary>
        public object Source => _originalSource;

        /// <summary>
        /// Gets or sets the drag and drop effects that are currently supported by the target.
        /// </summary>
        public DragDropEffects Effects
        {
            get
            {
                return _effects;
            }
            set
            {
                _effects = value;
            }
        }

        /// <summary>
        /// Gets a value that represents the drop effects that the drag source allows.
        /// </summary>
        public DragDropEffects AllowedEffects { get; private set; }

        /// <summary>
        /// Gets the data contained in the dragged object.
        /// </summary>
        public IDataObject Data { get; private set; }

        /// <summary>
        /// Gets the state of the modifier keys and mouse buttons during the drag.
        /// </summary>
        public DragDropKeyStates KeyStates => _dragDropKeyStates;

        /// <summary>
        /// Gets the current location of the drag.
        /// </summary>
        /// <param name="relativeTo">The visual relative to which the drag position has to be got</param>
        /// <returns>The drag position relative to the specified visual</returns>
        public SMPoint GetPosition(PlatformVisual relativeTo)
        {
            // The stored position is converted on demand, so each caller may ask relative to a
            // different visual.
            return _mousePosition.GetPosition(relativeTo);
        }

        /// <summary>
        /// Gets the current location of the drag.
        /// </summary>
        public UIPosition DragPosition => _mousePosition;

        private UIPosition _mousePosition;
        private readonly object _originalSource;
        private DragDropEffects _effects;
        private readonly DragDropKeyStates _dragDropKeyStates;
    }
}
