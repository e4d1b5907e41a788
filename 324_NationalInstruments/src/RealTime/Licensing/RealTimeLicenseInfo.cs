/*
 * Holds string constants for the real-time base license name, its identifier, and the real-time
 * module package name.
 */
namespace NationalInstruments.RealTime.Licensing
{
    public static class RealTimeLicenseInfo
    {
        public const string RealTimeBaseLicenseName = "REALTIME_BASE";
        public const string RealTimeBaseLicenseId = "{F06F66D6-9CE5-4AA8-A4F4-EC2048A60F62}";
        public const string RealTimePackageName = "ni-labview-nxg-5.0.0-realtime-module";
    }
}
