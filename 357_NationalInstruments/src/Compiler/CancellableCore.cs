/*
 * Holds the shared cancellation state behind tokens: a flag set once by Cancel, optional linked
 * tokens whose Canceled events cancel this core, and an optional activity manager whose shutdown
 * also counts as cancellation. Handlers added through Canceled run once on the first Cancel, or
 * right away if cancellation already happened.
 */
using NationalInstruments.Core;
using System;
using System.Collections.Generic;

namespace NationalInstruments.Compiler
{
    public sealed class CancellableCore
    {
        /// <summary>
        /// Set only while holding the lock on _linkedTokens and never reset.
        /// </summary>
        private bool _canceled;
        /// <summary>
        /// Also serves as the lock object for _canceled and the handler list.
        /// </summary>
        private readonly List<CancellationTokenBase> _linkedTokens = new List<CancellationTokenBase>();
        private readonly IScheduledActivityManager _scheduledActivityManager;

        internal CancellableCore() {}

        internal CancellableCore(IScheduledActivityManager scheduledActivityManager)
        {
            _scheduledActivityManager = scheduledActivityManager;
        }

        internal CancellableCore(CancellationTokenBase linkedToken, IScheduledActivityManager scheduledActivityManager)
        {
            _linkedTokens.Add(linkedToken);
            _scheduledActivityManager = scheduledActivityManager;
            // Cancellation flows one way: a linked token cancels this core, never the reverse.
            linkedToken.Canceled += (sender, args) =>
                                    {
                                        Cancel();
            };
        }

        /// <summary>
        /// No activity manager is stored here, so shutdown is not reported by this core.
        /// </summary>
        internal CancellableCore(IEnumerable<CancellationTokenBase> linkedTokens)
        {
            _linkedTokens.AddRange(linkedTokens);
            foreach (var linkedToken in _linkedTokens)
            {
                linkedToken.Canceled += (sender, args) =>
                                        {
                                            Cancel();
                };
            }
        }

        private event EventHandler _realCanceledEventHandler;

        internal event EventHandler Canceled
        {
            add
            {
                var raiseEvent = false;
                lock (_linkedTokens)
                {
                    // A late subscriber is not stored; it is called once on its own thread after
                    // the lock is released.
                    if (_canceled)
                    {
                        raiseEvent = true;
                    }
                    else
                    {
                        _realCanceledEventHandler += value;
                    }
                }

                if (raiseEvent)
                {
                    value(this, EventArgs.Empty);
                }
            }

            remove
            {
                lock (_linkedTokens)
                {
                    _realCanceledEventHandler -= value;
                }
            }
        }

        internal bool IsCancellationRequested
        {
            get
            {
                if (_canceled)
                {
                    return true;
                }
                // Shutdown reports cancellation without setting _canceled or raising Canceled.
                if (_scheduledActivityManager != null && _scheduledActivityManager.IsShuttingDown)
                {
                    return true;
                }
                return false;
            }
        }

        internal void Cancel()
        {
            EventHandler realCancelEventHandler = null;
            lock (_linkedTokens)
            {
                // Only the first call captures the handlers; the handlers run after the lock is
                // released, so the lock is not held while they execute.
                if (!_canceled)
                {
                    _canceled = true;
                    realCancelEventHandler = _realCanceledEventHandler;
                }
            }
            if (realCancelEventHandler != null)
            {
                realCancelEventHandler(this, EventArgs.Empty);
            }
        }
    }
}
