using System.Collections.Generic;
using NationalInstruments.Shell;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Defines the members to be implemented by the presentation which is to be registered with <see cref="DebuggingPaneRegistrar"/>.
    /// </summary>
    public interface IDebuggingPane : ISearchablePresentation
    {
        /// <summary>
        /// Gets the debug items to be presented on a data grid.
        /// </summary>
        IEnumerable<DebuggingItemViewModel> Items { get; }

        /// <summary>
        /// Gets the selected view models.
        /// </summary>
        IEnumerable<DebuggingItemViewModel> SelectedItems { get; }

        /// <summary>
        /// Highlights the specified item.
        /// </summary>
        void SelectItem(DebuggingItemViewModel item);

    }
}
