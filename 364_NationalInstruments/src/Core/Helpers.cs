using System.Linq;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Checks on the callers of the licence state.
    /// </summary>
    internal static class Helpers
    {
        /// <summary>
        /// Whether a caller whose assembly carries the given public key may change the licence state: only an assembly
        /// signed with the key of this framework at run time is. An unsigned caller, or a framework that is not signed
        /// itself, is never authorized.
        /// </summary>
        /// <param name="callingPublicKey">The public key of the calling assembly's name.</param>
        internal static bool IsAuthorizedCaller(byte[] callingPublicKey)
        {
            var frameworkPublicKey = typeof(Helpers).Assembly.GetName().GetPublicKey();
            return callingPublicKey != null && callingPublicKey.Length > 0
                && frameworkPublicKey != null && frameworkPublicKey.Length > 0
                && callingPublicKey.SequenceEqual(frameworkPublicKey);
        }
    }
}
