/*
 * Velocity unit codes. FromCustomScale reuses 10065 from the length units, and MetersPerSecond's
 * 15959 sits apart from the run 16007 to 16010.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum VelocityUnits2
    {
        MetersPerSecond = 15959,
        KilometersPerHour = 16007,
        FeetPerSecond = 16008,
        MilesPerHour = 16009,
        Knots = 16010,
        FromCustomScale = 10065,
    }
}
