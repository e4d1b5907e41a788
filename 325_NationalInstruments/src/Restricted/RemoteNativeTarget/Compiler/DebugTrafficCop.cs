using System;
using System.Collections.Generic;
using System.Linq;

using NationalInstruments.Core;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    /// <summary>
    /// This class provides instance variables to store
    /// debugging information related to an open Remote Native Target session. This information 
    /// is not maintained in a static per-process context, because that doesn't play well with 
    /// multiple sessions going on simultaneously. Active sessions may supply a
    /// debugging traffic cop - an object that mediates between actions that change
    /// the debugging state and the execution of the debugging request. One particular
    /// reason why this is important is that in an asynchronous debugging operation
    /// we need to accomodate user actions that request the target to stop 'what
    /// it is doing' and to start doing 'something else'.
    /// </summary>
    internal class DebugTrafficCop
    {
        #region Message and command types

        /// <summary>
        /// Queued handler paired with its type, so HasMessageHandlers can filter pending work by
        /// type.
        /// </summary>
        private struct MessageHandler
        {
            public Action HandlerAction;
            public HandlerType Type;
        }

        /// <summary>
        /// Queued user command paired with its type, so HasUserCommands can filter pending work by
        /// type.
        /// </summary>
        private struct UserCommand
        {
            public Action CommandAction;
            public CommandType Type;
        }
        #endregion

        #region Fields

        // Hidden 'monitor' used to synchronize access to traffic cop resources
        private object _trafficCopLock = new object();

        // True if highlighting operation is enabled
        private bool _highlightingEnabled;

        // Tracks if it is legal to execute delayed operations 
        private int _suspendCount;

        // True if delayed operations are being executed 
        private bool _delayedOperationsBeingHandled;

        // List of delayed target message handlers to be executed.
        private IList<MessageHandler> _targetMessageHandlers;

        // A collection of delayed user commands to be executed
        private IList<UserCommand> _userCommands;

        // A collection of resume commands that need to be executed once we have resumed target execution
        // after all other actions have been done.
        private IList<Action> _resumeActions;
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public DebugTrafficCop()
        {
            _highlightingEnabled = false;
            _suspendCount = 0;

            _userCommands = new List<UserCommand>();
            _targetMessageHandlers = new List<MessageHandler>();
            _resumeActions = new List<Action>();
        }

        #region Methods

        /// <summary>
        /// Enables highlighting
        /// </summary>
        public void EnableHighlighting()
        {
            lock (_trafficCopLock)
            {
                _highlightingEnabled = true;
            }
        }

        /// <summary>
        /// Disables highlighting
        /// </summary>
        public void DisableHighlighting()
        {
            lock (_trafficCopLock)
            {
                _highlightingEnabled = false;
            }
        }

        /// <summary>
        /// Determines whether or not the traffic cop has been suspended
        /// </summary>
        /// <returns>true if suspended</returns>
        public bool IsSuspended()
        {
            lock (_trafficCopLock)
            {
                // Read under the same lock, which is reentrant, so calling this from inside a
                // locked section is allowed.
                return _suspendCount > 0;
            }
        }

        /// <summary>
        /// Suspends traffic 
        /// </summary>
        public void Suspend()
        {
            lock (_trafficCopLock)
            {
                _suspendCount++;
            }
        }

        /// <summary>
        /// Resumes traffic.  
        /// 
        /// If the traffic cop is no longer suspended, all delayed operations will be executed.
        /// </summary>
        /// <param name="action">
        /// Resume action is executed after all delayed operations have been handled.
        /// </param>
        /// <returns>
        /// True if delayed operations were executed.
        /// </returns>
        public bool Resume(Action action)
        {
            lock (_trafficCopLock)
            {
                // Suspend and Resume must be paired; an extra Resume drives the count negative,
                // which is logged, and IsSuspended then stays false until enough Suspend calls
                // bring it above zero.
                _suspendCount--;

                if (_suspendCount < 0)
                {
                    Log.ReportError(3496010304u, "Resume called more than Suspend");
                }

                // The resume action is queued even while still suspended; it runs only once the
                // last matching Resume lets the queues drain.
                _resumeActions.Add(action);
            }

            return RequestExecuteDelayedOperations();
        }

        /// <summary>
        /// Invalidates all pending delay operations
        /// </summary>
        public void InvalidateDelayedOperations()
        {
            lock (_trafficCopLock)
            {
                // Resets the suspend count and handling flag as well as the queues, so traffic is
                // unsuspended afterwards and a later request can drain again.
                _suspendCount = 0;
                _targetMessageHandlers.Clear();
                _userCommands.Clear();
                _resumeActions.Clear();
                _delayedOperationsBeingHandled = false;
            }
        }

        /// <summary>
        /// Execute the command immediately or delayed if appropriate.
        /// </summary>
        /// <param name="type">Type of command</param>
        /// <param name="action">Command to execute</param>
        public void ExecuteOrDelayCommand(CommandType type, Action action)
        {
            Verifier.VerifyArgumentIsNotNull(action, nameof(action));

            lock (_trafficCopLock)
            {
                // Commands always go through the queue, so a command issued while suspended or
                // while another call is draining runs after work queued before it.
                _userCommands.Add(new UserCommand { CommandAction = action, Type = type });
            }

            // Execute the command.  If the traffic cop is suspended, the command execution
            // will be delayed.
            RequestExecuteDelayedOperations();
        }

        /// <summary>
        /// Execute the handler immediately or delayed if appropriate.
        /// </summary>
        /// <param name="type">Type of handler</param>
        /// <param name="action">Handler to execute</param>
        public void ExecuteOrDelayHandler(HandlerType type, Action action)
        {
            Verifier.VerifyArgumentIsNotNull(action, nameof(action));

            lock (_trafficCopLock)
            {
                // Rather then directly executing the handler, we execute the handler
                // through the traffic cop. This ensures that the handler will be placed
                // in the messageHandler queue to be executed after all other handlers
                // that have been attempted but delayed. BUT we can't wait to execute the
                // handler until ExecuteDelayedOperations, because the handler might
                // itself process some other commands that check HasUserCommands or
                // HasMessageHandlers to determine hint to waiting code that it should
                // process the message. So this process allows other traffic that could
                // already be waiting in the handler queue or the user command queue to be processed.
                _targetMessageHandlers.Add(new MessageHandler { HandlerAction = action, Type = type });

                // When target highlighting is enabled we intentionally cause sequence points to interrupt synchronous operations. By registering a
                // delayed message handler we let the locking/synchronous calls know that there
                // is a message waiting to be handled. By avoiding calling RequestExecuteDelayedOperations we're letting
                // the caller do the work, which is what we want to ensure that we don't get extra sequence points from third party components.
                if (_highlightingEnabled)
                {
                    // With highlighting enabled the handler stays queued and is not run here; it
                    // runs on the next drain, for example from a later command or Resume.
                    return;
                }
            }

            // If we've made it this far, then we're not in any target highlighting situation and its okay
            // to allow execute the delayed operations.
            RequestExecuteDelayedOperations();
        }

        /// <summary>
        /// Execute the delayed operations from the pending queues.
        /// </summary>
        /// <returns>True if something was executed</returns>
        private bool RequestExecuteDelayedOperations()
        {
            IList<UserCommand> localUserCommandDelayedList = null;
            IList<MessageHandler> localMessageHandlerDelayedList = null;
            IList<Action> localResumeActions = null;
            bool somethingWasExecuted = false;

            // Loops until the queues are empty or traffic is suspended, because running an action
            // may queue more work.
            while (true)
            {
                lock (_trafficCopLock)
                {
                    // A call made while another call is already draining the queues returns at
                    // once, so only one caller runs queued work at a time and work queued
                    // meanwhile is picked up by that caller's next loop pass.
                    if (IsSuspended() || (_delayedOperationsBeingHandled && !somethingWasExecuted))
                    {
                        // If something was executed then we set _delayedOperationsBeingHandled to false. Otherwise just return to the caller.
                        // Requests made while delayed operations are already being handled leave the queued
                        // operations to the call that is handling them.
                        if (somethingWasExecuted)
                        {
                            // Only the call that set the handling flag clears it; an early return
                            // without having run anything leaves it alone.
                            _delayedOperationsBeingHandled = false;
                        }

                        return somethingWasExecuted;
                    }

                    // An empty queue with nothing run returns false and never sets the handling
                    // flag.
                    if (!_targetMessageHandlers.Any() && !_userCommands.Any() && !_resumeActions.Any())
                    {
                        if (somethingWasExecuted)
                        {
                            _delayedOperationsBeingHandled = false;
                        }

                        return somethingWasExecuted;
                    }

                    _delayedOperationsBeingHandled = true;
                    somethingWasExecuted = true;

                    // Move the entire list of target message handlers into a local list
                    localMessageHandlerDelayedList = _targetMessageHandlers.ToList();
                    _targetMessageHandlers.Clear();

                    // Move the entire list of commands into a local list
                    localUserCommandDelayedList = _userCommands.ToList();
                    _userCommands.Clear();

                    // Move the entire list of resume actions into a local list
                    localResumeActions = _resumeActions.ToList();
                    _resumeActions.Clear();
                }

                // Order is fixed: all message handlers first, then user commands, then resume
                // actions, so resume actions run only after everything queued before them.
                foreach (MessageHandler aHandler in localMessageHandlerDelayedList)
                {
                    aHandler.HandlerAction();
                }

                foreach (UserCommand aCommand in localUserCommandDelayedList)
                {
                    aCommand.CommandAction();
                }

                foreach (Action aResumeAction in localResumeActions)
                {
                    aResumeAction();
                }
            }
        }

        /// <summary>
        /// Indicates if there are delayed commands.
        /// </summary>
        /// <param name="types">The command types of interest</param>
        /// <returns>True if there are delayed commands</returns>
        public bool HasUserCommands(ICollection<CommandType> types)
        {
            lock (_trafficCopLock)
            {
                // Only commands still waiting in the queue count; ones already taken for execution
                // are no longer seen here.
                return _userCommands.Any(c => types.Contains(c.Type));
            }
        }

        /// <summary>
        /// Indicates if there are delayed handlers.
        /// </summary>
        /// <param name="types">The handler types of interest</param>
        /// <returns>True if there are delayed handlers</returns>
        public bool HasMessageHandlers(ICollection<HandlerType> types)
        {
            lock (_trafficCopLock)
            {
                return _targetMessageHandlers.Any(c => types.Contains(c.Type));
            }
        }

        #endregion
    }
}
