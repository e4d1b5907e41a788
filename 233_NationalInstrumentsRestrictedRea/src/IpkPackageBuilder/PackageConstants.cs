/*
 * Supplies default octal permission strings and owner and group names for archive entries; 0775
 * means rwxrwxr-x.
 */
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Restricted.RealTime.IpkPackageBuilder
{
    internal static class PackageConstants
    {
        public const string DefaultArchiveDirectoryPermissions = "0775";
        public const string DefaultArchiveFilePermissions = "0775";
        public const string DefaultArchiveFileUserName = "root";
        public const string DefaultArchiveFileGroup = "root";
    }
}
