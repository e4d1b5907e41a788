/*
 * Immutable settings for RefreshCache, built only through the nested Builder because the
 * constructor is private. The builder starts from defaults, and each With method overwrites one
 * value and returns the same builder for chaining, so Build can be called after any subset of
 * them.
 */
using System;
using System.Threading.Tasks;

namespace NationalInstruments.Skyline.MessageBus.Auth
{
    internal class RefreshCacheOptions<T>
        where T : class
    {
        /// <summary>
        /// Built from bare defaults with no refresh function and no default expiration, so a cache
        /// using it starts no refresh thread and, unless a policy is passed, stores entries without
        /// expiration settings.
        /// </summary>
        public static readonly RefreshCacheOptions<T> NoRefresh = new Builder().Build();

        private RefreshCacheOptions(int maxRefreshParallelism, int refreshLimit, TimeSpan refreshInterval, TimeSpan callDelay, Func<string, Task<T>> refreshFunc, TimeSpan? defaultExpiration)
        {
            MaxRefreshParallelism = maxRefreshParallelism;
            RefreshLimit = refreshLimit;
            RefreshInterval = refreshInterval;
            CallDelay = callDelay;
            RefreshFunc = refreshFunc;
            DefaultExpiration = defaultExpiration;
        }

        public int MaxRefreshParallelism { get; }

        public int RefreshLimit { get; }

        public TimeSpan RefreshInterval { get; }

        public TimeSpan CallDelay { get; }

        public Func<string, Task<T>> RefreshFunc { get; }

        public TimeSpan? DefaultExpiration { get; }

        public class Builder
        {
            /// <summary>
            /// Defaults are up to 5 parallel refreshes, 100 pending keys, a 60-second interval and
            /// a 100 ms pause after each refresh call.
            /// </summary>
            private int _maxRefreshParallelism = 5;

            private int _refreshLimit = 100;

            private TimeSpan _refreshInterval = TimeSpan.FromSeconds(60);

            private TimeSpan _callDelay = TimeSpan.FromMilliseconds(100);

            private Func<string, Task<T>> _refreshFunc;

            private TimeSpan? _defaultExpiration;

            public RefreshCacheOptions<T>.Builder WithMaxRefreshParallelism(int maxRefreshParallelism)
            {
                _maxRefreshParallelism = maxRefreshParallelism;
                return this;
            }

            public RefreshCacheOptions<T>.Builder WithRefreshLimit(int refreshLimit)
            {
                _refreshLimit = refreshLimit;
                return this;
            }

            public RefreshCacheOptions<T>.Builder WithRefreshInterval(TimeSpan refreshInterval)
            {
                _refreshInterval = refreshInterval;
                return this;
            }

            public RefreshCacheOptions<T>.Builder WithRefreshFunc(Func<string, Task<T>> refreshFunc)
            {
                _refreshFunc = refreshFunc;
                return this;
            }

            public RefreshCacheOptions<T>.Builder WithDefaultExpiration(TimeSpan defaultExpiration)
            {
                _defaultExpiration = defaultExpiration;
                return this;
            }

            /// <summary>
            /// Each Build returns a new options object from the current values, and the builder can
            /// still be used afterwards.
            /// </summary>
            public RefreshCacheOptions<T> Build()
            {
                return new RefreshCacheOptions<T>(_maxRefreshParallelism, _refreshLimit, _refreshInterval, _callDelay, _refreshFunc, _defaultExpiration);
            }
        }
    }
}
