using System;
using System.Threading.Tasks;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// A thread-safe token used to query for pending cancelations.
    /// </summary>
    public abstract class CancellationTokenBase
    {
        protected CancellableCore Core { get; private set; }

        internal void SetCore(CancellableCore core)
        {
            Core = core;
        }

        /// <summary>
        /// Returns true if cancellation has been requested.
        /// </summary>
        public bool IsCancellationRequested
        {
            get
            {
                // A token with no core can never be canceled.
                return Core != null && Core.IsCancellationRequested;
            }
        }

        /// <summary>
        /// Throws a <see cref="CompileCanceledException"/> if cancellation has been requested.
        /// </summary>
        public void ThrowIfCanceled()
        {
            if (IsCancellationRequested)
            {
                CompileCanceledException.ThrowIt();
            }
        }

        /// <summary>
        /// Occurs when the cancellation token is canceled.  Adding and removing handlers is thread-safe.
        /// If the cancellation token has already been canceled, the handler will be invoked immediately.
        /// Cancellation may be triggered by one of the linked tokens rather than the token to which
        /// the event is being registered.
        /// </summary>
        public event EventHandler Canceled
        {
            add
            {
                // With no core, added handlers are silently dropped and will never run.
                if (Core != null)
                {
                    Core.Canceled += value;
                }
            }

            remove
            {
                if (Core != null)
                {
                    Core.Canceled -= value;
                }
            }
        }

        /// <summary>
        /// Creates a <see cref="Task"/> that will complete when cancellation is requested.
        /// Cancellation may be triggered by one of the linked tokens rather than the token to which
        /// the wait is being registered.  If the token was created without linked tokens or a native cancellation
        /// token source, the task will never complete.
        /// </summary>
        /// <returns>A task that will complete immediately after cancellation of the token.</returns>
        public Task WaitForCanceledAsync()
        {
            var canceledTask = new TaskCompletionSource<bool>(false);
            if (Core != null)
            {
                EventHandler onCanceled = null;
                // The handler removes itself, so repeated waits do not pile up handlers on the
                // core. If the core is already canceled, it runs at once during the add.
                onCanceled = (sender, arg) =>
                                   {
                                       Core.Canceled -= onCanceled;
                                       canceledTask.TrySetResult(true);
                };
                Core.Canceled += onCanceled;
            }

            return canceledTask.Task;
        }

        /// <summary>
        /// Allocates a <see cref="CancellationTokenTranslator"/> that can be used to marshal cancelation state
        /// to System.Threading short-lived code such as device APIs.
        /// </summary>
        public CancellationTokenTranslator AllocateSystemTokenTranslator()
        {
            return new CancellationTokenTranslator(this);
        }
    }

    /// <summary>
    /// A thread-safe source of cancellation tokens used to request for a cancelation.
    /// </summary>
    public sealed class CancellationTokenSource<T> where T : CancellationTokenBase, new()
    {
        private readonly CancellableCore _core;

        /// <summary>
        /// Constructs a token.
        /// </summary>
        public CancellationTokenSource()
        {
            _core = new CancellableCore();
        }

        /// <summary>
        /// Constructs a token that cannot be canceled by other tokens.
        /// </summary>
        /// <param name="linkedActivityManager">Activity manager to link to.</param>
        public CancellationTokenSource(Core.IScheduledActivityManager linkedActivityManager)
        {
            _core = new CancellableCore(linkedActivityManager);
        }

        /// <summary>
        /// Constructs a token that can be canceled by a linked token.  Canceling linked token will cause this token
        /// to be canceled as well, but not the other way around.
        /// </summary>
        /// <param name="linkedToken">Linked token.</param>
        public CancellationTokenSource(T linkedToken)
        {
            _core = new CancellableCore(linkedToken, null);
        }

        /// <summary>
        /// Constructs a token that can be canceled by a linked token.  Canceling linked token will cause this token
        /// to be canceled as well, but not the other way around. ScheduleActivityManager allows us to detect shutdown conditions
        /// for long-running background tasks.
        /// </summary>
        /// <param name="linkedToken">Linked token.</param>
        /// <param name="scheduledActivityManager">Scheduled Activty Manager belonging to the parent thread</param>
        public CancellationTokenSource(T linkedToken, NationalInstruments.Core.IScheduledActivityManager scheduledActivityManager)
        {
            _core = new CancellableCore(linkedToken, scheduledActivityManager);
        }

        /// <summary>
        /// Constructs a token that can be canceled by linked tokens.  Canceling any linked token will cause this token
        /// to be canceled as well, but not the other way around.
        /// </summary>
        /// <param name="linkedTokens">Linked tokens.</param>
        public CancellationTokenSource(params T[] linkedTokens)
        {
            _core = new CancellableCore(linkedTokens);
        }

        /// <summary>
        /// Creates a canceleable token using this source.
        /// </summary>
        public T Token
        {
            // Each read returns a new token object, but every token shares the same core, so
            // equality between tokens depends on how T compares them.
            get
            {
                var token = new T();
                token.SetCore(_core);
                return token;
            }
        }

        /// <summary>
        /// Cancels all tokens created from this source.
        /// </summary>
        public void Cancel()
        {
            _core.Cancel();
        }

        /// <summary>
        /// To be used by the compiler when a cancellation token needs to be invoked where no compile context
        /// is available.  This is really only used by non-normal-priority activities that are opportunistically
        /// run during a compile.
        /// </summary>
        public bool IsCancellationRequested
        {
            get { return _core.IsCancellationRequested; }
        }
    }
}
