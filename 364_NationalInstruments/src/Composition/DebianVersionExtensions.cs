using System;
using System.Linq;

namespace NationalInstruments.Composition
{
    /// <summary>
    /// Reads the package versions that manifests carry, written in the Debian form [epoch:]upstream[-revision]
    /// (e.g. "20.0.0.49152-0+f0").
    /// </summary>
    internal static class DebianVersionExtensions
    {
        /// <summary>
        /// Returns the numeric part of the upstream version (at most four numbers; "20" gives 20.0); the epoch and
        /// the revision are dropped.
        /// </summary>
        internal static Version ParseDebianVersion(this string version)
        {
            string upstream = version.Substring(version.IndexOf(':') + 1);
            int revision = upstream.LastIndexOf('-');
            if (revision >= 0)
            {
                upstream = upstream.Substring(0, revision);
            }
            string numeric = new string(upstream.TakeWhile(c => char.IsDigit(c) || c == '.').ToArray());
            int[] parts = numeric.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries).Take(4).Select(int.Parse).ToArray();
            switch (parts.Length)
            {
                case 0:
                    throw new FormatException("Not a package version: " + version);
                case 1:
                    return new Version(parts[0], 0);
                case 2:
                    return new Version(parts[0], parts[1]);
                case 3:
                    return new Version(parts[0], parts[1], parts[2]);
                default:
                    return new Version(parts[0], parts[1], parts[2], parts[3]);
            }
        }
    }
}
