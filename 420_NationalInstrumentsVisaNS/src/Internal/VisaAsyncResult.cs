using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace NationalInstruments.VisaNS.Internal
{
    /// <summary>
    /// An asynchronous read or write of a message-based session: the native buffer that VISA reads
    /// into or writes from, the job id VISA gave it, and the status and count of its I/O completion
    /// event.
    /// </summary>
    internal sealed class VisaAsyncResult : IAsyncResult
    {
        private readonly AsyncCallback _callback;
        private readonly object _state;
        private readonly ManualResetEvent _completed = new ManualResetEvent(false);
        private volatile bool _isCompleted;

        public VisaAsyncResult(bool isRead, int count, AsyncCallback callback, object state)
        {
            IsRead = isRead;
            Buffer = Marshal.AllocHGlobal(Math.Max(count, 1));
            _callback = callback;
            _state = state;
        }

        public bool IsRead { get; private set; }
        public IntPtr Buffer { get; private set; }
        public int JobId { get; set; }
        public int Status { get; private set; }
        public int ReturnCount { get; private set; }

        public object AsyncState { get { return _state; } }
        public WaitHandle AsyncWaitHandle { get { return _completed; } }
        public bool CompletedSynchronously { get { return false; } }
        public bool IsCompleted { get { return _isCompleted; } }

        /// <summary>
        /// Called once, from the I/O completion event of the job.
        /// </summary>
        public void Complete(int status, int returnCount)
        {
            Status = status;
            ReturnCount = returnCount;
            _isCompleted = true;
            _completed.Set();
            if (_callback != null)
                _callback(this);
        }

        /// <summary>
        /// Waits for the completion and hands back what was read; the native buffer is freed.
        /// </summary>
        public byte[] End()
        {
            _completed.WaitOne();
            byte[] data = new byte[IsRead ? ReturnCount : 0];
            lock (this)
            {
                if (Buffer != IntPtr.Zero)
                {
                    Marshal.Copy(Buffer, data, 0, data.Length);
                    Marshal.FreeHGlobal(Buffer);
                    Buffer = IntPtr.Zero;
                }
            }
            return data;
        }
    }
}
