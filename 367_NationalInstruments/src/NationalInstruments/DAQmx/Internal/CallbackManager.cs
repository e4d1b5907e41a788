using System;
using System.Collections.Generic;

namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Generic support for handling event registration and deregistration.
    /// </summary>
    internal unsafe abstract class CallbackManager
    {
        /// <summary>
        /// The task whose events are managed.
        /// </summary>
        private Task m_task;
        /// <summary>
        /// Holds the delegates coresponding to the registered events.
        /// </summary>
        private Delegate m_handlers;

        /// <summary>
        /// Contains the event observer.
        /// </summary>
        private EventObserver* m_observer;

        /// <summary>
        /// Invoked by RaiseEvent with a single argument array holding the event args, so its
        /// signature must take exactly one parameter.
        /// </summary>
        private Delegate m_taskOnEventMethod;

        /// <summary>
        /// used to lock synchronize access to managed code from native code.
        /// </summary>
        private Object m_lock;

        /// <summary>
        /// This function is overridden by the specific callback managers
        /// to create an observer for the API Task.
        /// </summary>
        protected abstract EventObserver* createObserver();

        /// <summary>
        /// This overrideable, protected function gives each callback manager the opportunity
        ///  to modify the delegate that the user has given them.  For example, the DataAvailableCallbackManager 
        /// needs to "wrap" the users' supplied delegate.
        /// </summary>
        protected abstract Delegate TranslateDelegate(Delegate eg);

        /// <summary>
        /// Constructs the callback manager.
        /// </summary>
        protected CallbackManager(Task t, Delegate taskOnEventMethod)
        {
            this.m_task = t;
            this.m_handlers = null;
            this.m_observer = null;
            this.m_taskOnEventMethod = taskOnEventMethod;
            this.m_lock = new Object();
        }

        /// <summary>
        /// Adds an event handler.
        /// </summary>
        /// <param name="eh">The callback to be added.</param>
        public void AddEventHandler(Delegate eh)
        {
            System.Threading.Monitor.Enter(m_lock);
            try
            {
                // The translated delegate is combined, so a wrapper that does not compare equal
                // across calls cannot be removed later.
                Delegate combined = Delegate.Combine(TranslateDelegate(eh), m_handlers);
                // The observer is created only on the transition from no handlers to at least one;
                // later additions reuse it.
                if (m_handlers == null && combined != null)
                {
                    m_observer = createObserver();                    
                }
                m_handlers = combined;
            }
            finally
            {
                System.Threading.Monitor.Exit(m_lock);
            }
        }

        /// <summary>
        /// Removes an event handler.
        /// </summary>
        /// <param name="eh">The callback to remove.</param>
        public void RemoveEventHandler(Delegate eh)
        {
            System.Threading.Monitor.Enter(m_lock);
            try
            {
                Delegate removedHandlers;
                Delegate delegateToRemove = TranslateDelegate(eh);
 
                removedHandlers = Delegate.Remove(m_handlers, delegateToRemove);                

                // The observer is released only when the last handler is removed. Removing a
                // handler that was never added leaves the list and observer unchanged.
                if (m_handlers != null && removedHandlers == null)
                {
                    releaseObserver();
                    // Cleared so a later first registration creates a fresh observer instead of
                    // reusing a released pointer.
                    m_observer = null;
                }
                m_handlers = removedHandlers;
            }
            finally
            {
                System.Threading.Monitor.Exit(m_lock);
            }
        }

        /// <summary>
        /// Raises the handlers.
        /// </summary>
        /// <param name="sender">
        /// The sender to be passed to the event handler.
        /// </param>
        /// <param name="args">
        /// The event args to pass to the event handler.
        /// </param>
        private void OnEvent(Object sender, EventArgs args)
        {
            System.Threading.Monitor.Enter(m_lock);
            try
            {
                // Holding the lock while dispatching keeps handlers from being added or removed
                // mid-delivery. A handler that blocks therefore also blocks registration.
                if (m_handlers != null)
                {
                    Object[] delegateArgs = new Object[] {sender, args};
                    Delegate[] delegateList = m_handlers.GetInvocationList();

                    // Delivery is queued on the owner's thread only when it reports that a marshal
                    // is needed; otherwise handlers run synchronously here.
                    if (m_task.SynchronizingObject != null &&
                        m_task.SynchronizingObject.InvokeRequired)
                    {
                        for (int i = 0; i < delegateList.Length; i++)
                        {
                            try
                            {
                                // BeginInvoke does not wait, so these handlers may run after the
                                // lock is released and after removal.
                                m_task.SynchronizingObject.BeginInvoke(delegateList[i], delegateArgs);
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                    else
                    {
                        for (int i = 0; i < delegateList.Length; i++)
                        {
                            try
                            {
                                // Exceptions from one handler are swallowed so the remaining
                                // handlers still run.
                                delegateList[i].DynamicInvoke(delegateArgs);
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(m_lock);
            }
        }

        /// <summary>
        /// Raises the handlers with the task as the sender.
        /// </summary>
        /// <param name="args">The event args to pass to the event handlers.</param>
        public void OnEvent(EventArgs args)
        {
            OnEvent(m_task, args);
        }

        /// <summary>
        /// Raises the event through the task's event method.
        /// </summary>
        public void RaiseEvent(EventArgs args)
        {
            Object[] arg = new Object[] { args };
            m_taskOnEventMethod.DynamicInvoke(arg);
        }

        
        public Task Task
        {
            get { return m_task; }
        }

        private void releaseObserver()
        {
            global::Module.ControlObserverDisableAll(m_observer, m_task);
        }

    }
}
