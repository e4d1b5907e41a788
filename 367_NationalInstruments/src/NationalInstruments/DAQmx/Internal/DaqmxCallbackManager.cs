/*
 * Connects one task event to a native DAQmx event registration, with one manager subclass per
 * event kind. Adding a handler turns the user delegate into a cached wrapper delegate and stores
 * it in the task's callback manager under this event's key. The first handler creates an observer
 * that registers the native callback, and removing the last handler releases it. When the native
 * side fires, the observer calls OnEventObserverCallback, the subclass builds event arguments, and
 * RaiseEvent invokes the task's own handler method. OnEvent then forwards to the stored handlers,
 * and one lock per manager serializes observer creation, release and dispatch.
 */
using System;

namespace NationalInstruments.DAQmx.Internal
{
    internal abstract class DAQmxCallbackManager
    {
        private Task m_task;
        /// <summary>
        /// Null until the first AddEventHandler and again after ReleaseObserver; CreateObserver and
        /// Recreate both test it for null.
        /// </summary>
        private EventObserver m_observer;
        /// <summary>
        /// RaiseEvent passes exactly one argument, so the target method must take a single
        /// EventArgs-compatible parameter.
        /// </summary>
        private Delegate m_taskOnEventMethod; //callback from the task (external delegate)
        /// <summary>
        /// Every count, add, remove and raise on the task's CallbackManager uses this key, so all
        /// managers of one task must use distinct keys.
        /// </summary>
        private object m_eventKey;
        /// <summary>
        /// The lock belongs to this manager, so managers for different event kinds do not block
        /// each other.
        /// </summary>
        private object m_lock;
        /// <summary>
        /// Held in a field so the callback delegate handed to the observer stays reachable for as
        /// long as this manager is.
        /// </summary>
        private EventObserverCallbackDelegate m_eventObserverCallbackDelegate; 

        /// <summary>
        /// Called only from CreateObserver while the lock is held; the shown observers register the
        /// native callback in their constructors.
        /// </summary>
        protected abstract EventObserver createObserver(EventObserverCallbackDelegate callback);

        /// <summary>
        /// Receives whatever the observer passes (the shown observers pass null); the shown
        /// overrides ignore it and call RaiseEvent.
        /// </summary>
        protected abstract void OnEventObserverCallback(object callbackData);

        /// <summary>
        /// The shown overrides go through the task's DelegateWrapperManager, which caches one
        /// wrapper per user delegate, so translating the same delegate again yields an equal
        /// delegate and RemoveEventHandler finds what AddEventHandler stored.
        /// </summary>
        protected abstract Delegate TranslateDelegate(Delegate eg);

        public void AddEventHandler(Delegate eh)
        {
            lock (m_lock)
            {
                Delegate wrappedDelegate = TranslateDelegate(eh);
                // The count is read before the add, so only the first handler creates an observer;
                // later handlers share the existing native registration.
                if (m_task.CallbackManager.GetHandlerCount(m_eventKey) == 0)
                {
                    CreateObserver();
                }
                m_task.CallbackManager.AddEventHandler(m_eventKey, wrappedDelegate);
            }
        }

        public void RemoveEventHandler(Delegate eh)
        {
            lock (m_lock)
            {
                Delegate wrappedDelegate = TranslateDelegate(eh);
                // The count is taken after removal, so the observer is released only when no
                // handler remains.
                m_task.CallbackManager.RemoveEventHandler(m_eventKey, wrappedDelegate);
                if (m_task.CallbackManager.GetHandlerCount(m_eventKey) == 0)
                {
                    ReleaseObserver();
                }
            }
        }

        /// <summary>
        /// RaiseEventAsync is used when the task synchronizes callbacks; otherwise RaiseEvent is
        /// called while m_lock is still held.
        /// </summary>
        private void OnEvent(object sender, EventArgs args)
        {
            lock (m_lock)
            {
                // We don't want to expose empty events to the user.
                if (m_task.CallbackManager.GetHandlerCount(m_eventKey) != 0)
                {
                    if (m_task.CallbackManager.SynchronizeCallbacks)
                    {
                        m_task.CallbackManager.RaiseEventAsync(m_eventKey, sender, args);
                    }
                    else
                    {
                        m_task.CallbackManager.RaiseEvent(m_eventKey, sender, args);
                    }
                }
            }
        }

