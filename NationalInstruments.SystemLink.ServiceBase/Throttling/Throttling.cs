using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;

namespace NationalInstruments.SystemLink.ServiceBase.Throttling
{
    /// <summary>
    /// Counts requests per key in fixed time windows.
    /// </summary>
    public interface IThrottleStore
    {
        /// <summary>
        /// Counts one more request for the key and returns the count of its current window.
        /// </summary>
        int Increment(string key, TimeSpan interval);
    }

    public class InMemoryThrottleStore : IThrottleStore
    {
        private readonly ConcurrentDictionary<string, (DateTime WindowStart, int Count)> _counters =
            new ConcurrentDictionary<string, (DateTime, int)>();

        public int Increment(string key, TimeSpan interval)
        {
            var now = DateTime.UtcNow;
            var counter = _counters.AddOrUpdate(key,
                _ => (now, 1),
                (_, current) => now - current.WindowStart >= interval ? (now, 1) : (current.WindowStart, current.Count + 1));
            return counter.Count;
        }
    }

    /// <summary>
    /// How many requests a client may send per interval: a limit for a method and path pattern
    /// ('*' stands for any text), else the default limit.
    /// </summary>
    public class ThrottleOptions
    {
        public TimeSpan Interval { get; internal set; } = TimeSpan.FromSeconds(1);

        public int DefaultRateLimit { get; internal set; } = int.MaxValue;

        public IList<ThrottleRule> Rules { get; } = new List<ThrottleRule>();

        /// <summary>
        /// The rule for a request, or null when the default limit applies.
        /// </summary>
        public ThrottleRule FindRule(string method, string path)
            => Rules.FirstOrDefault(r => string.Equals(r.Method.Method, method, StringComparison.OrdinalIgnoreCase) && r.Matches(path));
    }

    public class ThrottleRule
    {
        private readonly Regex _pathRegex;

        public ThrottleRule(HttpMethod method, string pathPattern, int rateLimit)
        {
            Method = method;
            PathPattern = pathPattern;
            RateLimit = rateLimit;
            _pathRegex = new Regex("^" + Regex.Escape(pathPattern).Replace("\\*", ".*") + "$", RegexOptions.IgnoreCase);
        }

        public HttpMethod Method { get; }

        public string PathPattern { get; }

        public int RateLimit { get; }

        public bool Matches(string path) => _pathRegex.IsMatch(path ?? string.Empty);
    }

    public class ThrottleOptionsBuilder
    {
        private readonly ThrottleOptions _options = new ThrottleOptions();

        public ThrottleOptionsBuilder WithInterval(TimeSpan interval)
        {
            _options.Interval = interval;
            return this;
        }

        public ThrottleOptionsBuilder WithDefaultRateLimit(int rateLimit)
        {
            _options.DefaultRateLimit = rateLimit;
            return this;
        }

        public ThrottleOptionsBuilder WithRateLimit(HttpMethod method, string pathPattern, int rateLimit)
        {
            _options.Rules.Add(new ThrottleRule(method, pathPattern, rateLimit));
            return this;
        }

        public ThrottleOptions Build() => _options;
    }
}
