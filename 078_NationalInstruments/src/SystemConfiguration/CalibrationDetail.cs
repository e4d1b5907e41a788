/*
 * Fixed snapshot of one calibration record. The name, time and temperature are captured at
 * construction and returned unchanged, so reading them makes no native calls, and a null name is
 * reported as an empty string.
 */
using System;

namespace NationalInstruments.SystemConfiguration
{
    /// <summary>Represents the Calibration Info.</summary>
    public sealed class CalibrationDetail
    {
        /// <summary>
        /// Stored exactly as given, possibly null, and Name hides the null.
        /// </summary>
        private readonly string _cachedName;
        private readonly DateTime _cachedTime;
        private readonly Double _cachedTemperature;

        internal CalibrationDetail(string name, DateTime time, double temperature)
        {
            _cachedName = name;
            _cachedTime = time;
            _cachedTemperature = temperature;
        }

        public string Name
        {
            get
            {
                return _cachedName ?? String.Empty;
            }
        }

        public DateTime LastTime
        {
            get
            {
                return _cachedTime;
            }
        }

        public Double LastTemperature
        {
            get
            {
                return _cachedTemperature;
            }
        }
    }
}
