using System;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Represents a token from which task priority can be obtained.
    /// </summary>
    /// <remarks>
    /// Unlike most existing NationalInstruments.Core tokens, sources are kept
    /// in the AsyncTaskPriorityToken as a copy value type rather than a reference.
    /// </remarks>
    public struct AsyncTaskPriorityToken : IEquatable<AsyncTaskPriorityToken>
    {
        public static readonly AsyncTaskPriorityToken LowestPriority = new AsyncTaskPriorityToken(AsyncTaskPriority.Priority0);

        public static readonly AsyncTaskPriorityToken WorkerNormal = new AsyncTaskPriorityToken(AsyncTaskPriority.Priority2);

        private readonly AsyncTaskPriority _priority;
        private readonly AsyncTaskPriorityTokenSource _source;
        private readonly AggregateAsyncTaskPriorityToken _aggregateSource;

        /// <summary>
        /// Lets a bare AsyncTaskPriority be passed wherever a token is expected, with no source
        /// attached.
        /// </summary>
        public static implicit operator AsyncTaskPriorityToken(AsyncTaskPriority priority)
        {
            return new AsyncTaskPriorityToken(priority);
        }

        public static AsyncTaskPriorityToken ToToken(AsyncTaskPriority priority)
        {
            return new AsyncTaskPriorityToken(priority);
        }

        /// <summary>
        /// Compares the source by reference and the explicit priority only; the aggregate source is
        /// ignored. So == can disagree with Equals, which compares effective Priority.
        /// </summary>
        public static bool operator ==(AsyncTaskPriorityToken first, AsyncTaskPriorityToken second)
        {
            return first._source == second._source
            && first._priority == second._priority;
        }

        public static bool operator !=(AsyncTaskPriorityToken first, AsyncTaskPriorityToken second)
        {
            return first._source != second._source
            || first._priority != second._priority;
        }

        public AsyncTaskPriorityToken(AsyncTaskPriority priority)
            : this(priority, (AsyncTaskPriorityTokenSource)null)
        {
        }

        /// <summary>
        /// Constructs AsyncTaskPriorityToken with a given push priority.
        /// </summary>
        public AsyncTaskPriorityToken(AsyncTaskPriorityTokenSource source)
            : this(AsyncTaskPriority.Priority0, source)
        {
        }

        /// <summary>
        /// Constructs AsyncTaskPriorityToken with a given push priority.
        /// </summary>
        internal AsyncTaskPriorityToken(AggregateAsyncTaskPriorityToken source)
            : this(AsyncTaskPriority.Priority0, source)
        {
        }

        /// <summary>
        /// The token keeps the other token's source but not its aggregate source. Its explicit
        /// priority is the higher of the two. Example: Priority1 with a token whose explicit
        /// priority is Priority3 gives Priority3.
        /// </summary>
        public AsyncTaskPriorityToken(AsyncTaskPriority priority, AsyncTaskPriorityToken token)
            : this(priority, token._source)
        {
            _priority = AsyncTaskPriorityHelpers.MaxPriority(priority, token._priority);
        }

        public AsyncTaskPriorityToken(
            AsyncTaskPriority priority,
            AsyncTaskPriorityTokenSource source)
        {
            _priority = priority;
            _source = source;
            _aggregateSource = null;
        }

        internal AsyncTaskPriorityToken(
            AsyncTaskPriority priority,
            AggregateAsyncTaskPriorityToken source)
        {
            _priority = priority;
            _aggregateSource = source;
            _source = null;
        }

        /// <summary>
        /// Also equal to a boxed AsyncTaskPriority that matches the effective priority.
        /// </summary>
        public override bool Equals(object obj)
        {
            var token = obj as AsyncTaskPriorityToken?;
            if (token != null)
            {
                return token.Value.Priority == Priority;
            }

            var priority = obj as AsyncTaskPriority?;
            if (priority != null)
            {
                if (priority.Value == Priority)
                {
                    return true;
                }
            }

            return false;
        }

        public bool Equals(AsyncTaskPriorityToken other)
        {
            return other.Priority == Priority;
        }

        /// <summary>
        /// Hashes by effective Priority, which is what Equals compares, so tokens that are Equal
        /// hash the same.
        /// </summary>
        public override int GetHashCode()
        {
            return Priority.GetHashCode();
        }

        internal AsyncTaskPriorityTokenSource Source
        {
            get { return _source; }
        }

        internal AggregateAsyncTaskPriorityToken AggregateSource
        {
            get { return _aggregateSource; }
        }

        /// <summary>
        /// Gets the Priority associated with the token, excluding the priority of the token's source
        /// </summary>
        internal AsyncTaskPriority ExplicitPriority
        {
            get { return _priority; }
        }

        /// <summary>
        /// Gets the Priority associated with the token.
        /// </summary>
        public AsyncTaskPriority Priority
        {
            get
            {
                // Effective priority is the higher of the explicit priority and the live source
                // priority, so it can rise after the token is copied, because the source is a
                // shared reference.
                var sourcePriority = (AsyncTaskPriority)(_source != null ? _source.Priority : AsyncTaskPriority.Priority0);
                // When an aggregate source is set it replaces the source priority. The
                // constructors never set both.
                sourcePriority = _aggregateSource != null ? _aggregateSource.Priority : sourcePriority;
                return AsyncTaskPriorityHelpers.MaxPriority(sourcePriority, _priority);
            }
        }

        /// <summary>
        /// Raised when the value of the Priority changes.
        /// </summary>
        public event EventHandler<EventArgs> PriorityChanged
        {
            // A token without any source has nothing to forward to, so handlers added to it are
            // silently dropped and never fire.
            add
            {
                if (_source != null)
                {
                    _source.PriorityChanged += value;
                }

                if (_aggregateSource != null)
                {
                    _aggregateSource.PriorityChanged += value;
                }
            }
            remove
            {
                if (_source != null)
                {
                    _source.PriorityChanged -= value;
                }

                if (_aggregateSource != null)
                {
                    _aggregateSource.PriorityChanged -= value;
                }
            }
        }
    }
}
