using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// The find and replace pane inside an edit control (written new, for 334's find panes): the routed events the pane
    /// raises on the edit control as it is shown, hidden and starts a search, and the edit control around a visual.
    /// </summary>
    public partial class DocumentEditControl
    {
        /// <summary>Identifies the routed event raised when the find pane of the edit control is shown.</summary>
        public static readonly RoutedEvent FindControlActivatedEvent =
            EventManager.RegisterRoutedEvent("FindControlActivated", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(DocumentEditControl));

        /// <summary>Identifies the routed event raised when the find pane of the edit control is hidden or unloaded.</summary>
        public static readonly RoutedEvent FindControlDeactivatedEvent =
            EventManager.RegisterRoutedEvent("FindControlDeactivated", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(DocumentEditControl));

        /// <summary>Identifies the routed event raised when a find pane starts a search.</summary>
        public static readonly RoutedEvent SearchStartedEvent =
            EventManager.RegisterRoutedEvent("SearchStarted", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(DocumentEditControl));

        /// <summary>Adds a handler of <see cref="SearchStartedEvent"/> to an element (267's text-code document listens so).</summary>
        public static void AddSearchStartedHandler(DependencyObject element, RoutedEventHandler handler)
        {
            (element as UIElement)?.AddHandler(SearchStartedEvent, handler);
        }

        /// <summary>Adds a handler of <see cref="FindControlActivatedEvent"/> to an element.</summary>
        public static void AddFindControlActivatedHandler(DependencyObject element, RoutedEventHandler handler)
        {
            (element as UIElement)?.AddHandler(FindControlActivatedEvent, handler);
        }

        /// <summary>Adds a handler of <see cref="FindControlDeactivatedEvent"/> to an element.</summary>
        public static void AddFindControlDeactivatedHandler(DependencyObject element, RoutedEventHandler handler)
        {
            (element as UIElement)?.AddHandler(FindControlDeactivatedEvent, handler);
        }

        /// <summary>Gets the edit control a visual is in (itself, or its nearest visual or logical ancestor that is one),
        /// or null when it is in none.</summary>
        public static DocumentEditControl GetDocumentEditControl(DependencyObject visual)
        {
            for (var current = visual; current != null; current = (current is Visual ? VisualTreeHelper.GetParent(current) : null) ?? LogicalTreeHelper.GetParent(current))
            {
                if (current is DocumentEditControl editControl)
                {
                    return editControl;
                }
            }
            return null;
        }
    }

    /// <summary>The key bindings of an edit control, which the find pane adds its shortcuts to (an extension, so that
    /// the edit control's own methods don't name the binding collection type).</summary>
    public static class DocumentEditControlInputBindings
    {
        /// <summary>Gets the key and mouse bindings of an edit control.</summary>
        public static InputBindingCollection GetInputBindings(this DocumentEditControl editControl) => editControl.InputBindings;
    }
}
