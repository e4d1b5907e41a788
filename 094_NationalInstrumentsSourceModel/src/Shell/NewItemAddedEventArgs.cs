using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.SourceModel.Designer;

namespace NationalInstruments.SourceModel.Shell
{
    /// <summary>
    /// Event arguments specific to events raised when a new item is added to the shell.
    /// </summary>
    public class NewItemAddedEventArgs : RoutedEventArgs
    {
        /// <summary>
        /// The items that were added.
        /// </summary>
        private readonly IEnumerable<IDesignerItem> _newItems;

        /// <summary>
        /// Initializes a new instance of the <see cref="NewItemAddedEventArgs"/> class with a list of the 
        /// new visuals that were added to the shell.
        /// </summary>
        /// <param name="source">The source object. This should ideally be the document being edited</param>
        /// <param name="newVisuals">The new visuals that were added to the shell.</param>
        public NewItemAddedEventArgs(DependencyObject source, IEnumerable<FrameworkElement> newVisuals)
            : base(DocumentEditControl.NewItemAddedEvent, source)
        {
            // The query is deferred: each enumeration of NewItems runs the projection again and
            // builds new DesignerItem wrappers, so wrappers are not shared between passes, and
            // changes to the passed collection show through.
            _newItems = newVisuals.Select<FrameworkElement, DesignerItem>(view => new DesignerItem(view)).Cast<IDesignerItem>();
        }

        /// <summary>
        /// Gets the new items that were added.
        /// </summary>
        public IEnumerable<IDesignerItem> NewItems
        {
            // Returns the deferred query, not a snapshot.
            get { return _newItems; }
        }
    }
}
