/*
 * Implements IAsyncResult for an asynchronous GPIB read, write or command. It carries the caller's
 * state, the operation kind, and a status, error, count and data that can be updated while the
 * operation runs. The constructor with synchronizeCallbacks can capture an AsyncOperation tied to
 * the synchronization context current at construction; the other constructor leaves it null.
 * IsCompleted starts false and changes only through its setter. CompletedSynchronously is always
 * false and AsyncWaitHandle throws, so callers must poll IsCompleted rather than wait on a handle.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Threading;

using NationalInstruments.Restricted;

namespace NationalInstruments.BRAROLIN.Internal
{
    [Serializable]
    internal class GpibAsyncResult : IAsyncResult
    {
        AsyncOperation _asyncOperation;
        object _state;
        CurrentIOOperation _ioType;
        bool _isCompleted;
        byte[] _data;
        GpibStatusFlags _status;
        GpibError _error;
        int _count;

        /// <summary>
        /// Chains to the five-argument constructor first, so every other field is set before
        /// _asyncOperation is chosen. With false, AsyncOperation returns null.
        /// </summary>
        public GpibAsyncResult(bool synchronizeCallbacks, object state, CurrentIOOperation ioType, GpibStatusFlags status, GpibError error, int count) :
            this(state, ioType, status, error, count)
        {
            if (synchronizeCallbacks)
            {
                _asyncOperation = AsyncOperationManager.CreateOperation(state);
            }
            else
            {
                _asyncOperation = null;
            }
        }

        public GpibAsyncResult(object state, CurrentIOOperation ioType, GpibStatusFlags status, GpibError error, int count)
        {
            _state = state;
            _ioType = ioType;
            _status = status;
            _error = error;
            _count = count;

            _isCompleted = false;
        }

        public AsyncOperation AsyncOperation
        {
            get { return _asyncOperation; }
        }

        public object AsyncState
        {
            get { return _state; }
        }

        public WaitHandle AsyncWaitHandle
        {
            get { throw ExceptionBuilderBase.NotImplemented(); }
        }

        public bool CompletedSynchronously
        {
            get { return false; }
        }

        public bool IsCompleted
        {
            get { return _isCompleted; }
            set { _isCompleted = value; }
        }

        public CurrentIOOperation IOType
        {
            get { return _ioType; }
        }

        public GpibStatusFlags Status
        {
            get { return _status; }
            set { _status = value; }
        }

        public int Count
        {
            get { return _count; }
            set { _count = value; }
        }

        public GpibError Error
        {
            get { return _error; }
            set { _error = value; }
        }

        /// <summary>
        /// Decodes the bytes as ASCII, so any byte above 0x7F comes out as '?'. If ByteArrayData
        /// was never set, _data is null and GetString throws ArgumentNullException.
        /// </summary>
        public String StringData
        {
            get { return Encoding.ASCII.GetString(_data); }
        }

        public byte[] ByteArrayData
        {
            get { return _data; }
            set { _data = value; }
        }
    }
}
