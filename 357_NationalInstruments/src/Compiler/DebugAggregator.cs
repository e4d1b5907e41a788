using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PlatformFramework;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Aggregates a set of debuggable functions into a single debuggable function. Events from the aggregated
    /// debuggables are forwarded, and pause/resume state changes are coordinated so that subscribers see a
    /// consistent sequence of pre-events and detailed execution state changes.
    /// </summary>
    public sealed class DebugAggregator : Disposable, IDebuggableFunction, IHighLevelDebugger, IDebuggableBreakpointStatus
    {
        #region Static Fields and Constants

        private readonly IAggregatableDebuggable[] _debuggables;
        private EventHandler<AboutToEmitDebugEventEventArgs> _aboutToEmitDebugEventEventSubscribers;
        private readonly IScheduledActivityManager _activityManager;
        private readonly PlatformDispatcher _dispatcher;
        private bool _detached;

        private readonly Dictionary<IAggregatableDebuggable, CurrentStateChangedEventArgs<IDetailedExecutionState>> _debuggableToLastReportedStateChange =
            new Dictionary<IAggregatableDebuggable, CurrentStateChangedEventArgs<IDetailedExecutionState>>();

        private readonly object _aboutToEmitDebugEventLock = new object();

        private readonly LazyInitializedEventSubscriberList<BreakpointHitEventArgs> _breakpointHitEventSubscribers =
            new LazyInitializedEventSubscriberList<BreakpointHitEventArgs>();

        private readonly LazyInitializedEventSubscriberList<ProbeHitEventArgs> _probeDataAvailableEventSubscribers =
            new LazyInitializedEventSubscriberList<ProbeHitEventArgs>();

        private readonly LazyInitializedEventSubscriberList<ExecutionPausedForHighlightExecutionEventArgs> _highlightExecutionStepEventSubscribers =
            new LazyInitializedEventSubscriberList<ExecutionPausedForHighlightExecutionEventArgs>();

        private readonly LazyInitializedEventSubscriberList<CurrentStateChangedEventArgs<IDetailedExecutionState>> _currentDetailedExecutionStateChangedEventSubscribers =
            new LazyInitializedEventSubscriberList<CurrentStateChangedEventArgs<IDetailedExecutionState>>();

        private readonly LazyInitializedEventSubscriberList<EventArgs> _aboutToDetachEventSubscribers =
            new LazyInitializedEventSubscriberList<EventArgs>();

        private readonly object _aggregatedDebuggableEventSerializingLock = new object();

        private readonly List<PausedQueueRecord> _aggregatedPauseEventsQueue = new List<PausedQueueRecord>();

        private readonly List<DetailedStateChangedEventQueueRecord> _detailedStateChangedEmissionsQueue = new List<DetailedStateChangedEventQueueRecord>();

        #endregion

        #region Methods and Constructors

        /// <summary>
        /// Creates an aggregator over the given debuggables.
        /// </summary>
        public DebugAggregator(IEnumerable<IAggregatableDebuggable> debugVIs,
                               IScheduledActivityManager activityManager,
                               PlatformDispatcher dispatcher)
        {
            Verifier.VerifyArgumentIsNotNullOrEmpty(debugVIs, "debugVIs");
            _activityManager = activityManager;
            _dispatcher = dispatcher;
            _debuggables = debugVIs.ToArray();

            SubscribeToLazyEventSubscriberListChanges();

            foreach (IAggregatableDebuggable debuggable in _debuggables)
            {
                // Every debuggable starts stale, so nothing aggregate is emitted until each has
                // reported a state at least once.
                _debuggableToLastReportedStateChange[debuggable] = DenotesStale.Stale;
                debuggable.AboutToEmitDebugEvent += OnAboutToEmitDebuggingEvent;
                // Detached is subscribed here directly, and the lazy list keeps exactly one
                // subscription when subscribers come and go. DisposeManagedResources removes it.
                debuggable.Detached += OnDetached;

                // If we've been given a debuggable that is already paused, track it as paused so that
                // subsequent pause/resume events are handled consistently.
                if (debuggable.CurrentDebugState.IsExecutionPaused())
                {
                    SynchronizeStateToPaused(debuggable);
                }
            }
        }

        /// <summary>
        /// Synchronizes tracking with an aggregated item that is already paused when this aggregator is constructed.
        /// </summary>
        private void SynchronizeStateToPaused(IAggregatableDebuggable debuggableFunction)
        {
            lock (_aggregatedPauseEventsQueue)
            {
                // A synthetic idle-to-paused change stands in for the pause event the debuggable
                // emitted before this aggregator existed. Its stored pause lets
                // CurrentPausedDebugger and new subscribers see it.
                var fakePausedDetailedState = new CurrentStateChangedEventArgs<IDetailedExecutionState>(
                    debuggableFunction.Executable.ExecutionTarget,
                    debuggableFunction.Executable,
                    DefaultExecutionState.Idle,
                    DefaultExecutionState.RunningButPaused);
                _aggregatedPauseEventsQueue.Add(
                                             new PausedQueueRecord
                                                 {
                                                     SourceDebuggable = debuggableFunction,
                                                     StoredPauseEvent = fakePausedDetailedState
                                                 });
            }

            lock (_currentDetailedExecutionStateChangedEventSubscribers)
            {
                // Keep a subscriber registered while we're tracking a pause.
                _currentDetailedExecutionStateChangedEventSubscribers.AddSubscriber(InternalDummySubscriberForCurrentStateChanged);
            }
        }

        /// <summary>
        /// Subscribes to or unsubscribes from the aggregated debuggables' events when the first subscriber
        /// is added to or the last subscriber is removed from this instance's events.
        /// </summary>
        private void SubscribeToLazyEventSubscriberListChanges()
        {
            _breakpointHitEventSubscribers
                .OnlySubscriberAddedOrRemoved += (object sender, OnlySubscriberAddedOrRemovedEventArgs <BreakpointHitEventArgs> args) =>
                    {
                        if (args.SubscriberAddedOrRemoved == OnlySubscriberAddedOrRemoved.Added)
                        {
                            _debuggables.ForEach((function, i) => function.BreakpointHit += OnBreakpointHit);
                        }
                        else
                        {
                            _debuggables.ForEach((function, i) => function.BreakpointHit -= OnBreakpointHit);
                        }
                    };

            _probeDataAvailableEventSubscribers
                .OnlySubscriberAddedOrRemoved += (object sender, OnlySubscriberAddedOrRemovedEventArgs<ProbeHitEventArgs> args) =>
                    {
                        if (args.SubscriberAddedOrRemoved == OnlySubscriberAddedOrRemoved.Added)
                        {
                            _debuggables.ForEach((function, i) => function.ProbeDataAvailable += OnProbeDataAvailable);
                        }
                        else
                        {
                            _debuggables.ForEach((function, i) => function.ProbeDataAvailable -= OnProbeDataAvailable);
                        }
                    };

            _highlightExecutionStepEventSubscribers
                .OnlySubscriberAddedOrRemoved += (object sender, OnlySubscriberAddedOrRemovedEventArgs<ExecutionPausedForHighlightExecutionEventArgs> args) =>
                    {
                        if (args.SubscriberAddedOrRemoved == OnlySubscriberAddedOrRemoved.Added)
                        {
                            _debuggables.ForEach(
                                (function, i) => function.ExecutionPausedForHighlightExecution += OnExecutionPausedForHighlightExecution);
                        }
                        else
                        {
                            _debuggables.ForEach(
                                (function, i) => function.ExecutionPausedForHighlightExecution -= OnExecutionPausedForHighlightExecution);
                        }
                    };

            _currentDetailedExecutionStateChangedEventSubscribers
                .OnlySubscriberAddedOrRemoved += (object sender,
                                                  OnlySubscriberAddedOrRemovedEventArgs
                                                        <CurrentStateChangedEventArgs<IDetailedExecutionState>> args) =>
                    {                
                        // Reinitialize our set of tracked state
                        foreach (IAggregatableDebuggable debuggable in _debuggables)
                        {
                            // Tracked state is reset whenever the first subscriber is added or the
                            // last removed, because changes seen while unsubscribed are missing.
                            _debuggableToLastReportedStateChange[debuggable] = DenotesStale.Stale;
                        }
                        
                        if (args.SubscriberAddedOrRemoved == OnlySubscriberAddedOrRemoved.Added)
                        {
                            _debuggables.ForEach((function, i) => function.CurrentDetailedExecutionStateChanged += OnCurrentDetailedExecutionStateChanged);
                        }
                        else
                        {
                            _debuggables.ForEach(
                                (function, i) => function.CurrentDetailedExecutionStateChanged -= OnCurrentDetailedExecutionStateChanged);
                        }
                    };

            _aboutToDetachEventSubscribers
                .OnlySubscriberAddedOrRemoved += (object sender,
                                                  OnlySubscriberAddedOrRemovedEventArgs
                                                        <EventArgs> args) =>
                    {
                        if (args.SubscriberAddedOrRemoved == OnlySubscriberAddedOrRemoved.Added)
                        {
                            _debuggables.ForEach((function, i) => { function.Detached -= OnDetached; function.Detached += OnDetached; });
                        }
                        else
                        {
                            _debuggables.ForEach(
                                (function, i) => { function.Detached -= OnDetached; function.Detached += OnDetached; });
                        }
                    };
        }        

        /// <summary>
        /// When an underlying aggregatable IDebuggable detaches, we will detach and keep no further state.
        /// </summary>
        private void OnDetached(object sender, EventArgs args)
        {
            // Invoke our event before recording that we've detached, so our subscribers don't miss this event.
            InvokeEventHandlerIfNecessary(_aboutToDetachEventSubscribers, args);
            // The flag is set only after forwarding. Once it is set, queue servicing on the UI
            // thread runs inline instead of being enqueued.
            _detached = true;
        }

        /// <summary>
        /// Invokes an event through the <see cref="_dispatcher"/>, serialized with the other events forwarded
        /// from the aggregated debuggables.
        /// </summary>
        /// <typeparam name="TArgs">The type of event to be emitted. Must be a subclass of <see cref="EventArgs"/></typeparam>
        private void InvokeEventHandlerIfNecessary<TArgs>(LazyInitializedEventSubscriberList<TArgs> subscriberList, TArgs args) 
            where TArgs : EventArgs
        {
            // Forwarded events run through the dispatcher, under the same lock as the other
            // forwarded events. This keeps their order relative to state changes.
            _dispatcher.InvokeIfNecessary(PlatformDispatcher.AsyncOperationAlwaysValid,
                  () =>
                  {
                      // This lock ensures that reentrancy on the dispatcher cannot result in anything but a
                      // queued callback of the emissions we are serializing.
                      lock (_aggregatedDebuggableEventSerializingLock)
                      {
                          EventHandler<TArgs> copyOfHandler;
                          lock (subscriberList)
                          {
                              copyOfHandler = subscriberList.EventHandler;
                          }

                          if (copyOfHandler == null)
                          {
                              return;
                          }
                          copyOfHandler(this, args);
                      }
                  },
                  "InvokeEventHandlerIfNecessary");
        }


        /// <summary>
        /// Handles pre-events from the aggregated debuggables. Pause pre-events are recorded as reservations in the
        /// paused queue; pre-events not involving a state change are forwarded on the UI thread.
        /// </summary>
        private void OnAboutToEmitDebuggingEvent(object sender, AboutToEmitDebugEventEventArgs args)
        {
            bool pausableEvents = false;
            if (args.FutureEventArgs is CurrentStateChangedEventArgs<IDetailedExecutionState> detailedStateChangedArgs)
            {
                pausableEvents = true;
                IDebuggableFunction typedSender = sender as IDebuggableFunction;
                if (typedSender == null)
                {
                    Log.ReportError(3965886419u,
                        "How did we get an IDebuggable.AboutToEmitDebuggingEventEvent not sent by an IDebuggable?");
                }

                // Pre-events are only expected for pause or unpause changes. Any other state
                // change is logged as an error.
                if (detailedStateChangedArgs.NewExecutionState.IsRunningButPaused() ==
                    detailedStateChangedArgs.OldExecutionState.IsRunningButPaused())
                {
                    Log.ReportError(3166724597u,
                                    "How did we get a pre-event for this currentStateChanged event that appears not to involve pause/unpause?");
                }

                // A pause pre-event records a reservation with no stored event.
                // HandleAggregatedItemPausingOrResuming later requires exactly one such
                // reservation per sender and replaces it.
                if (detailedStateChangedArgs.NewExecutionState.IsRunningButPaused() &&
                    !detailedStateChangedArgs.OldExecutionState.IsRunningButPaused())
                {
                    lock (_aggregatedPauseEventsQueue)
                    {
                        _aggregatedPauseEventsQueue.Add(
                            new PausedQueueRecord
                                {
                                    SourceDebuggable = typedSender
                                });
                    }

                    lock (_currentDetailedExecutionStateChangedEventSubscribers)
                    {
                        // Keep a subscriber registered while we're tracking a pause.
                        _currentDetailedExecutionStateChangedEventSubscribers.AddSubscriber(InternalDummySubscriberForCurrentStateChanged);
                    }
                }
            }

            // Pause and resume pre-events are not forwarded here. This aggregator emits its own
            // pre-events when it services its emission queue. Other pre-events are forwarded
            // synchronously on the UI thread. When the operation is canceled, they are dropped.
            if (!pausableEvents)
            {
                CompileHelper.SynchronouslyDoOnUIThread(
                    _activityManager,
                    canceled =>
                    {
                        // This lock ensures that reentrancy on the UI thread cannot result in anything but a
                        // queued callback of the emissions we are serializing.
                        if (!canceled)
                        {
                            lock (_aggregatedDebuggableEventSerializingLock)
                            {
                                EmitAboutToEmitDebuggingEventEvent_BYOArgs(args);
                            }
                        }
                    }, "OnAboutToEmitDebuggingEvent");
            }
        }

        /// <summary>
        /// A dummy function to keep _currentDetailedExecutionStateChangedEventSubscribers.EventHandler not null while we're paused.
        /// </summary>
        private void InternalDummySubscriberForCurrentStateChanged(
            object sender,
            CurrentStateChangedEventArgs<IDetailedExecutionState> currentStateChangedEventArgs)
        {
            // When this is the only subscriber and a pause/unpause arrives, drop the reservations for the sender.
            if (currentStateChangedEventArgs.NewExecutionState.IsRunningButPaused() !=
                currentStateChangedEventArgs.OldExecutionState.IsRunningButPaused())
            {
                // The placeholder is the only subscriber, so nobody outside will see the change.
                // The sender's reservations are dropped so they do not pile up.
                if (_currentDetailedExecutionStateChangedEventSubscribers.GetInvocationList().Length == 1)
                {
                    lock (_aggregatedPauseEventsQueue)
                    {
                        _aggregatedPauseEventsQueue.RemoveAll(record => record.SourceDebuggable == sender);
                    }
                }
            }
        }

        /// <summary>
        /// Emits a pre-event for the given event args using the given bookkeeper.
        /// </summary>
        private void EmitAboutToEmitDebuggingEventEvent(
                EventArgs args,
                IDebuggingPreEventBookkeeper preEventBookkeeper)
        {
            EmitAboutToEmitDebuggingEventEvent_BYOArgs(new AboutToEmitDebugEventEventArgs(args, preEventBookkeeper));
        }

        /// <summary>
        /// Form of EmitAboutToEmitDebuggingEventEvent that works if the caller already has allocated and populated its own
        /// <see cref="AboutToEmitDebugEventEventArgs"/>.
        /// </summary>
        /// <param name="args">The pre-event args to emit.</param>
        private void EmitAboutToEmitDebuggingEventEvent_BYOArgs(AboutToEmitDebugEventEventArgs args)
        {
            Log.Assert(904481878,
                       _activityManager.IsUIThread,
                       "Debugging PreEvents are anticipated to be emitted from DebugAggregator on the UI Thread.");

            bool preEvent_is_a_debuggable_event = args.FutureEventArgs is BreakpointHitEventArgs ||
                                              (args.FutureEventArgs is CurrentStateChangedEventArgs<IDetailedExecutionState> stateChangedEventArgs &&
                                               stateChangedEventArgs.OldExecutionState.IsRunningButPaused() != stateChangedEventArgs.NewExecutionState.IsRunningButPaused());
            if (!preEvent_is_a_debuggable_event)
            {
                Log.ReportErrorInternal(3265376397, "IDebuggableFunction defines PreEvents as appropriate for breakpoint and pause/unpause events.");
            }

            EventHandler<AboutToEmitDebugEventEventArgs> copyOfHandler;
            lock (_aboutToEmitDebugEventLock)
            {
                copyOfHandler = _aboutToEmitDebugEventEventSubscribers;
            }

            if (copyOfHandler != null)
            {
                copyOfHandler(this, args);
            }
        }

        /// <summary>
        /// The central place to handle any time an aggregated <see cref="IAggregatableDebuggable"/> is either going to pause or resume.
        /// </summary>
        private void HandleAggregatedItemPausingOrResuming(IAggregatableDebuggable typedSender, CurrentStateChangedEventArgs<IDetailedExecutionState> args)
        {
            bool aggregatableIsBeingPaused = args.NewExecutionState.IsRunningButPaused();
            // Callers must already hold _aggregatedDebuggableEventSerializingLock, and the args
            // must flip the paused state.
            Log.Assert(2345204612, !(args.OldExecutionState.IsRunningButPaused() == aggregatableIsBeingPaused), "HandleAggregatedItemPausingOrResumeing only handles pausing or resuming.");
            Log.Assert(4174935139, Monitor.IsEntered(_aggregatedDebuggableEventSerializingLock), "HandleAggregatedItemPausingOrResuming is not reentrant, and assumes it is only called by someone who protects it with a lock.");

            lock (_aggregatedPauseEventsQueue)
            {
                if (aggregatableIsBeingPaused)
                {
                    // Notify the other aggregated items that one of them paused.
                    var detailedExecutionStateChangedEventArgs = args as DetailedExecutionStateChangedEventArgs;
                    foreach (var aggregatable in
                        _debuggables.Where(d => d != typedSender))
                    {
                        // Every other aggregated item is told which item paused and why. The
                        // reason defaults when the args are not
                        // DetailedExecutionStateChangedEventArgs.
                        aggregatable.OnAggregatedItemPaused(typedSender, detailedExecutionStateChangedEventArgs?.Reason ?? default(ExecutionStateChangeReason));
                    }

                    Predicate<PausedQueueRecord> sameSourceDebuggableAsCurrentEventAndHasNoReceivedResumeButAwaitingOtherResumesComplete =
                        record => record.SourceDebuggable == typedSender && record.ResumeHelperState != ResumeHelperState.ReceivedResumeEventAndAwaitingOtherResumesComplete;

                    // Remove expected reservation for this paused event from the queue.
                    int numberOfPreEventsTypedSender = _aggregatedPauseEventsQueue.RemoveAll(sameSourceDebuggableAsCurrentEventAndHasNoReceivedResumeButAwaitingOtherResumesComplete);
                    AssertInternal(numberOfPreEventsTypedSender > 0, "How did we get a paused event from an aggregated IDebuggable without a reservation caused by it's pre-event?");
                    AssertInternal(numberOfPreEventsTypedSender < 2, "How did we get a second paused event from an aggregated IDebuggable without an intervening resumed event?");

                    // Emitted stays false until EmitCurrentDetailedStateChangedEvent actually
                    // delivers the event. New subscribers only replay pauses that went out.
                    args.Emitted = false;

                    _aggregatedPauseEventsQueue.Add(
                        new PausedQueueRecord()
                            {
                                SourceDebuggable = typedSender,
                                StoredPauseEvent = args
                            });

                    // Only the first stored pause is emitted.
                    if (_aggregatedPauseEventsQueue.Count(queueRecord => queueRecord.StoredPauseEvent != null) == 1)
                    {
                        ScheduleEmitCurrentDetailedStateChangedEvent(args);
                    }
                }
                else
                {
                    if (_aggregatedPauseEventsQueue.Count() == 0)
                    {
                        Log.ReportErrorInternal(1226888310, "How did we get a resumed event with no preceding paused event?");
                        return;
                    }

                    // Only the head of the queue is the pause subscribers currently see, so only
                    // its resume is emitted. A resume from any other item silently drops that
                    // item's record.
                    if (_aggregatedPauseEventsQueue.First().SourceDebuggable.Equals(typedSender))
                    {
                        // During an aggregate ResumeAsync, the head's resume is held back. This
                        // avoids a burst of resume, pause, resume events while the remaining items
                        // resume one by one.
                        if (_aggregatedPauseEventsQueue.First().ResumeHelperState == ResumeHelperState.ExpectsAResumeEvent)
                        {
                            // Wait for the other resumes before emitting this one.
                            _aggregatedPauseEventsQueue.First().ResumeHelperState = ResumeHelperState.ReceivedResumeEventAndAwaitingOtherResumesComplete;
                            _aggregatedPauseEventsQueue.First().StoredUnpauseEvent = args;
                        }
                        else
                        {
                            // Remove resumed event from the queue.
                            _aggregatedPauseEventsQueue.RemoveAt(0);

                            ScheduleEmitCurrentDetailedStateChangedEvent(args);

                            if (_aggregatedPauseEventsQueue.Any() == true)
                            {
                                // Restore a paused state for the next paused item.
                                ScheduleEmitCurrentDetailedStateChangedEvent(_aggregatedPauseEventsQueue.First().StoredPauseEvent);
                            }
                        }
                    }
                    else
                    {
                        // Remove the paused records of this sender from the queue.
                        int numberEventsRemoved = _aggregatedPauseEventsQueue.RemoveAll(record => record.SourceDebuggable == typedSender);
                        AssertInternal( numberEventsRemoved > 0, "How did we get a resume event without a preceding pause event?");
                        AssertInternal(numberEventsRemoved < 2, "How did we end up with multiple paused events from this IDebuggable without an interceding resume event?");
                    }

                    if (_aggregatedPauseEventsQueue.Any() && _aggregatedPauseEventsQueue.First().ResumeHelperState == ResumeHelperState.ReceivedResumeEventAndAwaitingOtherResumesComplete)
                    {
                        // Emit the stored resume once no other item is still expected to resume.
                        if (_aggregatedPauseEventsQueue.Any((record) => record.ResumeHelperState == ResumeHelperState.ExpectsAResumeEvent) == false)
                        {
                            PausedQueueRecord recordWeAreUnpausing = _aggregatedPauseEventsQueue.First();
                            _aggregatedPauseEventsQueue.RemoveAt(0);
                            ScheduleEmitCurrentDetailedStateChangedEvent(recordWeAreUnpausing.StoredUnpauseEvent);

                            if (_aggregatedPauseEventsQueue.Any())
                            {
                                // Restore a paused state for the next paused item.
                                ScheduleEmitCurrentDetailedStateChangedEvent(_aggregatedPauseEventsQueue.First().StoredPauseEvent);
                            }
                        }
                    }

                    // When nothing is tracked any more, the placeholder subscriber taken for
                    // pauses is released.
                    if (!_aggregatedPauseEventsQueue.Any())
                    {
                        _currentDetailedExecutionStateChangedEventSubscribers.RemoveSubscriber(InternalDummySubscriberForCurrentStateChanged);
                    }
                }
            }
        }

        private void OnBreakpointHit(object sender, BreakpointHitEventArgs args)
        {
            InvokeEventHandlerIfNecessary(_breakpointHitEventSubscribers, args);
        }

        private void OnExecutionPausedForHighlightExecution(object sender, ExecutionPausedForHighlightExecutionEventArgs args)
        {
            lock (_aggregatedDebuggableEventSerializingLock)
            {
                // Try/finally so that if handlers throw, the number of outstanding done-messages can still go to 0, otherwise we will deadlock.
                try
                {
                    Delegate[] subscribers;
                    lock (_highlightExecutionStepEventSubscribers)
                    {
                        subscribers = _highlightExecutionStepEventSubscribers.GetInvocationList();
                    }

                    if (subscribers != null)
                    {
                        foreach (Delegate subscriber in subscribers)
                        {
                            EventHandler<ExecutionPausedForHighlightExecutionEventArgs> typedSubscriber =
                                (EventHandler<ExecutionPausedForHighlightExecutionEventArgs>) subscriber;
                            // Each subscriber gets its own expected done message, counted before
                            // it is invoked. The finally block releases the count held on entry,
                            // even if a handler throws.
                            args.Bookkeeper.IncrementExpectedDoneMessagesCount();
                            typedSubscriber(this, args);
                        }
                    }
                }
                finally
                {
                    args.Bookkeeper.DoneHandlingExecutionHighlighting();
                }
            }
        }

        /// <summary>
        /// Evaluates a collection (expected to be a complete list) of the last seen detailed execution state change event from each aggregated debuggable to choose which should be forwarded outward.
        /// This should be called just after reception of an event from some aggregated debuggable.
        /// </summary>
        /// <param name="stateChangedEvents">A collection of the last reported executions state from each debuggable.</param>
        /// <returns>The most relevant event from the collection, according to the algorithm here.</returns>
        private CurrentStateChangedEventArgs<IDetailedExecutionState> MostSevereExecutionStateChangeEvent(
            IEnumerable<CurrentStateChangedEventArgs<IDetailedExecutionState>> stateChangedEvents)
        {
            CurrentStateChangedEventArgs<IDetailedExecutionState> mostSevereStateChangeEvent = null;
            // An empty collection returns null. Callers pass the map values, which hold one entry
            // per debuggable, and the constructor rejects an empty set.
            if (stateChangedEvents.Any())
            {
                mostSevereStateChangeEvent = stateChangedEvents.First();
                foreach (var newStateChange in stateChangedEvents.Skip(1))
                {
                    // Once the current pick is stale, the loop stops, so a stale entry anywhere
                    // makes the result stale.
                    if (mostSevereStateChangeEvent is DenotesStale)
                    {
                        // A stale entry wins over everything else.
                        break;
                    }

                    // The tie-break order is: non-idle over idle, then running, then running at
                    // top level, then paused over running. The first rule that applies replaces
                    // the pick. Otherwise a later stale entry replaces it.
                    if (mostSevereStateChangeEvent.NewExecutionState.IsIdle() &&
                        !newStateChange.NewExecutionState.IsIdle())
                    {
                        // Prefer a non-idle state over an idle one.
                        mostSevereStateChangeEvent = newStateChange;
                    }
                    else if (!mostSevereStateChangeEvent.NewExecutionState.IsRunning() &&
                             newStateChange.NewExecutionState.IsRunning())
                    {
                        // Prefer a running state.
                        mostSevereStateChangeEvent = newStateChange;
                    }
                    else if (!mostSevereStateChangeEvent.NewExecutionState.IsRunningTopLevel() &&
                             newStateChange.NewExecutionState.IsRunningTopLevel())
                    {
                        // Prefer a state running at the top level.
                        mostSevereStateChangeEvent = newStateChange;
                    }
                    else if (mostSevereStateChangeEvent.NewExecutionState.IsRunning() &&
                             newStateChange.NewExecutionState.IsRunningButPaused())
                    {
                        // Prefer a paused state over a running one.
                        mostSevereStateChangeEvent = newStateChange;
                    }
                    else if ((newStateChange is DenotesStale))
                    {
                        mostSevereStateChangeEvent = newStateChange;
                    }
                }
            }

            return mostSevereStateChangeEvent;
        }

        /// <summary>
        /// Returns the aggregated <see cref="IDebuggableFunction"/> of the first record in <see cref="_aggregatedPauseEventsQueue"/> that holds a paused event.
        /// </summary>
        private IDebuggableFunction CurrentPausedDebugger
        {
            get
            {
                lock (_aggregatedPauseEventsQueue)
                {
                    // The first record with a stored pause is the one whose pause was emitted
                    // outward. Reservations that are still waiting for their pause event are
                    // skipped.
                    return  _aggregatedPauseEventsQueue.FirstOrDefault(record => record.StoredPauseEvent != null)?.SourceDebuggable;
                }
            }
        }

        /// <summary>
        /// Handles a detailed execution state change of an aggregated debuggable and forwards the most severe state change
        /// across the set of aggregated debuggable functions.
        /// </summary>
        private void OnCurrentDetailedExecutionStateChanged(object sender, CurrentStateChangedEventArgs<IDetailedExecutionState> args)
        {
            lock (_aggregatedDebuggableEventSerializingLock)
            {
                var typedSender = sender as IAggregatableDebuggable;
                Log.AssertIsNotNull(1643430476u, typedSender, "How did an IDebuggableFunction emit an event without itself as the sender?");

                CurrentStateChangedEventArgs<IDetailedExecutionState> detailedStateChangedBeforeUpdate = null;
                if (args.NewExecutionState.IsRunningButPaused() == args.OldExecutionState.IsRunningButPaused())
                {
                    // The aggregate severity is taken before the update only for changes that are
                    // not pause or unpause. The result is compared afterwards to decide whether
                    // the outward state changed.
                    detailedStateChangedBeforeUpdate = MostSevereExecutionStateChangeEvent(_debuggableToLastReportedStateChange.Values);
                }

                // The sender's entry is recorded before any pause or resume handling, so later
                // severity evaluations and new subscribers see it.
                _debuggableToLastReportedStateChange[typedSender] = args;

                if (args.NewExecutionState.IsRunningButPaused() != args.OldExecutionState.IsRunningButPaused())
                {
                    HandleAggregatedItemPausingOrResuming(typedSender, args);
                    return;
                }

                var detailedStateOnFirstUpdateAfter = MostSevereExecutionStateChangeEvent(_debuggableToLastReportedStateChange.Values);
                // While any debuggable is still stale, nothing is emitted. That happens at
                // construction, or after the first subscriber is added or the last one removed.
                if (detailedStateOnFirstUpdateAfter is DenotesStale)
                {
                    // We don't yet know the state of every debuggable.
                    return;
                }

                // Determine if this is the event we should emit.
                CurrentStateChangedEventArgs<IDetailedExecutionState> argsToEmit = null;
                // A stale "before" means this is the first fully known state. The aggregate is
                // emitted rather than the sender's own args.
                if (detailedStateChangedBeforeUpdate is DenotesStale)
                {
                    argsToEmit = detailedStateOnFirstUpdateAfter;
                }
                else if (!EasyDetailedExecutionStateEquality.ReportsSameExecutionState(detailedStateChangedBeforeUpdate.NewExecutionState, detailedStateOnFirstUpdateAfter.NewExecutionState))
                {
                    // If the most severe event has changed, then this becomes the event we pass on.
                    argsToEmit = args;
                }
                if (argsToEmit != null)
                {
                    ScheduleEmitCurrentDetailedStateChangedEvent(argsToEmit);
                }

                // Determine whether all aggregated debuggables just stopped running.
                bool noDebuggableBelieveswePaused;
                // With no reliable previous aggregate, the code infers that everything just
                // stopped. That requires no debuggable still running and at least one whose last
                // change left the running state.
                if (detailedStateChangedBeforeUpdate is DenotesStale)
                {
                    noDebuggableBelieveswePaused = !_debuggableToLastReportedStateChange.Values.Any(eventArgs => eventArgs.NewExecutionState.IsRunning()) &&
                                                   _debuggableToLastReportedStateChange.Values.Any(eventArgs => !eventArgs.NewExecutionState.IsRunning() && eventArgs.OldExecutionState.IsRunning());
                }
                else
                {
                    noDebuggableBelieveswePaused = detailedStateChangedBeforeUpdate.NewExecutionState.IsRunning() &&
                                                   !detailedStateOnFirstUpdateAfter.NewExecutionState.IsRunning();
                }

                if (noDebuggableBelieveswePaused)
                {
                    AssertInternal(_aggregatedPauseEventsQueue.Count == 0, "How does this DebugAggregator think nothing is running if the aggregated paused queue isn't empty?");
                    // Nothing is running anymore, so make sure no debuggable is left paused.
                    NationalInstruments.Core.AsyncHelpers.IgnoreAwait(ResumeAsync(),"OnCurrentDetailedExecutionStateChanged");
                }
            }
        }

        /// <summary>
        /// Raised when an underlying aggregatable <see cref="IDebuggableFunction"/> detaches, which this debuggable function will also do when that occurs.
        /// </summary>
        public event EventHandler<EventArgs> Detached
        {
            add
            {
                lock (_aboutToDetachEventSubscribers)
                {
                    _aboutToDetachEventSubscribers.AddSubscriber(value);
                }
            }

            remove
            {
                lock (_aboutToDetachEventSubscribers)
                {
                    _aboutToDetachEventSubscribers.RemoveSubscriber(value);
                }
            }
        }

        /// <summary>
        /// Enqueues a detailed state change to be emitted and schedules servicing of the queue when a new record was added.
        /// </summary>
        private void ScheduleEmitCurrentDetailedStateChangedEvent(CurrentStateChangedEventArgs<IDetailedExecutionState> args)
        {
            // One servicing call is scheduled per record added. A quash or a reuse of a quashed
            // record adds no record, so it schedules nothing. This keeps calls and records
            // one-to-one.
            if (ScheduleEmitCurrentDetailedStateChangedEvent_EnqueueEventToBeEmitted(args))
            {
                ScheduleEmitCurrentDetailedStateChangedEvent_ScheduleUIThreadTaskToServiceQueueElement(1);
            }
        }

        /// <summary>
        /// Adds the event to <see cref="_detailedStateChangedEmissionsQueue"/>. An event that reverses the last queued
        /// event quashes it, and a quashed last record is reused for the new event.
        /// </summary>
        /// <returns>True if a new record was added to the queue.</returns>
        private bool ScheduleEmitCurrentDetailedStateChangedEvent_EnqueueEventToBeEmitted(CurrentStateChangedEventArgs<IDetailedExecutionState> args)
        {
            bool scheduleEmitCurrentDetailedStateChangedEvent_HadFirstEventInQueue = false;
            lock (_detailedStateChangedEmissionsQueue)
            {
                bool mostRecentEventQueuedIsSymmetricToNewEvent = false;
                int queueCount = _detailedStateChangedEmissionsQueue.Count;
                if (queueCount >= 1)
                {
                    CurrentStateChangedEventArgs<IDetailedExecutionState> lastEnqueuedArgs = _detailedStateChangedEmissionsQueue.Last().StoredDetailedStateChangedEvent;
                    mostRecentEventQueuedIsSymmetricToNewEvent = ShouldCollapseAdjacentStateChange(args, lastEnqueuedArgs);
                }

                if (mostRecentEventQueuedIsSymmetricToNewEvent)
                {
                    // The new event undoes the last queued one, so quash the last queued one.
                    AssertInternal(_detailedStateChangedEmissionsQueue.Last().EverEmittedPreEvent == false, "How are we quashing an event with pre-events?");
                    AssertInternal(_detailedStateChangedEmissionsQueue.Last().NumberOfDeferredServicingCalls == 0, "How are we quashing an event that ever managed to defer servicing calls?");
                    // Example: running to idle is queued, then idle to running arrives. The two
                    // cancel out, so the queued record becomes stale and nothing is emitted for
                    // either. The record stays in place so its scheduled servicing call still has
                    // an entry to consume.
                    _detailedStateChangedEmissionsQueue.Last().StoredDetailedStateChangedEvent = DenotesStale.Stale;
                }
                else if (_detailedStateChangedEmissionsQueue.Count >= 1 &&
                         _detailedStateChangedEmissionsQueue.Last().StoredDetailedStateChangedEvent is DenotesStale)
                {
                    // Reuse the storage of a quashed record.
                    AssertInternal(_detailedStateChangedEmissionsQueue.Last().EverEmittedPreEvent == false, "How are we reusing storage for an event with pre-events?");
                    AssertInternal(_detailedStateChangedEmissionsQueue.Last().NumberOfDeferredServicingCalls == 0, "How are we reusing storage for an event that ever managed to defer servicing calls?");
                    // A stale last record can be refilled because it has not been serviced yet and
                    // still has its own pending call. This is why no new call is scheduled here.
                    _detailedStateChangedEmissionsQueue.Last().StoredDetailedStateChangedEvent = args;
                }
                else
                {
                    _detailedStateChangedEmissionsQueue.Add(
                        new DetailedStateChangedEventQueueRecord(args));
                    scheduleEmitCurrentDetailedStateChangedEvent_HadFirstEventInQueue = true;
                }
            }
            return scheduleEmitCurrentDetailedStateChangedEvent_HadFirstEventInQueue;
        }

        /// <summary>
        /// Returns true if and only if neither event involves a pause, both are running state changes without a change of
        /// reservation, and the new event reverses the last enqueued one.
        /// </summary>
        private bool ShouldCollapseAdjacentStateChange(
                CurrentStateChangedEventArgs<IDetailedExecutionState> args,
                CurrentStateChangedEventArgs<IDetailedExecutionState> lastEnqueuedArgs)
        {
            // Pause or unpause changes are never collapsed, because each one must go out with its
            // pre-event and in order.
            if (args.OldExecutionState.IsRunningButPaused() ||
                args.NewExecutionState.IsRunningButPaused() ||
                lastEnqueuedArgs.OldExecutionState.IsRunningButPaused() ||
                lastEnqueuedArgs.NewExecutionState.IsRunningButPaused())
            {
                return false;
            }

            // Check whether we're running and whether we're reserved.
            bool oldEventToNewEventIsARunningStateChange = args.OldExecutionState.IsRunning() != args.NewExecutionState.IsRunning() 
                && args.OldExecutionState.IsReserved() == args.NewExecutionState.IsReserved();
            bool lastOldEventToLastNewEventIsARunningStateChange = lastEnqueuedArgs.OldExecutionState.IsRunning() != lastEnqueuedArgs.NewExecutionState.IsRunning()
                && lastEnqueuedArgs.OldExecutionState.IsReserved() == lastEnqueuedArgs.NewExecutionState.IsReserved();
            if (!oldEventToNewEventIsARunningStateChange || !lastOldEventToLastNewEventIsARunningStateChange)
            {
                return false;
            }

            bool mostRecentEventQueuedIsSymmetricToNewEvent = args.OldExecutionState.IsRunning()== lastEnqueuedArgs.NewExecutionState.IsRunning()
                && args.NewExecutionState.IsRunning() == lastEnqueuedArgs.OldExecutionState.IsRunning();

            return mostRecentEventQueuedIsSymmetricToNewEvent;
        }

        /// <summary>
        /// Schedules the given number of calls to <see cref="ScheduleEmitCurrentDetailedStateChangedEvent_ServiceEmissionsQueue"/>.
        /// </summary>
        private void ScheduleEmitCurrentDetailedStateChangedEvent_ScheduleUIThreadTaskToServiceQueueElement(int numberOfCallsToSchedule)
        {
            for (int i = 0; i < numberOfCallsToSchedule; i++)
            {
                // After detaching on the UI thread, the queue is serviced inline. In every other
                // case it is enqueued on the activity manager, which runs
                // ScheduleEmitCurrentDetailedStateChangedEvent_ServiceEmissionsQueue on the UI
                // thread.
                if (_detached && _activityManager.IsUIThread)
                {
                    ScheduleEmitCurrentDetailedStateChangedEvent_ServiceEmissionsQueue();
                }
                else
                {
                    _activityManager.Enqueue(
                        new BasicActivity(
                            ActivityResourceAffinities.BlocksActivityManager,
                            AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority,
                            "DebugAggregrator.OnExecutionPausedOrResumed",
                            () => true,
                            ScheduleEmitCurrentDetailedStateChangedEvent_ServiceEmissionsQueue));
                }
            }
        }

        /// <summary>
        /// Services the first record of <see cref="_detailedStateChangedEmissionsQueue"/>. Events not involving a pause are emitted
        /// directly; pause/unpause events first emit a pre-event through <see cref="EmitAboutToEmitDebuggingEventEvent"/> and are
        /// emitted once the pre-event is done. Calls made while a pre-event is pending are deferred.
        /// </summary>
        private void ScheduleEmitCurrentDetailedStateChangedEvent_ServiceEmissionsQueue()
        {
            Log.Assert(1627959524, _activityManager.IsUIThread, "This function should only be called on the UI Thread.");

            CurrentStateChangedEventArgs<IDetailedExecutionState> emitThese = null;
            bool emitWithoutPreEvent = false;
            bool emitPreEvent = false;

            lock (_detailedStateChangedEmissionsQueue)
            {
                if (_detailedStateChangedEmissionsQueue.Count == 0)
                {
                    Log.ReportErrorInternal(623491949,
                        "How have we gotten a mismatch between count of UIThread tasks and entries in _detailedStateChangedEmissionsQueue?");
                    return;
                }

                DetailedStateChangedEventQueueRecord detailedStateChangeRecord = _detailedStateChangedEmissionsQueue[0];
                // A quashed record still owns the one servicing call that was scheduled when it
                // was added. This call consumes it without emitting anything.
                if (detailedStateChangeRecord.StoredDetailedStateChangedEvent is DenotesStale)
                {
                    // Quashed events are dropped.
                    _detailedStateChangedEmissionsQueue.RemoveAt(0);
                    return;
                }

                if (detailedStateChangeRecord.StoredDetailedStateChangedEvent.OldExecutionState.IsRunningButPaused() == detailedStateChangeRecord.StoredDetailedStateChangedEvent.NewExecutionState.IsRunningButPaused())
                {
                    emitWithoutPreEvent = true;
                }
                else
                {
                    // A second servicing call for a record whose pre-event is still pending must
                    // not emit it again. The call is counted and replayed by
                    // ScheduleEmitCurrentDetailedStateChangedEvent_BookkeeperDoneDelayingEmissionsQueue.
                    if (detailedStateChangeRecord.EverEmittedPreEvent)
                    {
                        // The pre-event is still pending; service this call after it is done.
                        detailedStateChangeRecord.NumberOfDeferredServicingCalls += 1;
                        return;
                    }

                    detailedStateChangeRecord.EverEmittedPreEvent = true;
                    emitThese = detailedStateChangeRecord.StoredDetailedStateChangedEvent;
                    emitPreEvent = true;
                }

                if (emitWithoutPreEvent)
                {
                    emitThese = detailedStateChangeRecord.StoredDetailedStateChangedEvent;
                    _detailedStateChangedEmissionsQueue.RemoveAt(0);
                }
            }

            if (emitPreEvent)
            {
                var bookKeeper = new SimpleDebuggingPreEventBookkeeper(() =>
                {
                    _activityManager.Enqueue(
                        new BasicActivity(
                            ActivityResourceAffinities.BlocksActivityManager,
                            AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority,
                            "DebugAggregrator.ScheduleEmitCurrentDetailedStateChangedEvent_BookkeeperDoneDelayingEmissionsQueue",
                            () => true,
                            ScheduleEmitCurrentDetailedStateChangedEvent_BookkeeperDoneDelayingEmissionsQueue));
                });

                // This count is taken before emitting so the bookkeeper cannot reach zero, and
                // enqueue the finishing step, while subscribers are still being invoked.
                bookKeeper.IncrementExpectedDoneMessagesCount();
                EmitAboutToEmitDebuggingEventEvent(emitThese, bookKeeper);
                // Only the count added just above is outstanding, so no subscriber took a count of
                // its own. The queue is then finished synchronously instead of waiting for a done
                // callback. Example: two subscribers each increment, the count is 3, and this
                // branch is skipped.
                if (bookKeeper.NumberDoneMessagesStillOutstanding == 1)
                {
                    ScheduleEmitCurrentDetailedStateChangedEvent_BookkeeperDoneDelayingEmissionsQueue();
                    return;
                }

                // This releases the count taken before emitting. The bookkeeper's callback
                // enqueues the finishing step once the subscribers' counts also reach zero.
                bookKeeper.DoneHandlingPreEvent();
                return;
            }

            if (emitWithoutPreEvent)
            {
                EmitCurrentDetailedStateChangedEvent(emitThese);
            }
        }

        /// <summary>
        /// Emits the first record of <see cref="_detailedStateChangedEmissionsQueue"/> once its pre-event is done and
        /// reschedules the servicing calls that were deferred meanwhile.
        /// </summary>
        private void ScheduleEmitCurrentDetailedStateChangedEvent_BookkeeperDoneDelayingEmissionsQueue()
        {
            DetailedStateChangedEventQueueRecord recordForPreEvent;
            lock (_detailedStateChangedEmissionsQueue)
            {
                // The pre-event record stays at the head until this point, because servicing never
                // removes a record whose pre-event was emitted. First() therefore still refers to
                // it.
                recordForPreEvent = _detailedStateChangedEmissionsQueue.First();
                _detailedStateChangedEmissionsQueue.RemoveAt(0);
            }

            AssertInternal(!(recordForPreEvent.StoredDetailedStateChangedEvent is DenotesStale), "How are we done handling pre-events for an enqueued item that was quashed?");
            AssertInternal(recordForPreEvent.EverEmittedPreEvent, "How are we done handling pre-events for an item that claims to have never kicked off a pre-event?");
            EmitCurrentDetailedStateChangedEvent(recordForPreEvent.StoredDetailedStateChangedEvent);
            // The deferred calls are rescheduled only after the record is removed, so they service
            // the records behind it. Each record queued while the pre-event was pending got
            // exactly one call.
            ScheduleEmitCurrentDetailedStateChangedEvent_ScheduleUIThreadTaskToServiceQueueElement(recordForPreEvent.NumberOfDeferredServicingCalls);
        }

        /// <summary>
        /// Emits the detailed state change to the subscribers.
        /// </summary>
        /// <remarks>
        /// DO NOT TOUCH _detailedStateChangedEmissionsQueue
        /// </remarks>
        private void EmitCurrentDetailedStateChangedEvent(CurrentStateChangedEventArgs<IDetailedExecutionState> args)
        {
            EventHandler<CurrentStateChangedEventArgs<IDetailedExecutionState>> copyOfHandler;
            lock (_currentDetailedExecutionStateChangedEventSubscribers)
            {
                copyOfHandler = _currentDetailedExecutionStateChangedEventSubscribers.EventHandler;
            }

            if (copyOfHandler != null)
            {
                copyOfHandler(this, args);
                args.Emitted = true;
            }
        }

        /// <summary>
        /// Forwards probe data to subscribers under the serializing lock.
        /// </summary>
        private void OnProbeDataAvailable(object sender, ProbeHitEventArgs args)
        {
            lock (_aggregatedDebuggableEventSerializingLock)
            {
                EventHandler<ProbeHitEventArgs> copyOfHandler;
                lock (_probeDataAvailableEventSubscribers)
                {
                    copyOfHandler = _probeDataAvailableEventSubscribers.EventHandler;
                }

                if (copyOfHandler != null)
                {
                    copyOfHandler(this, args);
                }
            }
        }

        #endregion

        #region High-Level Debugging

        /// <summary>
        /// Returns whether the given high-level debugger can step in, over or out by one level.
        /// </summary>
        private bool CanSingleStep(IHighLevelDebugger highLevelDebugger, Definition self)
        {
            // A step out counts here only when it is a single level.
            return highLevelDebugger.CanStepIn(self) || highLevelDebugger.CanStepOver(self) || highLevelDebugger.CanStepOut(self, 1); 
        }

        /// <summary>
        /// Only the children of a debuggable function that can be high-level debugged support stepping
        /// </summary>
        public bool CanStepIn(Definition self)
        {
            IHighLevelDebugger highLevelDebugger = this.CurrentPausedDebugger as IHighLevelDebugger; 

            if (highLevelDebugger == null)
            {
                return false;
            }

            return this.CanSingleStep(highLevelDebugger, self);
        }

        public void PrepareForStepIn(Definition self)
        {
            foreach (IHighLevelDebugger function in _debuggables.OfType<IHighLevelDebugger>())
            {
                function.PrepareForStepIn(self);
            }
        }

        public void PrepareForStepOver(Definition self)
        {
            foreach (IHighLevelDebugger function in _debuggables.OfType<IHighLevelDebugger>())
            {
                function.PrepareForStepOver(self);
            }
        }

        public void PrepareForStepOut(Definition self)
        {
            foreach (IHighLevelDebugger function in _debuggables.OfType<IHighLevelDebugger>())
            {
                function.PrepareForStepOut(self);
            }
        }

        /// <summary>
        /// Steps Into the highlevel node after self, unless there is no such node to step into, then step over, unless
        /// there is no valid node left to step over, then step out. Prepares all children for stepping into first.
        /// </summary>
        /// <param name="self">The definition being stepped.</param>
        public void StepIn(Definition self)
        {
            IHighLevelDebugger highLevelDebugger = this.CurrentPausedDebugger as IHighLevelDebugger;

            if (highLevelDebugger == null)
            {
                return;
            }

            // All children are prepared before stepping, so any of them may end up being the one
            // that runs.
            this.PrepareForStepIn(self);
            IDebuggableFunction activeDebugger = (IDebuggableFunction)highLevelDebugger;

            // If a child function not at the head of the queue is in a position to be highlevel debugged, move there instead
            IEnumerable<IHighLevelDebugger> highLevelDebuggers = this._debuggables.OfType<IHighLevelDebugger>();
            // The paused child is preferred. If it cannot step in, the first child that can is
            // used.
            IHighLevelDebugger stepInTarget = highLevelDebugger.CanStepIn(self) ? highLevelDebugger : highLevelDebuggers.FirstOrDefault(hld => hld.CanStepIn(self));
            
            if (stepInTarget != null)
            {
                stepInTarget.StepIn(self);
                // When a different child is the step-in target, the paused child is stepped over
                // so that it does not stay parked while the target runs.
                if ((object)stepInTarget != activeDebugger)
                {
                    highLevelDebugger.StepOver(self);
                }
                return;
            }

            if (highLevelDebugger.CanStepOver(self))
            {
                highLevelDebugger.StepOver(self); 
                return;
            }

            if (highLevelDebugger.CanStepOut(self, 1))
            {
                highLevelDebugger.StepOut(self, 1);
            }
        }

        /// <summary>
        /// Only the children of a debuggable function that can be high-level debugged support stepping
        /// </summary>
        /// <remarks>
        /// See <see cref="CanSingleStep(IHighLevelDebugger, Definition)"/>
        /// </remarks>
        public bool CanStepOver(Definition self)
        {
            IHighLevelDebugger highLevelDebugger = this.CurrentPausedDebugger as IHighLevelDebugger;
            if (highLevelDebugger == null)
            {
                return false;
            }
            return this.CanSingleStep(highLevelDebugger, self);
        }

        public void StepOver(Definition self)
        {
            IHighLevelDebugger highLevelDebugger = this.CurrentPausedDebugger as IHighLevelDebugger;
            if (highLevelDebugger == null)
            {
                return;
            }

            this.PrepareForStepOver(self);
           
            if (highLevelDebugger.CanStepOver(self))
            {
                highLevelDebugger.StepOver(self);
                return;
            }

            if (highLevelDebugger.CanStepOut(self, 1))
            {
                highLevelDebugger.StepOut(self, 1);
            }
        }
 
        /// <summary>
        /// Only the children of a debugger function that can be high-level debugged support stepping
        /// </summary>
        public bool CanStepOut(Definition self, int levels)
        {
            IHighLevelDebugger highLevelDebugger = this.CurrentPausedDebugger as IHighLevelDebugger;
            if (highLevelDebugger == null)
            {
                return false;
            }

            return highLevelDebugger.CanStepOut(self, levels);
        }
        
        public void StepOut(Definition self, int levels)
        {
            IHighLevelDebugger highLevelDebugger = this.CurrentPausedDebugger as IHighLevelDebugger;
            if (highLevelDebugger == null)
            {
                return;
            }

            this.PrepareForStepOut(self);

            if (highLevelDebugger.CanStepOut(self, levels))
            {
                highLevelDebugger.StepOut(self, levels);
            }    
        }

        public IEnumerable<string> GetScopeNames(Definition self)
        {
            IHighLevelDebugger highLevelDebugger = this.CurrentPausedDebugger as IHighLevelDebugger;
            if (highLevelDebugger == null)
            {
                return null;
            }

            return highLevelDebugger.GetScopeNames(self);
        }

        #endregion
        #region IDebuggable events
        
        /// <summary>
        /// Raised before a breakpoint or pause/unpause event is emitted by this aggregator.
        /// </summary>
        public event EventHandler<AboutToEmitDebugEventEventArgs> AboutToEmitDebugEvent
        {
            add
            {
                lock (_aboutToEmitDebugEventLock)
                {
                    this._aboutToEmitDebugEventEventSubscribers += value;
                }
            }

            remove
            {
                lock (_aboutToEmitDebugEventLock)
                {
                    this._aboutToEmitDebugEventEventSubscribers -= value;
                }
            }
        }

        /// <summary>
        /// Raised when the aggregated detailed execution state changes. A new subscriber added while others exist
        /// receives the last emitted state.
        /// </summary>
        public event EventHandler<CurrentStateChangedEventArgs<IDetailedExecutionState>> CurrentDetailedExecutionStateChanged
        {
            add
            {
                lock (_aggregatedDebuggableEventSerializingLock)
                {
                    lock (_currentDetailedExecutionStateChangedEventSubscribers)
                    {
                        lock (_aggregatedPauseEventsQueue)
                        {
                            // Check to see if there were already other subscribers, to implement CreateForNewSubscriber.
                            bool haveExistingSubscribers = _currentDetailedExecutionStateChangedEventSubscribers.HasAnySubscribers;

                            _currentDetailedExecutionStateChangedEventSubscribers.AddSubscriber(value);

                            if (haveExistingSubscribers)
                            {
                                CurrentStateChangedEventArgs<IDetailedExecutionState> paused = null;

                                // Prefer the last emitted pause that has not been resumed.
                                var lastPausedEvent = _aggregatedPauseEventsQueue.FirstOrDefault((record) => record.StoredPauseEvent != null && record.StoredPauseEvent.Emitted == true && record.StoredUnpauseEvent == null);
                                if (lastPausedEvent != null)
                                {
                                    paused = lastPausedEvent.StoredPauseEvent;
                                }
                                else
                                {
                                    // Without such a pause, the current aggregate state is
                                    // replayed, but only if it has been emitted and every
                                    // debuggable has reported.
                                    var mostSevereCurrentEvent = this.MostSevereExecutionStateChangeEvent(this._debuggableToLastReportedStateChange.Values);
                                    if (!(mostSevereCurrentEvent is DenotesStale) && mostSevereCurrentEvent.Emitted)
                                    {
                                        paused = mostSevereCurrentEvent;
                                    }
                                }

                                // Emit the current state only to the new subscriber.
                                if (paused != null)
                                {
                                    // The replay goes to the new subscriber alone, while all three
                                    // locks are held, so no other emission can interleave with it.
                                    value(this, paused.CreateForNewSubscriber());
                                }
                            }
                        }
                    }
                }
            }

            remove
            {
                lock (_currentDetailedExecutionStateChangedEventSubscribers)
                {
                    _currentDetailedExecutionStateChangedEventSubscribers.RemoveSubscriber(value);
                }
            }
        }

        public event EventHandler<BreakpointHitEventArgs> BreakpointHit
        {
            add
            {
                lock (_breakpointHitEventSubscribers)
                {
                    _breakpointHitEventSubscribers.AddSubscriber(value);
                }
            }

            remove
            {
                lock (_breakpointHitEventSubscribers)
                {
                    _breakpointHitEventSubscribers.RemoveSubscriber(value);
                }
            }
        }

        public event EventHandler<ExecutionPausedForHighlightExecutionEventArgs> ExecutionPausedForHighlightExecution
        {
            add
            {
                lock (_highlightExecutionStepEventSubscribers)
                {
                    _highlightExecutionStepEventSubscribers.AddSubscriber(value);
                }
            }

            remove
            {
                lock (_highlightExecutionStepEventSubscribers)
                {
                    _highlightExecutionStepEventSubscribers.RemoveSubscriber(value);
                }
            }
        }

        public event EventHandler<ProbeHitEventArgs> ProbeDataAvailable
        {
            add
            {
                lock (_probeDataAvailableEventSubscribers)
                {
                    _probeDataAvailableEventSubscribers.AddSubscriber(value);
                }
            }

            remove
            {
                lock (_probeDataAvailableEventSubscribers)
                {
                    _probeDataAvailableEventSubscribers.RemoveSubscriber(value);
                }
            }
        }

        #endregion

        #region IDebuggable Properties

        public DebugState CurrentDebugState
        {
            get
            {
                var result = this._debuggables.Length > 0 ? ((IDebuggableFunction)this._debuggables[0]).CurrentDebugState : default(DebugState);
                for (int i = 1; i < this._debuggables.Length; ++i)
                {
                    // Each later debuggable's state is ORed into the first one's, so a flag set by
                    // any debuggable shows in the result. Paused is the only flag that is filtered
                    // first.
                    var item = ((IDebuggableFunction)this._debuggables[i]).CurrentDebugState;
                    if (((IDebuggableFunction)this._debuggables[i]).CurrentDebugState.HasFlag(DebugState.Paused))
                    {
                        // The IDebuggableFunctions are raising the PAUSED event prior to 
                        // setting the code state to running but paused.  As such, we need to check to 
                        // see if the PAUSED event has been raised for the function.  We only let the 
                        // already paused state through if the function has raised its paused event.
                        bool pauseRaised;
                        lock (_aggregatedPauseEventsQueue)
                        {
                            pauseRaised = _aggregatedPauseEventsQueue.Exists(record =>
                                    record.SourceDebuggable == _debuggables[i] && record.StoredPauseEvent != null);
                        }
                        if (!pauseRaised)
                        {
                            item &= ~DebugState.Paused;
                        }
                    }
                    result |= item;
                }
                return result;
            }
        }

        public bool IsPaused
        {
            get
            {
                // The aggregate counts as paused if any aggregated debuggable is paused.
                return _debuggables.Any(function => function.IsPaused);
            }
        }

        public string PendingNodes
        {
            get
            {
                return this.CurrentPausedDebugger?.PendingNodes;
            }
        }

        public IEnumerable<IDebuggableFunction> CurrentlyExecutingCallees
        {
            get
            {
                return _debuggables.SelectMany(d => d.CurrentlyExecutingCallees);
            }
        }

        public CallStackEditorElement GetImmediateCaller()
        {
            // Return the first valid result since all debuggables should refer to the same exec sys
            return this.FirstValidResultFromDebuggables(debuggable => debuggable.GetImmediateCaller());
        }

        public IReadOnlyList<CallStackEditorElement> GetCallStack()
        {
            // Return the first valid result since all debuggables should refer to the same exec sys
            return this.FirstValidResultFromDebuggables(debuggable => debuggable.GetCallStack());
        }

        public ITopLevelExecutable Executable
        {
            get
            {
                // An empty or null set returns null.
                if (_debuggables == null || _debuggables.Length == 0)
                {
                    return null;   // shutting down
                }

                return _debuggables[0].Executable;
            }
        }

        #endregion

        #region IDebuggable operations

        public async Task PauseWhenPossibleAsync()
        {
            // so that no debuggable is left running
            foreach (var debuggable in this._debuggables)
            {
                // Each debuggable is paused in turn, awaiting each before the next.
                await debuggable.PauseWhenPossibleAsync();
            }
        }

        public Task ResumeAsync()
        {
            IList<Task> tasks = new List<Task>();

            lock (_aggregatedDebuggableEventSerializingLock)
            {
                lock (_aggregatedPauseEventsQueue)
                {
                    foreach (PausedQueueRecord record in _aggregatedPauseEventsQueue)
                    {
                        Log.AssertIsNotNull(1595891936u,  record.StoredPauseEvent, "We're putting a resume mark on a paused reservation from a pre-event.  It's probably going to get discarded.  Is that really what you wanted?");
                        // Every tracked pause is marked before any resume is issued, so resumes
                        // arriving during the loops below are held back. See ResumeHelperState.
                        record.ResumeHelperState = ResumeHelperState.ExpectsAResumeEvent;
                    }
                }
                
                // Always call resume on running debuggables too.
                foreach (IAggregatableDebuggable d in this._debuggables.Where(d => !d.IsPaused))
                {
                    tasks.Add(d.ResumeAsync());
                }
                // Resume has to be called on *ALL* paused functions
                foreach (IAggregatableDebuggable d in this._debuggables.Where(d => d.IsPaused))
                {
                    tasks.Add(d.ResumeAsync());
                }
            }
            
            // The result completes when every debuggable's resume task has completed.
            return Task.WhenAll(tasks);
        }

        public string AddProbe(string node)
        {
            // Return the first valid result since all debuggables should refer to the same exec sys
            return this.FirstValidResultFromDebuggables(d => d.AddProbe(node));
        }

        public string RemoveProbe(string node)
        {
            // Return the first valid result since all debuggables should refer to the same exec sys
            return this.FirstValidResultFromDebuggables(debuggable => debuggable.RemoveProbe(node));
        }

        [Obsolete("Call the GetLatestProbeValue method with ProbeData out. 2018-04-26")]
        #pragma warning disable CC0001
        public bool GetLatestProbeValue(string probeId, out object currentValue, out DateTime lastUpdateTime)
        #pragma warning restore CC0001
        {
            // Iterate over all the debuggables until one returns the latest value.
            foreach (IAggregatableDebuggable debuggable in this._debuggables)
            {
                // The first debuggable that has a value wins. Later ones are not queried.
                if (debuggable.GetLatestProbeValue(probeId, out currentValue, out lastUpdateTime))
                {
                    return true;
                }
            }

            currentValue = null;
            lastUpdateTime = DateTime.MinValue;
            return false;
        }

        /// <inheritdoc />
        public bool GetLatestProbeValue(string probeId, out ProbeData probeData)
        {
            foreach (IAggregatableDebuggable debuggable in this._debuggables)
            {
                if (debuggable.GetLatestProbeValue(probeId, out probeData))
                {
                    return true;
                }
            }

            probeData = null;
            return false;
        }

        public void ClearProbeValues(string probeId)
        {
            // Clear the probe values on all debuggables
            foreach (IAggregatableDebuggable debuggable in this._debuggables)
            {
                debuggable.ClearProbeValues(probeId);
            }
        }

        public Task<string> SetUnconditionalBreakpointAsync(string locationIdentifier)
        {
            return FirstValidResultFromDebuggablesAsync(debuggable => debuggable.SetUnconditionalBreakpointAsync(locationIdentifier));
        }
        public Task<string> SetConditionalBreakpointAsync(string locationIdentifier, IEnumerable<SerializableBreakpointConditionProperty> conditionProperties)
        {
            return FirstValidResultFromDebuggablesAsync(debuggable => debuggable.SetConditionalBreakpointAsync(locationIdentifier, conditionProperties));
        }
        public Task<string> ClearBreakpointAsync(string locationIdentifier)
        {
            return FirstValidResultFromDebuggablesAsync(debuggable => debuggable.ClearBreakpointAsync(locationIdentifier));
        }
        #endregion

        #region Trace Now
        public Task EnableHighlightExecutionAsync()
        {
            return Task.WhenAll(_debuggables.Select(debuggable => debuggable.EnableHighlightExecutionAsync()));
        }

        public Task DisableHighlightExecutionAsync()
        {
            return Task.WhenAll(_debuggables.Select(debuggable => debuggable.DisableHighlightExecutionAsync()));
        }

        public bool RetainWireValuesEnabled
        {
            get
            {
                // if any of the debuggables have the retain wire values enabled, we return true
                return _debuggables.Any(debuggable => debuggable.RetainWireValuesEnabled);
            }
        }

        public Task EnableRetainWireValuesAsync()
        {
            return Task.WhenAll(_debuggables.Select(debuggable => debuggable.EnableRetainWireValuesAsync()));
        }

        public Task DisableRetainWireValuesAsync()
        {
            return Task.WhenAll(_debuggables.Select(debuggable => debuggable.DisableRetainWireValuesAsync()));
        }

        public void ForceStepOut()
        {
        }

        #endregion
        #region IDisposable Implementation

        /// <summary>
        /// Disposes managed resources
        /// </summary>
        protected override void DisposeManagedResources()
        {
            foreach (IAggregatableDebuggable debuggable in this._debuggables)
            {
                debuggable.AboutToEmitDebugEvent -= OnAboutToEmitDebuggingEvent;
                debuggable.Detached -= OnDetached;
                // The aggregator owns the debuggables, and disposes them with itself.
                debuggable.Dispose();
            }

            base.DisposeManagedResources();
        }

        #endregion

        #region Helpers

        private T FirstValidResultFromDebuggables<T>(Func<IDebuggableFunction, T> selector) where T : class
        {
            // Selection is lazy, so the selector runs only until the first non-null result.
            return this._debuggables.Select(selector).FirstOrDefault(result => result != null);
        }

        private async Task<T> FirstValidResultFromDebuggablesAsync<T>(Func<IDebuggableFunction, Task<T>> selector) where T : class
        {
            foreach (IAggregatableDebuggable debuggable in this._debuggables)
            {
                // Debuggables are tried one at a time. The next one is only tried after the
                // previous task returns null.
                T result = await selector(debuggable);
                if (result != null)
                {
                    return result;
                }
            }

            return null;
        }
        private static void AssertInternal(bool condition, string message)
        {
            if (!condition)
            {
                Log.ReportErrorInternal(1164739128, message);
            }
        }

        #endregion
        #region IDebuggableBreakpointStatus

        /// <summary>
        /// Returns whether any aggregated debuggable that reports breakpoint status is paused on the given breakpoint.
        /// </summary>
        public bool IsPausedOnBreakpoint(string breakpointIdentifier)
        {
            return this._debuggables.OfType<IDebuggableBreakpointStatus>().Any(debuggable => debuggable.IsPausedOnBreakpoint(breakpointIdentifier));
        }

        #endregion

        #region Types

        /// <summary>
        /// Queue order is pause order. The head holds the pause that subscribers currently see.
        /// </summary>
        private sealed class PausedQueueRecord
        {
            public IDebuggableFunction SourceDebuggable { get; set; }

            /// <summary>
            /// This stays null while the record is only a reservation from a pre-event.
            /// </summary>
            public CurrentStateChangedEventArgs<IDetailedExecutionState> StoredPauseEvent { get; set; }

            public ResumeHelperState ResumeHelperState { get; set; }

            /// <summary>
            /// This holds a resume that was received while other items were still expected to
            /// resume. It is emitted when they finish.
            /// </summary>
            public CurrentStateChangedEventArgs<IDetailedExecutionState> StoredUnpauseEvent { get; set; }

            public PausedQueueRecord()
            {
                ResumeHelperState = ResumeHelperState.NotBeingResumed;
            }
        }

        private enum ResumeHelperState
        {
            NotBeingResumed,
            ExpectsAResumeEvent,
            /// <summary>
            /// The resume event of this record has arrived, and its emission waits until no other record still expects a resume event.
            /// </summary>
            ReceivedResumeEventAndAwaitingOtherResumesComplete
        }

        private sealed class DetailedStateChangedEventQueueRecord
        {
            public CurrentStateChangedEventArgs<IDetailedExecutionState> StoredDetailedStateChangedEvent { get; set; }
            /// <summary>
            /// This is set once the pre-event has been emitted. Such a record is never quashed or
            /// reused, and it is removed only after its pre-event is done.
            /// </summary>
            public bool EverEmittedPreEvent { get; set; }
            /// <summary>
            /// This counts servicing calls that arrived while the pre-event was pending. They are
            /// rescheduled after the record is emitted.
            /// </summary>
            public int NumberOfDeferredServicingCalls { get; set; }

            public DetailedStateChangedEventQueueRecord(CurrentStateChangedEventArgs<IDetailedExecutionState> detailedStateChangedEvent)
            {
                StoredDetailedStateChangedEvent = detailedStateChangedEvent;
                EverEmittedPreEvent = false;
                NumberOfDeferredServicingCalls = 0;
            }
        }

        #endregion
    }
}
