/*
 * Holds, unchanged after construction, what each asynchronous operation needs: the operation
 * record, the timeout for the underlying call, and an optional Tag carrying the input, such as a
 * browse location or data to write.
 */
using System;

namespace NationalInstruments.NetworkVariable.Internal
{
    // This class encapsulates private state objects used in asynchronous operations.
    internal class AsyncState
    {
        /// <summary>
        /// Tag stays null with this constructor.
        /// </summary>
        public AsyncState(NetworkVariableOperation operation, TimeSpan timeout)
        {
            _operation = operation;
            _timeout = timeout;
        }

        public AsyncState(NetworkVariableOperation operation, TimeSpan timeout, object tag)
        {
            _operation = operation;
            _timeout = timeout;
            _tag = tag;
        }

        public object Tag
        {
            get { return _tag; }
        }

        public NetworkVariableOperation Operation
        {
            get { return _operation; }
        }

        public TimeSpan Timeout
        {
            get { return _timeout; }
        }

        private object _tag;
        private TimeSpan _timeout;
        private NetworkVariableOperation _operation;

    }
}
