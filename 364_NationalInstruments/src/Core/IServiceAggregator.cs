namespace NationalInstruments.Core
{
    /// <summary>
    /// An object that services can be attached to and removed from.
    /// </summary>
    public interface IServiceAggregator
    {
    }
}
