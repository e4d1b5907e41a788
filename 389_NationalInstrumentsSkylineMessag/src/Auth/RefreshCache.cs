/*
 * Wraps a private MemoryCache and can reload entries in the background. Callers read with Get,
 * store with Set and mark a key stale with TriggerRefresh. When the options supply a refresh
 * function, a background thread wakes every RefreshInterval, reloads each marked key through that
 * function in parallel and writes the result back with Set. Dispose stops that loop and disposes
 * the cache.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Caching;
using System.Threading;
using System.Threading.Tasks;

namespace NationalInstruments.Skyline.MessageBus.Auth
{
    internal class RefreshCache<T> : IDisposable
        where T : class
    {
        /// <summary>
        /// Keys waiting for a refresh; only the keys are used, and the bool values carry nothing.
        /// </summary>
        private readonly ConcurrentDictionary<string, bool> _refreshKeys;
        private readonly MemoryCache _cache;
        private readonly RefreshCacheOptions<T> _options;
        private readonly CancellationTokenSource _stopRefresh = new CancellationTokenSource();
        private bool _disposedValue;

        public RefreshCache(RefreshCacheOptions<T> options)
        {
            if (options is null)
            {
                throw new ArgumentNullException(nameof(options));
            }

            _options = options;
            _cache = new MemoryCache(Guid.NewGuid().ToString());
            _refreshKeys = new ConcurrentDictionary<string, bool>();

            // Without a refresh function no thread is started, and marked keys are never reloaded.
            if (options.RefreshFunc != null)
            {
                StartRefreshThread();
            }
        }

        public T Get(string key)
        {
            return _cache.GetCacheItem(key)?.Value as T;
        }

        public void Set(string key, T value, CacheItemPolicy cacheItemPolicy = null)
        {
            // An explicit policy wins; otherwise DefaultExpiration, when set, expires the entry
            // that long from now, for example 5 minutes after this call. With neither, a null
            // policy reaches MemoryCache.
            if (cacheItemPolicy == null)
            {
                if (_options.DefaultExpiration.HasValue)
                {
                    cacheItemPolicy = new CacheItemPolicy { AbsoluteExpiration = DateTimeOffset.UtcNow.Add(_options.DefaultExpiration.Value) };
                }
            }

            _cache.Set(key, value, cacheItemPolicy);
        }

        public void TriggerRefresh(string key)
        {
            // Once RefreshLimit keys are pending, further requests are dropped; a key that is
            // already pending is not added twice.
            if (_refreshKeys.Count < _options.RefreshLimit)
            {
                _refreshKeys.TryAdd(key, true);
            }
        }

        private void StartRefreshThread()
        {
            var thread = new Thread(StartRefreshKeys)
            {
                IsBackground = true
            };

            thread.Start();
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Logging the exception and making sure the refresh thread does not terminate.")]
        private void StartRefreshKeys()
        {
            // The loop runs until Dispose is called. Exceptions
            // are logged so that the thread keeps running.
            while (!_stopRefresh.IsCancellationRequested)
            {
                try
                {
                    if (_refreshKeys.Count > 0)
                    {
                        RefreshKeys();
                    }

                    // Waiting on the cancellation handle lets Dispose wake the thread at once
                    // instead of after the full interval.
                    _stopRefresh.Token.WaitHandle.WaitOne(_options.RefreshInterval);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.ToString());
                }
            }
        }

        private void RefreshKeys()
        {
            _ = Parallel.ForEach(
                _refreshKeys,
                new ParallelOptions { MaxDegreeOfParallelism = _options.MaxRefreshParallelism },
                item =>
                {
                    RefreshKey(item.Key);
                });
        }

        private void RefreshKey(string key)
        {
            try
            {
                // TryRemove claims the key, so each claim loads it once; a later TriggerRefresh
                // can queue it again.
                if (_refreshKeys.TryRemove(key, out _))
                {
                    var value = _options.RefreshFunc(key).Result;
                    Set(key, value);

                    // The pause spaces out consecutive refresh calls made by the same worker.
                    Thread.Sleep(_options.CallDelay);
                }
            }
            catch (Exception e)
            {
                // A failing refresh keeps the old cached value and only writes the exception to
                // the console; the key is not queued again.
                Console.WriteLine(e.ToString());
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!_disposedValue)
            {
                if (disposing)
                {
                    _stopRefresh.Cancel();
                    _cache?.Dispose();
                }

                _disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
