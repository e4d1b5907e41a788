namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the next reservation state to attempt.
    /// </summary>
    internal enum NextReservationState
    {
        /// <summary>
        /// NoChange here is a different code from Level.NoChange and SensorPowerCfg.NoChange, so
        /// the members are not interchangeable by cast.
        /// </summary>
        NoChange = 15954,
        AttemptReserve = 15955,
        AttemptUnreserve = 15956
    }
}
