namespace NationalInstruments.Core
{
    /// <summary>
    /// A service that binds only where the current binding keywords allow it.
    /// </summary>
    public interface IBindableService
    {
    }
}
