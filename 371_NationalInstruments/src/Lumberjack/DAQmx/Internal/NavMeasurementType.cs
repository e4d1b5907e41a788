/*
 * Seven navigation measurement codes. Timestamp is 15986, outside the run 15997 to 16003, which
 * skips 16002.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum NavMeasurementType
    {
        Altitude = 15997,
        Longitude = 15998,
        Latitude = 15999,
        SpeedOverGround = 16000,
        Track = 16001,
        Timestamp = 15986,
        VertVelocity = 16003,
    }
}
