/*
 * Wraps one user event handler so DAQmx events reach it through a typed delegate bound to the
 * wrapper rather than to user code. Each Get method returns a new delegate of one event type
 * pointing at a wrapper method, and every such method funnels into OnEvent. OnEvent invokes the
 * user delegate by reflection unless the owning manager is suppressing callbacks.
 */
using System;

namespace NationalInstruments.DAQmx.Internal
{
    internal class DelegateWrapper
    {
        /// <summary>
        /// Invoked with (sender, e), so the user delegate must accept exactly those two arguments.
        /// </summary>
        private Delegate m_pInnerDelegate;
        private DelegateWrapperManager m_pManager;

        public DelegateWrapper(Delegate innerDelegate, DelegateWrapperManager manager)
        {
            m_pInnerDelegate = innerDelegate;
            m_pManager = manager;
        }

        /// <summary>
        /// Repeated calls return distinct delegate objects that still compare equal, because target
        /// and method match, so one made later can remove one stored earlier.
        /// </summary>
        public Delegate GetTaskDoneDelegate()
        {
            return new TaskDoneEventHandler(OnTaskDone);
        }

        public Delegate GetSampleCompleteDelegate()
        {
            return new SampleCompleteEventHandler(OnSampleComplete);
        }

        public Delegate GetSampleClockDelegate()
        {
            return new SampleClockEventHandler(OnSampleClock);
        }

        public Delegate GetDigitalChangeDetectionDelegate()
        {
            return new DigitalChangeDetectionEventHandler(OnDigitalChangeDetection);
        }

        public Delegate GetCounterOutputDelegate()
        {
            return new CounterOutputEventHandler(OnCounterOutput);
        }

        public Delegate GetEveryNSamplesReadDelegate()
        {
            return new EveryNSamplesReadEventHandler(OnEveryNSamplesRead);
        }

        public Delegate GetEveryNSamplesWrittenDelegate()
        {
            return new EveryNSamplesWrittenEventHandler(OnEveryNSamplesWritten);
        }


        private void OnTaskDone(object sender, TaskDoneEventArgs e)
        {
            OnEvent(sender, e);
        }

        private void OnSampleComplete(object sender, SampleCompleteEventArgs e)
        {
            OnEvent(sender, e);
        }

        private void OnSampleClock(object sender, SampleClockEventArgs e)
        {
            OnEvent(sender, e);
        }

        private void OnDigitalChangeDetection(object sender, DigitalChangeDetectionEventArgs e)
        {
            OnEvent(sender, e);
        }

        private void OnCounterOutput(object sender, CounterOutputEventArgs e)
        {
            OnEvent(sender, e);
        }

        private void OnEveryNSamplesRead(object sender, EveryNSamplesReadEventArgs e)
        {
            OnEvent(sender, e);
        }

        private void OnEveryNSamplesWritten(object sender, EveryNSamplesWrittenEventArgs e)
        {
            OnEvent(sender, e);
        }

        private void OnEvent(object sender, EventArgs e)
        {
            object[] arguments = { sender, e };
            try
            {
                // Read on each delivery, so once BeforeStop sets suppression every later event
                // through any wrapper of this manager is skipped.
                if (!m_pManager.SuppressCallbacks)
                {
                    // A handler exception arrives wrapped in TargetInvocationException and is
                    // discarded by the catch below.
                    m_pInnerDelegate.DynamicInvoke(arguments);
                }
            }
            catch (Exception)
            {
                // If the user callback (m_pInnerDelegate) throws, this is giant baggage to propagate the exception back 
                // to the call site which is deep in the internal DAQmx callback manager. Just swallow the exception after
                // the callback raises it.
            }
        }

    }
}
