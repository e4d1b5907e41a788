using System.Collections.Generic;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input
{
    /// <summary>
    /// Caches the device/port/channel names from FlexLogger source strings to speed up repetitive parsing.
    /// </summary>
    internal class CachedSourceParser
    {
        /// <summary>
        /// Gets or sets the maximum amount of channel names that are stored in the cache.
        /// If the amount of names goes over this amount, then the oldest ones are removed.
        /// </summary>
        public int MaxCacheSize { get; internal set; } = 1000;
        /// <summary>
        /// Indicates whether or not the last parsed result was cached.
        /// </summary>
        internal bool WasCached { get; private set; }
        
        /// <summary>
        /// Gets the amount of cache hits while parsing.
        /// </summary>
        internal int CacheHits { get; private set; }
        
        /// <summary>
        /// Gets the amount of cache misses while parsing.
        /// </summary>
        internal int CacheMisses { get; private set; }

        /// <summary>
        /// Gets all the cache keys.
        /// </summary>
        internal IEnumerable<string> CachedKeys
        {
            get
            {
                lock (_dictionaryLock)
                {
                    // A copy of the keys is returned, so reading it after the lock is
                    // released cannot race with TryParseSource.
                    return new List<string>(_parseResults.Keys);
                }
            }
        }

        /// <summary>
        /// Failed parses are cached as well, so an invalid source is split only once while it stays
        /// in the cache.
        /// </summary>
        public bool TryParseSource(string source, out string deviceName, out string portName, out string channelName)
        {
            lock (_dictionaryLock)
            {
                if (_parseResults.ContainsKey(source))
                {
                    return GetResultFromCache(source, out deviceName, out portName, out channelName);
                }
                else
                {
                    var success = TryParseSourceCore(source, out deviceName, out portName, out channelName);
                    AddResultToCache(source, deviceName, portName, channelName, success);
                    // The size is checked after adding, so at most one entry, the oldest inserted,
                    // is evicted per call. Eviction goes by insertion order, not by recent use;
                    // cache hits do not renew an entry.
                    EnforceMaxCacheSize(source);

                    return success;
                }
            }
        }

        private bool GetResultFromCache(string source, out string deviceName, out string portName, out string channelName)
        {
            CacheHits++;
            WasCached = true;
            var results = _parseResults[source];
            deviceName = results.DeviceName;
            portName = results.PortName;
            channelName = results.ChannelName;
            return results.Match;
        }

        private void AddResultToCache(string source, string deviceName, string portName, string channelName, bool match)
        {
            var result = new ParseResults(deviceName, portName, channelName, match);

            CacheMisses++;
            WasCached = false;

            _parseResults.Add(source, result);
            _recentParseKeys.Enqueue(source);
        }

        private void EnforceMaxCacheSize(string source)
        {
            // With the default of 1000, the 1001st new source evicts the first one.
            if (_recentParseKeys.Count > MaxCacheSize)
            {
                var sourceToRemove = _recentParseKeys.Dequeue();
                _parseResults.Remove(sourceToRemove);
            }
        }

        private bool TryParseSourceCore(string source, out string deviceName, out string portName, out string channelName)
        {
            // "Dev1/port0/line0" gives a device, port and channel; "Dev1/ai0" gives an empty port.
            // Any other number of segments fails and all outputs become empty.
            var deviceSplit = source.Split('/');
            if (deviceSplit.Length == 3)
            {
                deviceName = deviceSplit[0];
                portName = deviceSplit[1];
                channelName = deviceSplit[2];
                return true;
            }

            if (deviceSplit.Length == 2)
            {
                deviceName = deviceSplit[0];
                portName = string.Empty;
                channelName = deviceSplit[1];
                return true;
            }

            deviceName = string.Empty;
            channelName = string.Empty;
            portName = string.Empty;
            return false;
        }

        private class ParseResults
        {
            public string DeviceName { get; }
            public string PortName { get; }
            public string ChannelName { get; }
            public bool Match { get; }

            public ParseResults(string deviceName, string portName, string channelName, bool match)
            {
                this.DeviceName = deviceName;
                this.PortName = portName;
                this.ChannelName = channelName;
                this.Match = match;
            }
        }

        private readonly object _dictionaryLock = new object();
        private readonly Dictionary<string, ParseResults> _parseResults = new Dictionary<string, ParseResults>();
        private readonly Queue<string> _recentParseKeys = new Queue<string>();
    }
}
