using System;
using System.Diagnostics.CodeAnalysis;
using Restricted = NationalInstruments.Restricted;
using NationalInstruments.Controls.Primitives;
using System.Windows;

namespace NationalInstruments.Controls
{
    ///<summary>
    /// Represents the arguments to be passed in a <see cref="T:NationalInstruments.Controls.Graph.GraphInteraction" /> event.
    ///</summary>
    public sealed class GraphInteractionArgs
    {
        /// <summary>
        /// Gets a value indicating the current state of the left mouse button: pressed or released.
        /// </summary>
        public bool IsMouseLeftButtonDown
        {
            // Left-button state is derived from MouseAction, not read from the mouse. Any action
            // other than None counts as pressed.
            get { return MouseAction != PlotAreaMouseAction.None; }
        }

        /// <summary>
        /// Overridden by various derived types to provided data about themselves in string form.
        /// </summary>
        /// <returns>The string that represents your object/class.</returns>
        public override string ToString()
        {
            // Formatting uses the current culture, so the point coordinates in this text follow
            // the user's number format. It is meant for display and diagnostics, not for parsing.
            return Restricted.CommonExtensions.FormatWithCurrentCulture("{0}: MouseAction={1}, DragStart={2}, DragEnd={3}",
                Restricted.CommonExtensions.GetDisplayName(GetType()), MouseAction, DragStart, DragEnd);
        }

        ///<summary>
        /// Initializes a new instance of the <see cref="T:NationalInstruments.Controls.GraphInteractionArgs" /> class.
        ///</summary>
        ///<param name="mouseAction"></param>
        ///<param name="interactionVisual"></param>
        ///<param name="plotAreaSize"></param>
        ///<param name="dragStart"></param>
        ///<param name="dragEnd"></param>
        ///<param name="lastMousePosition"></param>
        ///<exception cref="T:System.ArgumentOutOfRangeException">The <paramref name="mouseAction" /> is not a valid enum value.</exception>
        ///<exception cref="T:System.ArgumentNullException">The <paramref name="interactionVisual" /> is null.</exception>
        public GraphInteractionArgs(PlotAreaMouseAction mouseAction, FrameworkElement interactionVisual, Size plotAreaSize, Point dragStart, Point dragEnd, Point lastMousePosition)
        {
            // An undefined PlotAreaMouseAction, such as a value cast from an arbitrary int, is
            // rejected here. This keeps IsMouseLeftButtonDown and ToString working only on named
            // actions.
            Restricted.DalneLix.EnumIsDefined(Restricted.DalneLix.GuardParam(mouseAction, "mouseAction"));
            // InteractionVisual is the only reference-type argument. After this check it is never
            // null for the life of the object.
            Restricted.DalneLix.NotNull(Restricted.DalneLix.GuardParam(interactionVisual, "interactionVisual"));
            // All state is captured once into readonly fields, so the args cannot change after
            // they are handed to a handler.
            _privateBackingFieldForProperty_MouseAction = mouseAction;
            _privateBackingFieldForProperty_InteractionVisual = interactionVisual;
            // Size and Point are value types, so the stored copies are independent of the caller's
            // variables.
            _privateBackingFieldForProperty_PlotAreaSize = plotAreaSize;
            // DragStart and DragEnd are stored as given, with no ordering or clamping. An end left
            // of or above the start is kept as is, and so is a point outside PlotAreaSize.
            _privateBackingFieldForProperty_DragStart = dragStart;
            _privateBackingFieldForProperty_DragEnd = dragEnd;
            // LastMousePosition is stored as a separate value from DragEnd.
            _privateBackingFieldForProperty_LastMousePosition = lastMousePosition;
        }

        ///<summary>
        /// Gets the describing the specific action of the plot area mouse.
        /// </summary>
        public PlotAreaMouseAction MouseAction { get { return _privateBackingFieldForProperty_MouseAction; } }
        private readonly PlotAreaMouseAction _privateBackingFieldForProperty_MouseAction;
        ///<summary>
        /// Gets the object.
        ///</summary>
        public FrameworkElement InteractionVisual { get { return _privateBackingFieldForProperty_InteractionVisual; } }
        private readonly FrameworkElement _privateBackingFieldForProperty_InteractionVisual;
        ///<summary>
        /// Gets the <see cref="T:System.Windows.Size" /> of the plot area.
        ///</summary>
        public Size PlotAreaSize { get { return _privateBackingFieldForProperty_PlotAreaSize; } }
        private readonly Size _privateBackingFieldForProperty_PlotAreaSize;
        ///<summary>
        /// Gets the <see cref="T:System.Windows.Point" /> representing the start of the drag action.
        ///</summary>
        public Point DragStart { get { return _privateBackingFieldForProperty_DragStart; } }
        private readonly Point _privateBackingFieldForProperty_DragStart;
        ///<summary>
        /// Gets the <see cref="T:System.Windows.Point" /> representing the end of the drag action.
        ///</summary>
        public Point DragEnd { get { return _privateBackingFieldForProperty_DragEnd; } }
        private readonly Point _privateBackingFieldForProperty_DragEnd;
        ///<summary>
        /// Gets the <see cref="T:System.Windows.Point" /> of the last mouse position.
        ///</summary>
        public Point LastMousePosition { get { return _privateBackingFieldForProperty_LastMousePosition; } }
        private readonly Point _privateBackingFieldForProperty_LastMousePosition;
    }
}
