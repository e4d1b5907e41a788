namespace NationalInstruments.ModularInstruments.ZalvaRen
{
    /// <summary>
    /// Measurements with the compliance state of each channel, one entry per channel. The arrays are stored as given,
    /// not copied.
    /// </summary>
    public struct DCPowerMeasureWithComplianceResult
    {
        internal DCPowerMeasureWithComplianceResult(double[] voltageMeasurements, double[] currentMeasurements, bool[] inCompliance)
        {
            VoltageMeasurements = voltageMeasurements;
            CurrentMeasurements = currentMeasurements;
            InCompliance = inCompliance;
        }

        public double[] VoltageMeasurements { get; }

        public double[] CurrentMeasurements { get; }

        public bool[] InCompliance { get; }
    }
}
