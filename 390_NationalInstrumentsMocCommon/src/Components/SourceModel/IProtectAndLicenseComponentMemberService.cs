using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Protects and Locks components.
    /// </summary>
    internal interface IProtectAndLicenseComponentMemberService
    {
        /// <summary>
        /// Protects the source file resource.
        /// </summary>
        /// <param name="lockedSourceFile">The source file.</param>
        void ProtectSourceFile(ILockedSourceFile lockedSourceFile);

        /// <summary>
        /// Licenses the source file resource.
        /// </summary>
        /// <param name="lockedSourceFile">The source file.</param>
        void LicenseSourceFile(ILockedSourceFile lockedSourceFile);
    }
}
