using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows.Threading;
using Foundation;
using NationalInstruments.Core;
using PlatformDispatcher = NationalInstruments.Core.PlatformDispatcher;

namespace NationalInstruments.Composition
{
    /// <summary>
    /// Class which handles the active hosts in the composition system.
    /// </summary>
    [Preserve(AllMembers = true)]
    [Export(typeof(ICompositionHostManager))]
    [PartMetadata("RootContainer", "")]
    public sealed class CompositionHostManager : DispatcherObject, ICompositionHostManager
    {
        private readonly object _lock = new object();
        private readonly List<ICompositionHost> _activeHosts = new List<ICompositionHost>();

        /// <summary>
        /// Initializes a new instance of the <see cref="NationalInstruments.Composition.CompositionHostManager"/> class.
        /// </summary>
        public CompositionHostManager()
        {
            PlatformInit();
        }

        /// <summary>
        /// The list of hosts that currently exist in the environment.
        /// </summary>
        public ReadOnlyCollection<ICompositionHost> Hosts
        {
            get
            {
                lock (_lock)
                {
                    // Returns a snapshot copied under the lock, so callers can iterate while hosts
                    // are added or removed on other threads.
                    return new ReadOnlyCollection<ICompositionHost>(_activeHosts.ToList());
                }
            }
        }

        /// <summary>
        /// Pause recomposition for all active hosts. Useful when making batch changes to NIComponents,
        /// as those will not be seen by the current recomposition process if they're added to a
        /// CompositionBatch afterwards.
        /// </summary>
        /// <returns>A disposable that, when disposed, will unpause recomposition.</returns>
        public IDisposable PauseRecomposition()
        {
            List<IDisposable> pausedRecompositions = new List<IDisposable>();
            // Only hosts active at this moment are paused; hosts added later are not paused and
            // are not resumed by the returned disposable.
            foreach (var host in Hosts)
            {
                pausedRecompositions.Add(host.PauseRecomposition());
            }

            // Each host is resumed through its own token, so a host removed in the meantime is
            // still unpaused.
            return new DisposeAction(() => UnpauseRecomposition(pausedRecompositions));
        }

        private void UnpauseRecomposition(IEnumerable<IDisposable> toDispose)
        {
            foreach (IDisposable disposable in toDispose)
            {
                disposable.Dispose();
            }
        }

        internal void AddCompositionHost(ICompositionHost host)
        {
            lock (_lock)
            {
                // Duplicate registrations are ignored, so each host appears once and is paused
                // once.
                if (!_activeHosts.Contains(host))
                {
                    _activeHosts.Add(host);
                }
            }
        }

        internal void RemoveCompositionHost(ICompositionHost host)
        {
            lock (_lock)
            {
                if (_activeHosts.Contains(host))
                {
                    _activeHosts.Remove(host);
                }
            }
        }

        private void PlatformInit()
        {
        }

        /// <summary>
        /// Explicit implementation exposes the DispatcherObject thread check, which is true only on
        /// the thread that created this manager.
        /// </summary>
        bool ICompositionHostManager.CheckAccess()
        {
            return CheckAccess();
        }

        PlatformDispatcher ICompositionHostManager.Dispatcher => (PlatformDispatcher)Dispatcher;
    }
}
