namespace NationalInstruments.Core
{
    /// <summary>
    /// A command parameter whose command presents one child command per item.
    /// </summary>
    public interface IItemsEnumerableCommandParameter
    {
    }
}
