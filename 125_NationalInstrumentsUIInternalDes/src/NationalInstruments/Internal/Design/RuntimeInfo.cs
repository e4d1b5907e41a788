/*
 * Holds a version constant and reports whether the running runtime version is strictly greater
 * than a given version.
 */
using System;

namespace NationalInstruments.Internal.Design
{
    internal sealed class RuntimeInfo
    {
        public static readonly Version NETFX_20 = new Version(2, 0);

        private RuntimeInfo()
        {
        }

        public static bool VersionGreaterThan(Version version)
        {
            return (Environment.Version > version);
        }
    }
}
