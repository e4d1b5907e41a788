/*
 * Result codes for archive operations, and the two archive formats, tar.gz and ar.
 */
namespace NationalInstruments.Restricted.RealTime.IpkPackageBuilder
{
    public enum ArchiveResult
    {
        Ok,
        EndOfFile,
        Warn,
        Retry,
        Fatal
    }

    public enum ArchiveType
    {
        TarGz,
        Ar
    }
}
