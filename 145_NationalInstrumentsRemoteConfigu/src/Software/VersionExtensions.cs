/*
 * Debian-style version pattern: optional one-digit epoch and colon, dotted digits, optional hyphen
 * revision; the Regex matches whole strings.
 */
using System.Text.RegularExpressions;

namespace NationalInstruments.RemoteConfiguration.Wpf.Software
{
    internal static class VersionExtensions
    {
        public static readonly string DebianVersionRegexPattern = @"((?<epoch>\d)\:)?(?<version>[\d\.]*)(\-(?<revision>[a-zA-Z0-9\.\+\~]*))?";

        public static readonly Regex DebianVersionRegex = new Regex("^" + DebianVersionRegexPattern + "$");
    }
}
