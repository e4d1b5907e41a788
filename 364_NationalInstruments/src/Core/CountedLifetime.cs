namespace NationalInstruments.Core
{
    /// <summary>
    /// Increments a specific counter at the start of the lifetime and decrements it at the end.
    /// </summary>
    public sealed class CountedLifetime : Disposable
    {
        private readonly PlatformPerformanceCounter _counter;
        private readonly int _index;
        /// <summary>
        /// Holds the value returned by the increment; it is 0 when the index is -1.
        /// </summary>
        private readonly long _count;

        /// <summary>
        /// Gets the count at the start of the lifetime
        /// </summary>
        public long NewCount
        {
            get
            {
                return _count;
            }
        }

        /// <summary>
        /// Increments the counter at the start of the lifetime.
        /// </summary>
        internal CountedLifetime(PlatformPerformanceCounter counter, int index)
        {
            _counter = counter;
            _index = index;
            // Increments as soon as the object is built, so the counter must already be registered
            // or construction throws.
            _count = _counter.IncrementCounter(index);
        }

        /// <summary>
        /// Decrements the counter at the end of the lifetime.
        /// </summary>
        protected override void DisposeManagedResources()
        {
            base.DisposeManagedResources();
            // The decrement on dispose balances the increment in the constructor.
            _counter.DecrementCounter(_index);
        }
    }
}
