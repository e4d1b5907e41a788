using System;
using System.Threading.Tasks;
using NationalInstruments.Core;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// The tree's members that its runtime proxy and event behaviours (NationalInstruments.Controls.Runtime) call: the rows
    /// are opened, closed, revealed and disabled by the page, as <see cref="TrySetSelectionAsync"/> sets the selection, and
    /// the page's selection and folding changes are handed on as events.
    /// </summary>
    public partial class TreeControl
    {
        /// <summary>
        /// Occurs when the user changes the selection on the page.
        /// </summary>
        public event EventHandler<TreeSelectionChangedEventArgs> SelectionChanged;

        /// <summary>
        /// Occurs when a row is opened on the page.
        /// </summary>
        public event EventHandler<TreeFoldingChangedEventArgs> ItemOpened;

        /// <summary>
        /// Occurs when a row is closed on the page.
        /// </summary>
        public event EventHandler<TreeFoldingChangedEventArgs> ItemClosed;

        /// <summary>
        /// Gets the disabled rows' paths that the page last accepted.
        /// </summary>
        public string[] ActualDisabledItems { get; private set; }

        /// <summary>
        /// Opens the row at <paramref name="path"/>; returns whether the page found it.
        /// </summary>
        public Task<bool> OpenAsync(string path)
        {
            return CallJSAsync<bool>("open", ElementId, path);
        }

        /// <summary>
        /// Closes the row at <paramref name="path"/>; returns whether the page found it.
        /// </summary>
        public Task<bool> CloseAsync(string path)
        {
            return CallJSAsync<bool>("close", ElementId, path);
        }

        /// <summary>
        /// Opens the rows above the given rows and scrolls them into view.
        /// </summary>
        public Task RevealRowsAsync(string[] rows)
        {
            return CallJSAsync("revealRows", ElementId, rows);
        }

        /// <summary>
        /// Disables the rows at the given paths; they are kept only when the page accepted them.
        /// </summary>
        public async Task<bool> TrySetDisabledItemsAsync(string[] items)
        {
            var result = await CallJSAsync<bool>("setDisabledItems", ElementId, items);
            if (result)
            {
                ActualDisabledItems = items;
            }
            return result;
        }

        private async Task RaiseSelectionChangedAsync(string[] oldSelection, string[] newSelection)
        {
            var handler = SelectionChanged;
            if (handler != null)
            {
                // The selected rows' data is handed on in shared memory, as GetSelectedDataAsync reads it.
                var selectedData = await CallJSAsync<string>("getSelectedData", ElementId);
                handler(this, new TreeSelectionChangedEventArgs(oldSelection, newSelection, selectedData));
            }
        }
    }

    /// <summary>
    /// The data of <see cref="TreeControl.SelectionChanged"/>.
    /// </summary>
    public class TreeSelectionChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TreeSelectionChangedEventArgs"/> class.
        /// </summary>
        public TreeSelectionChangedEventArgs(string[] oldValue, string[] newValue, object selectedData)
        {
            OldValue = oldValue;
            NewValue = newValue;
            SelectedData = selectedData;
        }

        /// <summary>Gets the paths selected before.</summary>
        public string[] OldValue { get; }

        /// <summary>Gets the paths selected now.</summary>
        public string[] NewValue { get; }

        /// <summary>Gets the memory id of the shared memory holding the selected rows' packed data.</summary>
        public object SelectedData { get; }
    }

    /// <summary>
    /// The data of <see cref="TreeControl.ItemOpened"/> and <see cref="TreeControl.ItemClosed"/>.
    /// </summary>
    public class TreeFoldingChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TreeFoldingChangedEventArgs"/> class.
        /// </summary>
        public TreeFoldingChangedEventArgs(string location, object data)
        {
            Location = location;
            Data = data;
        }

        /// <summary>Gets the path of the row opened or closed.</summary>
        public string Location { get; }

        /// <summary>Gets the memory id of the shared memory holding the row's packed data.</summary>
        public object Data { get; }
    }
}
