// Stand-in for the IVI Foundation's IVI.NET switch class (Ivi.Swtch): its enums, with the members the GaldaLor driver
// converts to and from (numbered as the driver's own enums, which it casts across).
namespace Ivi.Swtch
{
    /// <summary>Whether a path between two channels can be made.</summary>
    public enum PathCapability
    {
        PathAvailable = 1,
        PathExists = 2,
        PathUnsupported = 3,
        ResourceInUse = 4,
        SourceConflict = 5,
        ChannelNotAvailable = 6,
    }

    /// <summary>How a scan breaks one connection and makes the next.</summary>
    public enum ScanMode
    {
        None = 0,
        BreakBeforeMake = 1,
        BreakAfterMake = 2,
    }
}
