namespace NationalInstruments.Core
{
    /// <summary>
    /// An item that a partially ordered bucket system sorts into buckets.
    /// </summary>
    public interface IGoIntoABucket
    {
    }
}
