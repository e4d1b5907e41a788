using System.Collections.ObjectModel;
using NationalInstruments.Core;

namespace NationalInstruments.Composition
{
    /// <summary>
    /// Keeps track of the composition hosts of the application.
    /// </summary>
    public interface ICompositionHostManager
    {
        /// <summary>
        /// The hosts that currently exist.
        /// </summary>
        ReadOnlyCollection<ICompositionHost> Hosts { get; }

        bool CheckAccess();

        PlatformDispatcher Dispatcher { get; }
    }
}
