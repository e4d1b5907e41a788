namespace NationalInstruments.Core
{
    /// <summary>
    /// A command parameter whose command presents one child command per item.
    /// </summary>
    public interface IItemsEnumerableCommandParameter : IMenuItemCommandParameter
    {
        /// <summary>
        /// Gets or sets the items, one child command each.
        /// </summary>
        System.Collections.IEnumerable Items { get; set; }
    }
}
