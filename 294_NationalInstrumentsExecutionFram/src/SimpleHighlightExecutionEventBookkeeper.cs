using System;

namespace NationalInstruments.ExecutionFramework
{
    /// <summary>
    /// Counts the handlers of a highlight-execution pause that have still to say they are done, and calls an action
    /// once when the last one is done; the pause may also be finished at once (cancelled) or dropped (invalid).
    /// </summary>
    public class SimpleHighlightExecutionEventBookkeeper : IHighlightExecutionEventBookkeeper
    {
        private uint _numberOfRemainingDoneMessages;
        private Action _allExpectedDoneMessagesReceivedAction;
        private bool _finished;
        private readonly object _lock = new object();

        /// <summary>
        /// Creates the bookkeeper.
        /// </summary>
        /// <param name="allExpectedDoneMessagesReceivedAction">Called once, when the last expected handler is done or the pause is cancelled.</param>
        public SimpleHighlightExecutionEventBookkeeper(Action allExpectedDoneMessagesReceivedAction)
        {
            Verifier.VerifyArgumentIsNotNull(allExpectedDoneMessagesReceivedAction, nameof(allExpectedDoneMessagesReceivedAction));
            _allExpectedDoneMessagesReceivedAction = allExpectedDoneMessagesReceivedAction;
        }

        /// <inheritdoc />
        public void IncrementExpectedDoneMessagesCount()
        {
            lock (_lock)
            {
                if (!_finished)
                {
                    _numberOfRemainingDoneMessages++;
                }
            }
        }

        /// <inheritdoc />
        public void DoneHandlingExecutionHighlighting()
        {
            Action toCallOutsideLock = null;
            lock (_lock)
            {
                if (_finished)
                {
                    return;
                }
                if (_numberOfRemainingDoneMessages == 0)
                {
                    throw new InvalidOperationException("DoneHandlingExecutionHighlighting was called more times than IncrementExpectedDoneMessagesCount.");
                }
                _numberOfRemainingDoneMessages--;
                if (_numberOfRemainingDoneMessages == 0)
                {
                    toCallOutsideLock = Finish();
                }
            }
            toCallOutsideLock?.Invoke();
        }

        /// <summary>
        /// Finishes the pause now: the action is called (once) without waiting for the handlers still outstanding.
        /// </summary>
        public void CancelExecutionHighlighting()
        {
            Action toCallOutsideLock;
            lock (_lock)
            {
                toCallOutsideLock = _finished ? null : Finish();
            }
            toCallOutsideLock?.Invoke();
        }

        /// <summary>
        /// Drops the pause: the action is not called, and handlers done later are ignored.
        /// </summary>
        public void BecomeInvalid()
        {
            lock (_lock)
            {
                Finish();
            }
        }

        private Action Finish()
        {
            var action = _allExpectedDoneMessagesReceivedAction;
            _allExpectedDoneMessagesReceivedAction = null;
            _numberOfRemainingDoneMessages = 0;
            _finished = true;
            return action;
        }
    }
}
