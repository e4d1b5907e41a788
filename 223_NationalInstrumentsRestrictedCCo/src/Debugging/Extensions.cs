/*
 * Decides whether an attach or detach module message concerns a C node module. Both overloads
 * answer true for every module except one whose file name is cvidebug.dll, compared
 * case-insensitively.
 */
using System;
using NationalInstruments.Core.IO;

namespace NationalInstruments.Restricted.CCode.Debugging
{
    static class Extensions
    {
        internal static bool IsCNodeModule(this DebuggerAttachToModuleMessage message)
        {
            return IsCNodeModulePath(message.ModulePath);
        }

        internal static bool IsCNodeModule(this DebuggerDetachFromModuleMessage message)
        {
            return IsCNodeModulePath(message.ModulePath);
        }

        static bool IsCNodeModulePath(string dllPath)
        {
            // We ignore the cvidebug.dll.
            return !string.Equals(LongPath.GetFileName(dllPath), "cvidebug.dll", StringComparison.OrdinalIgnoreCase);
        }
    }
}
