namespace NationalInstruments.Core
{
    /// <summary>
    /// An items-enumerable command parameter whose items can be selected together.
    /// </summary>
    public interface IMultipleSelectionItemsEnumerableCommandParameter
    {
        /// <summary>
        /// Gets or sets how many items are selected.
        /// </summary>
        int NumberOfSelectedItems { get; set; }
    }
}
