namespace NationalInstruments.Core
{
    /// <summary>
    /// An item that a partially ordered bucket system sorts into buckets.
    /// </summary>
    public interface IGoIntoABucket
    {
        /// <summary>
        /// Gets the id of the bucket the item goes into.
        /// </summary>
        System.Guid Bucket { get; }
    }
}
