using System.ComponentModel;

namespace NationalInstruments.Restricted.Vireo.Compiler
{
    /// <summary>
    /// Licensing constants
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class VireoLicenseInfo
    {
        /// <summary>
        /// VireoLicense ID
        /// </summary>
        /// <remarks> Co-located with the AssemblyLicense exports so that if one
        /// changes, the other changes as well.</remarks>
        public const string VireoLicenseId = "{7511AA76-B324-43E8-8974-E5F6A53A7B44}";
    }
}
