using NationalInstruments.Core;

namespace NationalInstruments.Composition
{
    /// <summary>
    /// Keeps track of the composition hosts of the application.
    /// </summary>
    public interface ICompositionHostManager
    {
        bool CheckAccess();

        PlatformDispatcher Dispatcher { get; }
    }
}
