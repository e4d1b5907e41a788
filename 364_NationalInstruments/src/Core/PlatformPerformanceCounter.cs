using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Adapter around performance counters
    /// </summary>
    public sealed class PlatformPerformanceCounter
    {
        private readonly List<PlatformPerformanceCounterEntry> _counters = new List<PlatformPerformanceCounterEntry>();
        private readonly CounterCreationDataCollection _counterDatas = new CounterCreationDataCollection();

        private readonly string _performanceCategory;
        private bool _registered;
        /// <summary>
        /// Shared across all instances and threads, so every write goes under a lock on the list
        /// itself.
        /// </summary>
        private static readonly List<PlatformPerformanceCounterEntry> _allCounters = new List<PlatformPerformanceCounterEntry>();

        /// <summary>
        /// Gets an enumeration all counters.
        /// </summary>
        public static IEnumerable<PlatformPerformanceCounterEntry> AllCounters
        {
            get
            {
                lock (_allCounters)
                {
                    return _allCounters.ToArray();
                }
            }
        }

        /// <summary>
        /// Always false, so Register never reaches DoRegister and entries keep a null Counter;
        /// values then live only in Entry.Value.
        /// </summary>
        private static bool EnableCounters
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Creates a new set of counters in the specified performance category name.
        /// </summary>
        /// <param name="performanceCategory">
        /// Category name for grouping these counters.
        /// </param>
        public PlatformPerformanceCounter(string performanceCategory)
        {
            _performanceCategory = performanceCategory;
        }

        /// <summary>
        /// Adds a new counter, returning the index.
        /// </summary>
        public int AddCounter(string name, string description)
        {
            return DoAddCounter(name, description, false, false);
        }

        /// <summary>
        /// Adds a new counter, returning the index.
        /// </summary>
        /// <remarks>
        /// This method has holes (it doesn't ensure correct behavior) because the trackWithETW feature wasn't originally supported
        /// Use the AddEtwTrackedCounter method instead.
        /// </remarks>
        [Obsolete("If trackWithETW needs to be true, call AddEtwTrackedCounter() instead.  Else, call AddCounter().")]
        public int AddCounter(string name, string description, bool trackWithETW)
        {
            return DoAddCounter(name, description, trackWithETW, false);
        }

        /// <summary>
        /// Adds a new ETW-backed counter, returning the index.
        /// </summary>
        public int AddEtwTrackedCounter(string name, string description)
        {
            return DoAddCounter(name, description, true, false);
        }

        /// <summary>
        /// Adds a new overview counter (an ETW-backed counter that is not verbose), returning the index.
        /// </summary>
        public int AddOverviewCounter(string name, string description)
        {
            return DoAddCounter(name, description, true, false);
        }

        /// <summary>
        /// Adds a new ETW-backed verbose counter, returning the index.
        /// </summary>
        public int AddEtwTrackedVerboseCounter(string name, string description)
        {
            return DoAddCounter(name, description, true, true);
        }

        private int DoAddCounter(string name, string description, bool trackWithETW, bool isVerbose)
        {
            // Counter definitions are fixed once Register has run; indices handed out earlier stay
            // valid.
            if (_registered)
            {
                throw new InvalidOperationException(FormattableString.Invariant($"Must add counters before registration: {name}, {description}"));
            }

            CounterCreationData data = new CounterCreationData();
            data.CounterName = name;
            data.CounterHelp = description;
            data.CounterType = PerformanceCounterType.NumberOfItems32;
            _counterDatas.Add(data);

            PlatformPerformanceCounterEntry counter = new PlatformPerformanceCounterEntry(name, trackWithETW, isVerbose, this);
            _counters.Add(counter);

            lock (_allCounters)
            {
                _allCounters.Add(counter);
            }

            // The index is the position in this instance's list, and callers pass it back to the
            // Set, Increment, Decrement and UpdateMax methods.
            return _counters.Count - 1;
        }

        /// <summary>
        /// Sets the value of the specific counter.
        /// </summary>
        /// <remarks>
        /// This API can't be used for ETW counters, as they only support increment and decrement semantics.
        /// </remarks>
        public void SetCounterValue(int index, long value)
        {
            DoSetCounterValue(index, value);
        }

        private void DoSetCounterValue(int index, long value)
        {
            if (!_registered)
            {
                throw new InvalidOperationException("Must register to get counters");
            }

            // -1 is accepted as a disabled counter and ignored, so callers can keep a -1 index
            // instead of checking.
            if (index == -1)
            {
                // allow someone to "fake" the counter being disabled
                return;
            }

            PlatformPerformanceCounterEntry entry = _counters[index];
            if (entry != null)
            {
                // ETW counters only accept increments, so an absolute set is refused.
                if (entry.TrackWithEtw)
                {
                    throw new InvalidOperationException("ETW counters can only be incremented");
                }

                if (entry.Counter != null)
                {
                    // The value is written to both the system counter and the cached Value so the
                    // two stay equal.
                    entry.Value = entry.Counter.RawValue = value;
                }
                else
                {
                    entry.Value = value;
                }
            }
        }

        /// <summary>
        /// Increments and decrements a specific counter at the start and end
        /// of the object lifetime.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Lifetime")]
        public CountedLifetime CountLifetime(int index)
        {
            return new CountedLifetime(this, index);
        }

        /// <summary>
        /// Increments a specific counter.
        /// </summary>
        /// <returns>New counter value</returns>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "long")]
        public long IncrementCounter(int index)
        {
            return DoIncrementCounter(index);
        }

        private long DoIncrementCounter(int index)
        {
            if (!_registered)
            {
                throw new InvalidOperationException("Must register to get counters");
            }

            if (index == -1)
            {
                // allow someone to "fake" the counter being disabled
                return 0;
            }

            PlatformPerformanceCounterEntry entry = _counters[index];
            if (entry != null)
            {
                // Without a system counter the increment uses ++ on Value and is not atomic across
                // threads.
                long countValue = entry.Value;
                if (entry.Counter != null)
                {
                    countValue = entry.Counter.Increment();
                    entry.Value = countValue;
                }
                else
                {
                    countValue = ++entry.Value;
                }

                // The event carries the value after the increment, so trace consumers see a rising
                // sequence.
                if (entry.TrackWithEtw)
                {
                    CoreEventSource.Log.CounterIncrement(_performanceCategory, entry.Name, countValue, entry.IsVerbose);
                }

                return countValue;
            }

            return 0;
        }

        /// <summary>
        /// Decrements a specific counter.
        /// </summary>
        /// <returns>New counter value</returns>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "long")]
        public long DecrementCounter(int index)
        {
            return DoDecrementCounter(index);
        }

        private long DoDecrementCounter(int index)
        {
            if (!_registered)
            {
                throw new InvalidOperationException("Must register to get counters");
            }

            if (index == -1)
            {
                // allow someone to "fake" the counter being disabled
                return 0;
            }

            PlatformPerformanceCounterEntry entry = _counters[index];
            if (entry != null)
            {
                // Decrementing an ETW counter would break the increasing sequence that traces
                // depend on.
                if (entry.TrackWithEtw)
                {
                    throw new InvalidOperationException("ETW counters can only be incremented");
                }

                if (entry.Counter != null)
                {
                    return entry.Value = entry.Counter.Decrement();
                }

                return --entry.Value;
            }

            return 0;
        }

        /// <summary>
        /// Update a counter to the maximum of its current value and a possibly new maximum.
        /// </summary>
        /// <param name="index">Index of the counter.</param>
        /// <param name="newPossibleMaximum">Value to compare for maximum.</param>
        /// <returns>The new value of the counter.</returns>
        /// <remarks>
        /// For performance monitor counters, it doesn't guarantee atomicity, so two parallel execution paths
        /// might interleave and give the end result in any arbitrary order. However, this race condition is
        /// acceptable because all concurrent executions will get roughly same value after this method completes
        /// (though some of them will get a redundant same value back from this method).
        ///
        /// This race condition is not acceptable for ETW counters as monotonically increasing counters may be
        /// implemented in ETW tracing system, specifically in ETW counter collection tools. Also it makes no
        /// sense to use ETW counters for maximum values which will update at most a handful of times during
        /// an execution.
        /// </remarks>
        public long UpdateMaxCounter(int index, long newPossibleMaximum)
        {
            return DoUpdateMaxCounter(index, newPossibleMaximum);
        }

        private long DoUpdateMaxCounter(int index, long newPossibleMaximum)
        {
            if (!_registered)
            {
                throw new InvalidOperationException("Must register to get counters");
            }

            if (index == -1)
            {
                // allow someone to "fake" the counter being disabled
                return 0L;
            }

            PlatformPerformanceCounterEntry entry = _counters[index];
            if (entry != null)
            {
                if (entry.TrackWithEtw)
                {
                    throw new InvalidOperationException("ETW counters can only be incremented");
                }

                // The lock on the entry keeps concurrent maximum updates from each reading the old
                // value and overwriting a larger one.
                lock (entry)
                {
                    if (entry.Counter != null)
                    {
                        // For example, a stored 7 with a candidate of 5 stays 7, and a candidate
                        // of 9 makes it 9.
                        long updatedValue = Math.Max(entry.Counter.RawValue, newPossibleMaximum);
                        entry.Counter.RawValue = updatedValue;
                        return entry.Value = updatedValue;
                    }

                    return entry.Value = Math.Max(entry.Value, newPossibleMaximum);
                }
            }

            return 0L;
        }

        /// <summary>
        /// Registers the newly defined counters.
        /// </summary>
        public void Register()
        {
            // Registering twice does nothing; the flag is set before any registration work runs.
            if (!_registered)
            {
                _registered = true;

                if (EnableCounters)
                {
                    DoRegister();
                }
            }
        }

        private void DoRegister()
        {
        }
    }
}
