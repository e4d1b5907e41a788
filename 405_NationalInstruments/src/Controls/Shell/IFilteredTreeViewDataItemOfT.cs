namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// An item of a <see cref="FilteredTreeView"/> that carries a value of type <typeparamref name="T"/> (written new from
    /// the add-to-distribution dialogs of 341, 259 and 390, which read the value of the items they list).
    /// </summary>
    /// <typeparam name="T">The type of the value the item carries.</typeparam>
    public interface IFilteredTreeViewDataItem<out T> : IFilteredTreeViewDataItem
    {
        /// <summary>Gets the value the item carries.</summary>
        T Content { get; }
    }
}
