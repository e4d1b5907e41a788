using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace NationalInstruments.UserAccount
{
    /// <summary>
    /// Finds the code that asks for an account manager.
    /// </summary>
    internal static class AccountManagerFactory
    {
        /// <summary>
        /// The public key of the first assembly on the stack outside this one; an empty key when there is none.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static byte[] GetCallingAssemblyPublicKey()
        {
            var ownAssembly = typeof(AccountManagerFactory).Assembly;
            foreach (var frame in new StackTrace().GetFrames())
            {
                var assembly = frame.GetMethod()?.DeclaringType?.Assembly;
                if (assembly != null && assembly != ownAssembly)
                {
                    return assembly.GetName().GetPublicKey() ?? new byte[0];
                }
            }
            return new byte[0];
        }
    }
}
