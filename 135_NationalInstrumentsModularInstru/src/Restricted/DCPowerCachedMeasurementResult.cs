using System.ComponentModel;

namespace NationalInstruments.ModularInstruments.ZalvaRen.Restricted
{
    /// <summary>
    /// The measurements the driver last returned, one entry per channel. The arrays are stored as given, not copied.
    /// </summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public struct DCPowerCachedMeasurementResult
    {
        internal DCPowerCachedMeasurementResult(double[] voltageMeasurements, double[] currentMeasurements, bool[] inCompliance, ulong[] accumulatedMeasurementAvailableAt, int[] rangeTableSelectorIndex)
        {
            VoltageMeasurements = voltageMeasurements;
            CurrentMeasurements = currentMeasurements;
            InCompliance = inCompliance;
            ChangeCounter = accumulatedMeasurementAvailableAt;
            RangeTableSelectorIndex = rangeTableSelectorIndex;
        }

        public double[] VoltageMeasurements { get; }

        public double[] CurrentMeasurements { get; }

        public bool[] InCompliance { get; }

        /// <summary>Counts the measurements accumulated when each one became available; it grows with each new one.</summary>
        public ulong[] ChangeCounter { get; }

        public int[] RangeTableSelectorIndex { get; }
    }
}
