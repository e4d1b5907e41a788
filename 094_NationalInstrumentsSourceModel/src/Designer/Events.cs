using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Input;
using NationalInstruments.SourceModel.Modeling;


namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// Represents a mouse button event on the designer.
    /// </summary>
    public class SelectedMouseButtonEventArgs : RoutedEventArgs
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="buttonArgs">Mouse button event args.</param>
        /// <param name="uiEvent">Event.</param>
        /// <param name="source">Where the event came from.</param>
        protected SelectedMouseButtonEventArgs(MouseButtonEventArgs buttonArgs, RoutedEvent uiEvent, DependencyObject source) : base(uiEvent, source)
        {
            // Protected constructor: only the Down and Up subclasses choose which routed event
            // this is raised as.
            MouseButtonEventArgs = buttonArgs;
        }

        /// <summary>
        /// Gets or sets the mouse button event args backing this event.
        /// </summary>
        public MouseButtonEventArgs MouseButtonEventArgs { get; set; }
    }

    /// <summary>
    /// Represents a mouse button down event on the designer.
    /// </summary>
    public class SelectedMouseButtonDownEventArgs : SelectedMouseButtonEventArgs
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="buttonArgs">Mouse button event args.</param>
        /// <param name="source">Where the event came from.</param>
        public SelectedMouseButtonDownEventArgs(MouseButtonEventArgs buttonArgs, DependencyObject source)
                : base(buttonArgs, DesignerEditControl.SelectedMouseButtonDownEvent, source)
        {
        }
    }

    /// <summary>
    /// Represents a mouse button up event on the designer.
    /// </summary>
    public class SelectedMouseButtonUpEventArgs : SelectedMouseButtonEventArgs
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="buttonArgs">Mouse button event args.</param>
        /// <param name="source">Where the event came from.</param>
        public SelectedMouseButtonUpEventArgs(MouseButtonEventArgs buttonArgs, DependencyObject source)
        : base(buttonArgs, DesignerEditControl.SelectedMouseButtonUpEvent, source)
        {
        }
    }

    /// <summary>
    /// Event notifictation that a visual is being removed from a panel.
    /// </summary>
    public class ModelVisualRemovingEventArgs : RoutedEventArgs
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="source">The object where the event occurs.</param>
        /// <param name="reAdd">Was this remove really destined for a re-add?</param>
        public ModelVisualRemovingEventArgs(DependencyObject source, bool reAdd) : base(DesignerEditControl.ModelVisualRemovingEvent, source)
        {
            // Fixed at construction; the property has a private setter.
            ReAdd = reAdd;
        }

        /// <summary>
        /// Gets a value indicating whether or not the visual is going to be added back.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Re", Justification = "TODO")]
        public bool ReAdd { get; private set; }
    }

    /// <summary>
    /// Event notifictation that a visual is added to a panel.
    /// </summary>
    public class ModelVisualAddedEventArgs : RoutedEventArgs
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="source">The object where the event occurs.</param>
        /// <param name="reboundFrom">Previous model</param>
        public ModelVisualAddedEventArgs(DependencyObject source, Element reboundFrom)
            : base(DesignerEditControl.ModelVisualAddedEvent, source)
        {
            // Stored as given and only set here.
            ReboundFrom = reboundFrom;
        }

        /// <summary>
        /// Do not use.
        /// </summary>
        public Element ReboundFrom
        {
            get;
            private set;
        }
    }
}
