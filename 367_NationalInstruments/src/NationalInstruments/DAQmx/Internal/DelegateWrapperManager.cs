/*
 * Caches one DelegateWrapper per user delegate for a task and holds the flag that wrappers check
 * before calling user code. BeforeStop sets the flag when the task synchronizes callbacks, and
 * AfterStop clears it by raising a one-off event through the task's callback manager. AfterStop
 * does nothing unless BeforeStop set the flag, so the two calls bracket a stop in that order.
 */
using System;
using System.Collections;

namespace NationalInstruments.DAQmx.Internal
{
    internal class DelegateWrapperManager
    {
        private Task m_pTask;
        private bool m_suppress;
        /// <summary>
        /// Keys use delegate equality, so two equal user delegates share a single wrapper.
        /// </summary>
        private Hashtable m_delegateMap;
        private object m_lock;

        public DelegateWrapperManager(Task t)
        {
            m_pTask = t;
            m_suppress = false;
            m_delegateMap = new Hashtable();
            m_lock = new object();
        }

        public DelegateWrapper TranslateDelegate(Delegate innerDelegate)
        {
            lock (m_lock)
            {
                DelegateWrapper ret = null;
                // The Hashtable indexer returns null for a missing key; a null innerDelegate
                // throws ArgumentNullException here.
                object delegateWrapper = m_delegateMap[innerDelegate];
                if (delegateWrapper == null)
                {
                    ret = new DelegateWrapper(innerDelegate, this);
                    m_delegateMap.Add(innerDelegate, ret);
                }
                else
                {
                    ret = (DelegateWrapper)delegateWrapper;
                }

                return ret;
            }
        }

        public void BeforeStop()
        {
            if (m_pTask.SynchronizeCallbacks)
            {
                m_suppress = true;
            }
        }

        public void AfterStop()
        {
            if (m_suppress == true)
            {
                SuppressDelegate suppressDelegate = new SuppressDelegate(StopSuppressing);
                // StopSuppressing is attached, raised and detached in one call, so it runs only
                // for this single raise.
                m_pTask.CallbackManager.AddEventHandler(m_pTask.SuppressEventKey, suppressDelegate);
                m_pTask.CallbackManager.RaiseEvent(m_pTask.SuppressEventKey, this, null);
                m_pTask.CallbackManager.RemoveEventHandler(m_pTask.SuppressEventKey, suppressDelegate);
            }
        }

        private delegate void SuppressDelegate(object sender, EventArgs e);

        private void StopSuppressing(object sender, EventArgs e)
        {
            m_suppress = false;
        }

        public bool SuppressCallbacks
        {
            get
            {
                return m_suppress;
            }
        }
    }
}
