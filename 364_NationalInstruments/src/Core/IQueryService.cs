namespace NationalInstruments.Core
{
    /// <summary>
    /// An object that can be asked for the services of a type that it holds.
    /// </summary>
    public interface IQueryService
    {
    }
}
