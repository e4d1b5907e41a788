using NationalInstruments.Compiler;
using NationalInstruments.Core;
using System.Windows.Threading;

namespace NationalInstruments.MocCommon.Execution
{
    /// <summary>
    /// Base implementation of the <see cref="IProbeValueObserver"/> that implements <see cref="IPeriodicUpdateListener"/>
    /// and registers with the <see cref="DispatcherPeriodicUpdateManager"/>.
    /// </summary>
    public abstract class PeriodicProbeValueObserver : ProbeValueObserver, IPeriodicUpdateListener
    {
        /// <summary>
        /// Registration and unregistration only run on this dispatcher's thread; calls from other
        /// threads are re-posted here, so the registered flag is only touched on one thread.
        /// </summary>
        private readonly Dispatcher _dispatcher;
        /// <summary>
        /// Guards against registering twice with the periodic update manager and against
        /// unregistering when never registered.
        /// </summary>
        private bool _registeredWithMonitor;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="dispatcher">The dispatcher, used for registering this listener with the <see cref="IPeriodicUpdateMonitor"/>.</param>
        /// <param name="probeId">The initial probe id.</param>
        /// <param name="executionService">The active <see cref="IFunctionExecutionService"/>.</param>
        /// <param name="clonePath">The path to the executing clone, represented as a <see cref="ClonePath"/>.</param>
        protected PeriodicProbeValueObserver(Dispatcher dispatcher, string probeId, IFunctionExecutionService executionService, ClonePath clonePath)
            : base(probeId, executionService, clonePath)
        {
            Verifier.VerifyArgumentIsNotNull(dispatcher, "dispatcher");

            _dispatcher = dispatcher;
        }

        /// <summary>
        /// Override of <see cref="ProbeValueObserver.OnExecutableReservedUnreservedCore"/>.
        /// </summary>
        /// <param name="becomingReserved">True if the probe is becoming reserved, false otherwise.</param>
        protected override void OnExecutableReservedUnreservedCore(bool becomingReserved)
        {
            // While becoming reserved then register with IPeriodicUpdateMonitor if not already, also update this Observer immediately.
            // When not becoming reserved then unregister with IPeriodicUpdateMonitor if not already, and update this Observer
            // one last time.
            if (becomingReserved)
            {
                // Reservation triggers an immediate update followed by periodic ones; a second
                // reservation while registered does nothing.
                RegisterWithMonitor();
            }
            else
            {
                // Passing true makes the observer refresh one last time after it stops receiving
                // periodic updates, unless the probe was removed.
                UnregisterWithMonitor(true);
            }
        }

        /// <summary>
        /// Called when the probe is removed, to allow for clean up in derived classes.
        /// </summary>
        protected override void OnProbeRemovedCore()
        {
            // No final update after removal, since the probe no longer has a debuggable to read
            // from.
            UnregisterWithMonitor(false);
        }

        /// <summary>
        /// Implementation of the interface <see cref="IPeriodicUpdateListener"/>. Forwards the update
        /// to <see cref="UpdateCore"/> unless the probe has been removed.
        /// </summary>
        /// <param name="condition">The update condition.</param>
        public void Update(PeriodicUpdateCondition condition)
        {
            // Periodic ticks can still arrive after removal, before the unregister posted to the
            // dispatcher has run; this check drops them.
            if (IsProbeRemoved)
            {
                return;
            }

            UpdateCore(condition);
        }

        /// <summary>
        /// Implemented by implementing classes to handle an update.
        /// </summary>
        /// <param name="condition">The update condition.</param>
        protected abstract void UpdateCore(PeriodicUpdateCondition condition);

        /// <summary>
        /// Register with the <see cref="IPeriodicUpdateMonitor"/>.
        /// </summary>
        private void RegisterWithMonitor()
        {
            if (_dispatcher.CheckAccess())
            {
                // If already registered, there is nothing to do.
                if (_registeredWithMonitor)
                {
                    return;
                }

                // Update immediately before registering for periodic updates.
                Update(PeriodicUpdateCondition.Immediate);

                // Register with the update monitor.
                DispatcherPeriodicUpdateManager.Register(this);
                _registeredWithMonitor = true;
            }
            else
            {
                // When called from another thread, the same method is re-posted asynchronously, so
                // registration happens later and not before this call returns.
                _dispatcher.BeginInvoke(
                    PlatformDispatcher.AsyncOperationAlwaysValid,
                    (System.Action)RegisterWithMonitor,
                    "RegisterWithMonitor");
            }
        }

        /// <summary>
        /// Unregister with the <see cref="IPeriodicUpdateMonitor"/>.
        /// </summary>
        /// <param name="forceUpdate">True to force update (e.g. clear) after unregistering, false otherwise.</param>
        private void UnregisterWithMonitor(bool forceUpdate)
        {
            if (_dispatcher.CheckAccess())
            {
                // If still registered, unregister from IPeriodicUpdateMonitor.
                if (_registeredWithMonitor)
                {
                    DispatcherPeriodicUpdateManager.Unregister(this);
                    _registeredWithMonitor = false;
                }

                // Force a final update with Immediate mode.
                if (forceUpdate)
                {
                    // No update once the probe has been removed.
                    if (IsProbeRemoved)
                    {
                        return;
                    }

                    Update(PeriodicUpdateCondition.Immediate);
                }
            }
            else
            {
                // The forceUpdate value is captured so the posted call repeats the same decision
                // on the dispatcher thread.
                _dispatcher.BeginInvoke(
                    PlatformDispatcher.AsyncOperationAlwaysValid,
                    () => this.UnregisterWithMonitor(forceUpdate),
                    "UnregisterWithMonitor");
            }
        }
    }
}
