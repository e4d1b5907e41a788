using System.Collections.Generic;

namespace NationalInstruments.NativeTarget
{
    /// <summary>
    /// Provides a way to override the whitelist of managed DLLs a VI is allowed to call into.
    /// </summary>
    public interface IWhitelistDllCalls
    // Although this is in the NationalInstruments.NativeTarget namespace, it's not under NationalInstruments.NativeTarget.Restricted because NIOptIn is referenced in the
    // Restricted namespace, but this interface needs to exist in non-opted-in contexts. See CAR 818306.
    {
        /// <summary>
        /// A list of DLL names that are considered to be safe for relocated CINs to make managed calls into.
        /// This is checked at every web service and clone execution, so changing the list dynamically to disallow
        /// previously allowed DLLs can cause a VI to break mid-execution.
        /// </summary>
        IEnumerable<string> AllowedDlls { get; }
    }
}
