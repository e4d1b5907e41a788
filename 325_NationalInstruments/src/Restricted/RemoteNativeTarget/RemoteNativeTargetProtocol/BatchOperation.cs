using NationalInstruments.Core;
using NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol;
using System;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>
    /// Base class for a helper pattern for building operations using an AsyncLogicalSendChannel.
    /// </summary>
    /// <typeparam name="T">The return type of the operation.</typeparam>
    /// <remarks>
    /// 
    /// Derived classes should limit their messages to the OpCode, MethodId, and serialized arguments.
    /// They are responsible for calling SignalCompletion or SignalError appropriately. The OpCode and
    /// MethodId should be the only ones handled by the method builder, to simplify logic in derived
    /// classes.
    /// 
    /// The Setup() and Cleanup() methods can be overridden in derived classes, but must call the base
    /// implementations as well.
    /// </remarks>
	internal abstract class BatchOperation<T>
	{
        /// <summary>
        /// Every completion uses the Try variants, so whichever of result, error, cancel or
        /// disconnect comes first wins, and later signals are ignored.
        /// </summary>
        private NITaskCompletionSource<T> _taskCompletionSource;

        /// <summary>
        /// Constructor of <see cref="BatchOperation{T}" />
        /// </summary>
        /// <param name="channel">The target channel used in this operation.</param>
        /// <param name="description">The description string of this operation.</param>
        protected BatchOperation(ILogicalSendChannel channel, string description)
        {
            Verifier.VerifyArgumentIsNotNull(channel, "channel");
            Channel = channel;
            _taskCompletionSource = new NITaskCompletionSource<T>(description);
        }

        /// <summary>
        /// Initiate the operation.
        /// </summary>
        /// <remarks>
        /// Setup() will be called before this.
        /// </remarks>
        protected abstract void Initiate();

        /// <summary>
        /// The channel used to execute the operation.
        /// </summary>
        protected ILogicalSendChannel Channel
        {
            get;
            private set;
        }

        /// <summary>
        /// Asynchronously execute the operation.
        /// </summary>
        /// <returns>A task representing the operation completion.</returns>
        /// <exception cref="RemoteNativeTargetProtocolException">
        /// Will throw a RemoteNativeTargetProtocolException, some derived class can throw exceptions with
        /// specific messages.
        /// </exception>
        public async Task<T> ExecuteAsync()
        {
            try
            {
                // Setup registers the disconnect handler before Initiate sends anything, so a
                // disconnect during the send still fails the task.
                this.Setup();
                this.Initiate();
                return await _taskCompletionSource.Task;
            }
            finally
            {
                // This runs even when Setup or Initiate throws, so Cleanup must cope with a
                // partial setup.
                this.Cleanup();
            }
        }

        /// <summary>
        /// Synchronously execute the operation with a timeout.
        /// </summary>
        /// <param name="millisecondsTimeout">The timeout to wait for operation completion.</param>
        /// <returns>The result of the operation.</returns>
        /// <exception cref="RemoteNativeTargetProtocolException">
        /// Will throw a RemoteNativeTargetProtocolException, some derived class can throw exceptions with
        /// specific messages.
        /// <br/>
        /// Will throw a System.TimeoutException when operation time out.
        /// </exception>
        public async Task<T> ExecuteWithTimeoutAsync(int millisecondsTimeout)
        {
            try
            {
                Task<T> operationTask = this.ExecuteAsync();
                // On timeout the operation is cancelled; if it finishes first, Result does not
                // block because the task has already completed.
                await AsyncHelpers.WaitAsync(operationTask, millisecondsTimeout);
                return operationTask.Result;
            }
            catch (TimeoutException)
            {
                // Cancelling the source ends the ExecuteAsync continuation, which then runs
                // Cleanup and removes the state handler.
                Cancel();
                throw;
            }
        }

        /// <summary>
        /// Cancel this batch operation
        /// </summary>
        public void Cancel()
        {
            _taskCompletionSource.TrySetCanceled();
        }

        /// <summary>
        /// An override point to alloc resources
        /// </summary>
        protected virtual void Setup()
        {
            Channel.AddStateChangedHandler(OnChannelStateChanged);
        }

        /// <summary>
        /// An override point to clean up resources
        /// </summary>
        protected virtual void Cleanup()
        {
            Channel.RemoveStateChangedHandler(OnChannelStateChanged);
        }

        /// <summary>
        /// Complete this batch operation.
        /// </summary>
        /// <param name="result">Result to complete it with, for operations without a meaningful result this may be null.</param>
        protected void SignalCompletion(T result)
        {
            _taskCompletionSource.TrySetResult(result);
        }

        /// <summary>
        /// Complete this batch operation with an error.
        /// </summary>
        protected void SignalError(Exception exception)
        {
            _taskCompletionSource.TrySetException(exception);
        }

        private void OnChannelStateChanged(ILogicalSendChannel channel, ChannelState newState, object channelData)
        {
            if (newState == ChannelState.Detached)
            {
                // A disconnect fails any operation still pending; if the task has already
                // completed, this does nothing.
                this.SignalError(new RemoteNativeTargetProtocolDisconnectedException());
            }
        }
    }
}
