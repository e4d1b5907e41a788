using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Core;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// The data of <see cref="DocumentEditControl.SelectionChangedEvent"/>: the view models selected now in an editor.
    /// </summary>
    public class SelectionGroupChangedEventArgs : RoutedEventArgs
    {
        /// <summary>Initializes a new instance of the <see cref="SelectionGroupChangedEventArgs"/> class.</summary>
        /// <param name="source">The editor (or the visual) whose selection changed.</param>
        /// <param name="selectedItems">The view models selected now.</param>
        public SelectionGroupChangedEventArgs(object source, IEnumerable<IViewModel> selectedItems)
            : base(DocumentEditControl.SelectionChangedEvent, source)
        {
            SelectedItems = selectedItems?.ToList() ?? new List<IViewModel>();
        }

        /// <summary>Gets the view models selected now.</summary>
        public IEnumerable<IViewModel> SelectedItems { get; }
    }
}
