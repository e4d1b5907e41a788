namespace NationalInstruments.DataInfrastructure
{
    /// <summary>An object that can tell whether it has been disposed.</summary>
    public interface IIndicateDisposed : System.IDisposable
    {
        bool IsDisposed { get; }
    }
}
