/*
 * Runs NetworkVariableWriter.WriteData for the value carried in AsyncState.Tag with the state's
 * timeout. Any exception is caught and posted in WriteCompletedEventArgs to the completion
 * callback, along with the user's state.
 */
using System;

namespace NationalInstruments.NetworkVariable.Internal
{
    // Asynchronously writes a value using the supplied NetworkVariableWriter.
    internal class AsyncWriteOperation<TValue>: AsyncOperationBase
    {
        public AsyncWriteOperation(NetworkVariableWriter<TValue> writer, AsyncOperationCompleteCallback operationComplete)
            : base(operationComplete)
        {
            _writer = writer;
        }

        protected override void PerformWork(AsyncState asyncState)
        {
            // Perform the write.
            var data = asyncState.Tag as NetworkVariableData<TValue>;
            Exception exception = null;
            try
            {
                _writer.WriteData(data, asyncState.Timeout);
            }
            catch (Exception exp)
            {
                exception = exp;
            }

            // Post the result to operation complete.
            var eventArgs = new WriteCompletedEventArgs(exception, false, asyncState.Operation.UserSuppliedState);
            PostOperationComplete(asyncState, eventArgs);
        }

        private NetworkVariableWriter<TValue> _writer;
    }
}
