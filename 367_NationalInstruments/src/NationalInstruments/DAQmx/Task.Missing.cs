namespace NationalInstruments.DAQmx
{
    using System;

    // The members of the task that its file calls and leaves out: caching a channel type, and the two
    // halves of Dispose(bool).
    public partial class Task
    {
        internal void SetCachedChannelType(ChannelType type)
        {
            this.m_pChType = type;
        }

        /// <summary>
        /// Explicit disposal: clears the driver task, frees the event callbacks' handles and
        /// invalidates the channel enumerators; a second call does nothing.
        /// </summary>
        private void ReleaseManagedResources()
        {
            if (this.m_disposed)
            {
                return;
            }
            this.m_disposed = true;
            this.FreeDelegateHandles();
            IDisposable task = this.m_pTask as IDisposable;
            if (task != null)
            {
                task.Dispose();
            }
            this.InvalidateEnumerators();
        }

        /// <summary>
        /// Finalization: the driver task's handle releases itself, so only the event callbacks'
        /// handles are freed here.
        /// </summary>
        private void ReleaseUnmanagedResources()
        {
            this.m_disposed = true;
            this.FreeDelegateHandles();
        }
    }
}