        /// <summary>
        /// Uses the owning task as the sender.
        /// </summary>
        public void OnEvent(EventArgs args)
        {
            OnEvent(m_task, args);
        }
        
        /// <summary>
        /// Takes no lock; DynamicInvoke wraps anything the target throws in a
        /// TargetInvocationException.
        /// </summary>
        public void RaiseEvent(EventArgs args)
        {
            object[] arguments = { args };
            m_taskOnEventMethod.DynamicInvoke(arguments);
        }

        public Task Task
        {
            get
            {
                return m_task;
            }
        }

        /// <summary>
        /// Releasing and rebuilding the observer re-registers natively with task settings read at
        /// observer construction, such as EveryNSamplesReadEventInterval; with no handler
        /// registered it does nothing.
        /// </summary>
        public void Recreate()
        {
            lock (m_lock)
            {
                if (m_observer != null)
                {
                    ReleaseObserver();
                    CreateObserver();
                }
            }
        }

        /// <summary>
        /// Takes no lock and leaves m_observer set; it only asks the current observer, if any, to
        /// free its delegate handle.
        /// </summary>
        public void FreeDelegateHandle()
        {
            EventObserver observer = m_observer;
            if (observer != null)
            {
                observer.FreeDelegateHandle();
            }
        }
        
        /// <summary>
        /// Starts with no observer, so nothing is registered natively until the first handler is
        /// added.
        /// </summary>
        protected DAQmxCallbackManager(Task t, Delegate taskOnEventMethod, object eventKey)
        {
            m_task = t;
            m_observer = null;
            m_taskOnEventMethod = taskOnEventMethod;
            m_eventKey = eventKey;
            m_lock = new object();
        }
        
        /// <summary>
        /// The observer is handed this private method, which forwards to the virtual
        /// OnEventObserverCallback so the concrete subclass handles the event.
        /// </summary>
        private void OnEventObserverCallbackInternal(object callbackData)
        {
            OnEventObserverCallback(callbackData);
        }

        /// <summary>
        /// Callers hold m_lock; each new observer gets a new callback delegate, which replaces the
        /// one kept for the previous observer.
        /// </summary>
        private void CreateObserver()
        {
            if (m_observer == null)
            {
                m_eventObserverCallbackDelegate = new EventObserverCallbackDelegate(OnEventObserverCallbackInternal);
                // create the observer, pass a delegate reference from there to the EventObserver instance
                m_observer = createObserver(m_eventObserverCallbackDelegate);
            }
        }

        /// <summary>
        /// Unregisters through the observer with the owning task, then clears the field so the next
        /// first handler or Recreate builds a fresh one.
        /// </summary>
        private void ReleaseObserver()
        {
            EventObserver observer = m_observer;
            if (observer != null)
            {
                observer.Release(m_task);
                m_observer = null;
            }
        }

    }

    internal partial class TaskDoneCallbackManager : DAQmxCallbackManager
    {
        protected override EventObserver createObserver(EventObserverCallbackDelegate callback)
        {
            // Passes Task as owner; the observer receives the callback that leads back into this
            // manager.
            return new TaskDoneEventObserver(Task, callback);
        }

        protected override Delegate TranslateDelegate(Delegate eg)
        {
            return Task.m_delegateWrapperManager.TranslateDelegate(eg).GetTaskDoneDelegate();
        }
    }

    internal partial class EveryNSamplesReadCallbackManager : DAQmxCallbackManager
    {
        protected override EventObserver createObserver(EventObserverCallbackDelegate callback)
        {
            return new EveryNSamplesReadEventObserver(Task, callback);
        }

        protected override Delegate TranslateDelegate(Delegate eg)
        {
            return Task.m_delegateWrapperManager.TranslateDelegate(eg).GetEveryNSamplesReadDelegate();
        }

        protected override void OnEventObserverCallback(object callbackData)
        {
            // A new arguments object with null is built for each native callback, and the
            // observer's callbackData is not used.
            RaiseEvent(new EveryNSamplesReadEventArgs(null));
        }
    }

