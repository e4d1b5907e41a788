/*
 * Treats a transport status as usable only when it is Available or Connected.
 */
namespace NationalInstruments.Casper
{
    public static class DeviceTransportStatusExtensions
    {
        public static bool IsWorkable(this DeviceTransportStatus status)
        {
            return status == DeviceTransportStatus.Available || status == DeviceTransportStatus.Connected;
        }
    }
}
