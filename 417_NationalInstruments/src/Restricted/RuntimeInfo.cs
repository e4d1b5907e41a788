using System;
using System.ComponentModel;
using System.Security.Permissions;

namespace NationalInstruments.Restricted
{
    /// <summary>
    /// Useful information about the current runtime/environment.
    /// </summary>
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    [StrongNameIdentityPermission(SecurityAction.InheritanceDemand, PublicKey = "00240000048000009400000006020000002400005253413100040000010001003300e3b6e53c2622ef3c5fde7236accaa9e8c5822414a8ecceff394f62385c7127ab095742b0c800d37f6a83bedf5326e161b4bd5a01034663195410c6bdf9ae6cc9f4dcb119964e7f60bd0f885fbdb99b71f8e3f54fbe1b78d45822cad8fee6db73e75b1e3d9083bfaad701a28ba849854c1944f3b788835ff4a8010138a5b1")]
    public sealed class RuntimeInfo
    {
        private RuntimeInfo()
        {
        }
        
        /// <summary>
        /// Version 2.0 has no build or revision parts, which affects how it compares with the full
        /// runtime version.
        /// </summary>
        public static readonly Version NETFX_20 = new Version(2, 0);

        /// <summary>
        /// Returns whether the current framework is greater than the given version.
        /// </summary>
        public static bool VersionGreaterThan(Version version)
        {
            // Strictly greater. A runtime of 2.0.50727 counts as greater than NETFX_20 because 2.0
            // has no build part, so this check does not tell a 2.0 runtime from a later one.
            return Environment.Version > version;
        }
    }
}
