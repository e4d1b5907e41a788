using System;

namespace NationalInstruments.Internal.Design
{
    using NationalInstruments.UI;

    internal sealed class RuntimeInfo
    {
        private RuntimeInfo() {}

        public static readonly Version NETFX_20 = new Version(2, 0);

        /// returns true if the Environment version is greater than a specific version
        /// ignore previous/sp/hf etc. any string at the tail of Version
        public static bool VersionGreaterThan(Version version)
        {
            // Compares the full four-part CLR version. Any 2.0 build with nonzero build numbers is
            // greater than NETFX_20 (2.0).
            return (Environment.Version > version); // operator > overwrote
        }
    }
}
