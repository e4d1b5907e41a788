/*
 * Holds the AsyncOperation captured when an asynchronous call begins. It is passed as the call's
 * state so the callback can get the operation back.
 */
using System.ComponentModel;

namespace NationalInstruments.DAQmx.ComponentModel.Internal
{
    internal class AsyncState
    {
        private AsyncOperation _operation;

        public AsyncState(AsyncOperation operation)
        {
            _operation = operation;
        }

        public AsyncOperation Operation
        {
            get
            {
                return _operation;
            }
        }
    }
}
