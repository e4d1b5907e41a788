using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// The base of the editors' controls: the content of a document editor that edits a document in one view (a
    /// diagram, a panel, ...). Written by the design group with the member its commands use; the shell group's edit
    /// controls build on it.
    /// </summary>
    public class DocumentEditControl : UserControl
    {
        /// <summary>Gets or sets whether the edit control only shows its document (the editing commands are off).</summary>
        public bool IsReadOnly { get; set; }

        /// <summary>Gets or sets the zoom factor of the edit control's content (1 is 100%).</summary>
        public double ControlZoomValue { get; set; } = 1.0;

        /// <summary>Identifies the routed event raised when new items were placed in the edit control (its
        /// arguments are a <see cref="NationalInstruments.Design.PlacementReleaseEventArgs"/>).</summary>
        public static readonly RoutedEvent NewItemAddedEvent =
            EventManager.RegisterRoutedEvent("NewItemAdded", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(DocumentEditControl));

        /// <summary>Adds a handler of <see cref="NewItemAddedEvent"/> to an element (other objects are skipped).</summary>
        public static void AddNewObjectAddedHandler(DependencyObject target, RoutedEventHandler handler)
        {
            (target as UIElement)?.AddHandler(NewItemAddedEvent, handler);
        }
    }
}
