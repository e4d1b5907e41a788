using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using NationalInstruments.Compiler;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.Execution;
using NationalInstruments.NativeTarget;
using NationalInstruments.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities;
using NationalInstruments.Restricted.MultirateDiagram.SourceModel;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.Core
{
	/// <summary>
	/// Observer that gets attached to the Debuggable associated with the VI that contains a given probe.
	/// </summary>
	public class MultirateProbeValueObserver : PeriodicProbeValueObserver
    {
		private readonly MultirateProbe _probe;

        /// <summary>
        /// Guards both value collections, which are written by the probe event handler and read by
        /// UpdateCore and TextValue.
        /// </summary>
        private readonly object _valueLock = new object();
        private readonly MultirateProbeValues _valuesFromCurrentRun = new MultirateProbeValues();
        /// <summary>
        /// Samples buffered between periodic updates, then moved into the current run by
        /// UpdateCore.
        /// </summary>
        private readonly List<object> _valuesSinceLastDataContextEvent = new List<object>();

        /// <summary>
        /// Initializes a new instance of the <see cref="MultirateProbeValueObserver"/> class.
        /// </summary>
        /// <param name="dispatcher">the Dispatcher associated with the SynchronizationContext of the thread that gets 
        /// probe value notifications. (This SynchronizationContext is the one that will be used to invoke/begin
        /// invoke observer methods.</param>
        /// <param name="probe">The Multirate Probe on the block diagram.</param>
        /// <param name="clonePath">Path identifying the clone to 'observe'.</param>
        protected MultirateProbeValueObserver(
			Dispatcher dispatcher,
			MultirateProbe probe,
			ClonePath clonePath)
			: base(dispatcher, probe.Identifier, FunctionExecutionServiceHelper.GetFunctionExecutionService(probe.Envoy), clonePath)
		{
			_probe = probe;
		}

		/// <summary>
		/// Creates a new <see cref="MultirateProbeValueObserver"/> by using the passed in parameters.
		/// This method must only be called from the UI thread.
		/// </summary>
		/// <param name="dispatcher">The dispatcher.</param>
		/// <param name="probe">The Multirate Probe on the block diagram.</param>
		/// <param name="clonePath">Path identifying the clone to 'observe'.</param>
		public static MultirateProbeValueObserver Create(Dispatcher dispatcher, MultirateProbe probe, ClonePath clonePath)
		{
			// The constructor is protected, so Create is the way to get an observer with
			// Initialize already run.
			var observer = new MultirateProbeValueObserver(dispatcher, probe, clonePath);
			observer.Initialize();
			return observer;
		}

		/// <summary>
		/// Multirate Probe
		/// </summary>
		private MultirateProbe MultirateProbe
		{
			get { return _probe; }
		}

		/// <summary>
		/// Gets a string representation of the last value in <see cref="BaseProbeValueObserver.ObservedValue" />.
		/// </summary>
		public override string TextValue
		{
			get
			{
				lock (_valueLock)
				{
                    // With no wire of interest there is no data type to format against, so no text
                    // is shown.
                    if (MultirateProbe.WireOfInterest == null)
                    {
                        return null;
                    }

					return _valuesFromCurrentRun.FormatTextValue(MultirateProbe.WireOfInterest.DataType);
				}
			}
		}

		/// <summary>
		/// Invoked when the Executable is becoming reserved/unreserved.
		/// </summary>
		/// <param name="becomingReserved"><c>true</c> if [becoming reserved].</param>
		protected override void OnExecutableReservedUnreservedCore(bool becomingReserved)
		{
			base.OnExecutableReservedUnreservedCore(becomingReserved);

			lock (_valueLock)
			{
                if (becomingReserved)
                {
                    // Reserving starts a new run, so values from the previous run are discarded.
                    _valuesFromCurrentRun.Clear();
                    _valuesSinceLastDataContextEvent.Clear();

                    if (MultirateProbe.Connectable != null)
                    {
                        // The model read lock is held while the probe's enabled state is read.
                        using (MultirateProbe.Connectable.AcquireModelReadLock())
                        {
                            if (MultirateProbe.IsProbeEnabled)
                            {
                                // The weak subscription does not keep this observer alive through
                                // the debuggable's event.
                                WeakEventManager<IDebuggableFunction, ProbeHitEventArgs>.AddHandler(Debuggable,
                                    "ProbeDataAvailable", OnProbeDataAvailable);
                            }
                        }
                    }
                }
                else
                {
                    // Unreserving always unsubscribes, whether or not a handler was added.
                    WeakEventManager<IDebuggableFunction, ProbeHitEventArgs>.RemoveHandler(Debuggable,
                        "ProbeDataAvailable", OnProbeDataAvailable);
                }
            }
		}

		/// <summary>
		/// Invoked when we get new probe data.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="probeHitEventArgs">The <see cref="ProbeHitEventArgs"/> instance containing the event data.</param>
		private void OnProbeDataAvailable(object sender, ProbeHitEventArgs probeHitEventArgs)
		{
			AssertProbeNotRemoved();
		
			// Throws if the event arguments are not native probe hit arguments.
			Verifier.VerifyArgumentIsOfType<NativeProbeHitEventArgs>(probeHitEventArgs, "probeHitEventArgs");
			var nativeProbeHitEventArgs = (NativeProbeHitEventArgs)probeHitEventArgs;

			// confirm that we got the data we want
			if(nativeProbeHitEventArgs.SignalId == ProbeId)
			{
				// we should only get events corresponding to 'probeIds' because we are only subscribing
				// to events for those ids.

				object sampleData = nativeProbeHitEventArgs.SignalData;

				lock(_valueLock)
				{
                    _valuesSinceLastDataContextEvent.Add(sampleData);
                }
            }
		}

		/// <summary>
		/// Updates the observeable data: the Value, the LastValue, the HasData properties.
		/// </summary>
		/// <param name="condition">The update condition.</param>
		protected override void UpdateCore(PeriodicUpdateCondition condition)
		{
            lock (_valueLock)
            {
                // While the probe is disabled, buffered samples are kept rather than cleared and
                // are applied once it is enabled.
                if (MultirateProbe.IsProbeEnabled && _valuesSinceLastDataContextEvent.Any())
                {
                    foreach (object o in _valuesSinceLastDataContextEvent)
                    {
                        _valuesFromCurrentRun.AddValue(o);
                    }

                    _valuesSinceLastDataContextEvent.Clear();
                    // Time and value change only when new samples were applied, so an empty update
                    // leaves the shown value unchanged.
                    LastUpdateTime = DateTime.UtcNow;
                    Value = _valuesFromCurrentRun.ProbeValue;
                }
            }
		}
	}
}
