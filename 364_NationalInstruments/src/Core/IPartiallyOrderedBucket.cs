namespace NationalInstruments.Core
{
    /// <summary>
    /// A bucket of a partially ordered bucket system.
    /// </summary>
    public interface IPartiallyOrderedBucket
    {
    }
}