    internal partial class EveryNSamplesWrittenCallbackManager : DAQmxCallbackManager
    {
        protected override EventObserver createObserver(EventObserverCallbackDelegate callback)
        {
            return new EveryNSamplesWrittenEventObserver(Task, callback);
        }

        protected override Delegate TranslateDelegate(Delegate eg)
        {
            return Task.m_delegateWrapperManager.TranslateDelegate(eg).GetEveryNSamplesWrittenDelegate();
        }

        protected override void OnEventObserverCallback(object callbackData)
        {
            RaiseEvent(new EveryNSamplesWrittenEventArgs(null));
        }
    }

    internal abstract class SignalCallbackManager : DAQmxCallbackManager
    {
        private Api.Internal.Signal2 m_eventType;
        /// <summary>
        /// Created once in the constructor and raised for every occurrence of the signal, so all
        /// occurrences share the same arguments object.
        /// </summary>
        private EventArgs m_args;
        
        protected SignalCallbackManager(Task t, Api.Internal.Signal2 eventType, Delegate taskOnEventMethod, EventArgs args, object eventKey)
            : base(t, taskOnEventMethod, eventKey)
        {
            m_eventType = eventType;
            m_args = args;    
        }
        
        protected override EventObserver createObserver(EventObserverCallbackDelegate callback)
        {
            return new SignalEventObserver(Task, m_eventType, callback);
        }
   
        protected override void OnEventObserverCallback(object callbackData)
        {
            RaiseEvent(m_args);
        }            
    }

    internal class SampleCompleteCallbackManager : SignalCallbackManager
    {
        /// <summary>
        /// Binds the sample-complete signal to the task's OnSampleComplete method, a fresh
        /// arguments object and the task's key for this event.
        /// </summary>
        public SampleCompleteCallbackManager(Task t) : base(t, Api.Internal.Signal2.SampleCompleteEvent, new InternalSampleCompleteEventHandler(t.OnSampleComplete), new SampleCompleteEventArgs(), t.SampleCompleteEventKey) {}

        protected override Delegate TranslateDelegate(Delegate eg)
        {
            return Task.m_delegateWrapperManager.TranslateDelegate(eg).GetSampleCompleteDelegate();
        }

    }

    internal class SampleClockCallbackManager : SignalCallbackManager
    {
        public SampleClockCallbackManager(Task t) : base(t, Api.Internal.Signal2.SampleClock, new InternalSampleClockEventHandler(t.OnSampleClock), new SampleClockEventArgs(), t.SampleClockEventKey) {}
        protected override Delegate TranslateDelegate(Delegate eg)
        {
            return Task.m_delegateWrapperManager.TranslateDelegate(eg).GetSampleClockDelegate();
        }
    }

    internal class DigitalChangeDetectionCallbackManager : SignalCallbackManager
    {
        public DigitalChangeDetectionCallbackManager(Task t) : base(t, Api.Internal.Signal2.ChangeDetectionEvent, new InternalDigitalChangeDetectionEventHandler(t.OnDigitalChangeDetection), new DigitalChangeDetectionEventArgs(), t.DigitalChangeDetectionEventKey) {}
        protected override Delegate TranslateDelegate(Delegate eg)
        {
            return Task.m_delegateWrapperManager.TranslateDelegate(eg).GetDigitalChangeDetectionDelegate();
        }
    }

    internal class CounterOutputCallbackManager : SignalCallbackManager
    {
        /// <summary>
        /// Wired like the other signal managers, for the counter output signal and the task's
        /// OnCounterOutput method.
        /// </summary>
        public CounterOutputCallbackManager(Task t) : base(t, Api.Internal.Signal2.CounterOutputEvent, new InternalCounterOutputEventHandler(t.OnCounterOutput), new CounterOutputEventArgs(), t.CounterOutputEventKey) {}

        protected override Delegate TranslateDelegate(Delegate eg)
        {
            return Task.m_delegateWrapperManager.TranslateDelegate(eg).GetCounterOutputDelegate();
        }

    }
}
