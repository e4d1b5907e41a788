// Written new from its caller (ExternalApplicationUtilities, which tells a start the user cancelled from a failed one):
// no part holds it.
namespace NationalInstruments.Interop
{
    /// <summary>
    /// The Win32 error codes the code compares a native error code with.
    /// </summary>
    internal static class Win32ErrorCodes
    {
        /// <summary>
        /// The operation was cancelled by the user (ERROR_CANCELLED).
        /// </summary>
        public const int ERROR_CANCELLED = 1223;
    }
}
