namespace NationalInstruments.InstrumentFramework.ZalvaRen.Internal
{
    using System.Collections.Generic;
    using NationalInstruments.InstrumentFramework.Vps;

    /// <summary>
    ///     In monitor mode, the strategy returns cached measurements. When cache is obsolete (older than 1 second), caller 
    ///     is expected to call an explicit measure call to get the latest value.
    ///     The device fetch rate to obtain latest measurements is decoupled from the UI measure rate. 
    ///     The fetch rate depends on obtaining a new value from device. 
    ///     This strategy caches last set of measurements. Measurement is updated when a new value is obtained from device.
    ///     A new value from device implies a successful monitor mode fetch with a change in acquisition timestamp.
    /// </summary>
    internal sealed class MonitorModeCachedFetchStrategy : IFetchStrategy
    {
        /// <summary>
        /// Per-source change counter from the last read; a differing counter means the session
        /// produced a new sample.
        /// </summary>
        private readonly IDictionary<string, ulong> changeCounterCacheForSource = new Dictionary<string, ulong>();
        /// <summary>
        /// Per-source timestamp of the first read that saw an unchanged counter; staleness is
        /// measured from it.
        /// </summary>
        private readonly IDictionary<string, PrecisionDateTime> obsoleteDataTimestampForSource = new Dictionary<string, PrecisionDateTime>();

        /// <summary>
        /// Clearing both caches means the first read after configuration starts from counter 0 and
        /// a fresh staleness window.
        /// </summary>
        public void Configure(DriverOperations driverOperations)
        {
            this.changeCounterCacheForSource.Clear();
            this.obsoleteDataTimestampForSource.Clear();
        }

        public void Start(DriverOperations driverOperations)
        {
        }

        public bool Read(DriverOperations driverOperations, string sourceName, out double voltageReadback, out double amperageReadback, out bool inCompliance, out PrecisionDateTime timeStamp, out bool isReadbackValueObsolete)
        {
            isReadbackValueObsolete = false;
            ulong sessionChangeCounter;
            SourceMode sessionSourceMode;

            bool success = driverOperations.CachedMeasureReadbackValue(sourceName, out voltageReadback, out amperageReadback, out inCompliance, out timeStamp, out sessionChangeCounter, out sessionSourceMode);
            if (!success)
            {
                return false;
            }

            // Idle session measurements are always valid. They return 0 - no new fetch attempt is required. 
            // Idle sessions do not have any ouput and hence cannot throw 'Device was unable to complete the operation' for monitor mode fetch.
            if (sessionSourceMode == SourceMode.Idle)
            {
                return true;
            }

            // Seeded with 0, so a nonzero counter on the first read counts as new data.
            if (!this.changeCounterCacheForSource.ContainsKey(sourceName))
            {
                this.changeCounterCacheForSource.Add(sourceName, 0);
            }

            // Comparing change counter with previous measurement ensures the update happens with new samples and when measurements are new.
            if (sessionChangeCounter != this.changeCounterCacheForSource[sourceName])
            {
                // A new fetch possibly returned a value.
                this.obsoleteDataTimestampForSource.Remove(sourceName);
                // A changed counter also drops the staleness timestamp, so the one-second window
                // restarts at the next unchanged read.
                this.changeCounterCacheForSource[sourceName] = sessionChangeCounter;
                return true;
            }

            // Previous value is same as current value. Check for sample acquisition staleness.
            if (!this.obsoleteDataTimestampForSource.ContainsKey(sourceName))
            {
                // Initialze the value
                this.obsoleteDataTimestampForSource.Add(sourceName, timeStamp);
            }

            // Find out the expiration time diff.
            double acquisitionLatency = (timeStamp - this.obsoleteDataTimestampForSource[sourceName]).TotalMilliseconds;
            
            // Example: first unchanged read at 10.000 s, a later one at 11.000 s gives 1000 ms,
            // flagged obsolete; at 10.999 s it is not.
            isReadbackValueObsolete = acquisitionLatency >= 1000;

            // Return previous readback value as they are valid until some transient event happens or till the expiry.
            return true;
        }
    }
}
