// Stand-in for the C++ runtime's part of this mixed-mode module: the native half that the compiler emitted beside
// Module1 (its start-up and exit state, the lock object, the exit lists, and the runtime types the decompiled code
// names ModuleSupport, StringRoot and __enative_startup_state) is not in the tree. Nothing in the built assembly runs
// the module start-up (a C# assembly has no native entry point), so these only let Module1's own code stand: there is
// no native start-up to run and nothing native to tear down. The runtime's managed helpers (_errMsg, _rethrow,
// _addOnExitHandler), which were no exports of a native library, are written here as managed code.
// Also written new: the native value types of the module's time and 128-bit integer code (tSSTimeAbsolute, dalviRa.U8,
// dalviRa.I8: 16 bytes, low word at offset 0, high word at offset 8, as Module1 reads them), and the two time-value
// functions of the native half that the module calls (the difference of two times and a time value in seconds).
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
    internal static uint __native_dllmain_reason = UInt32.MaxValue;
    internal static uint __native_vcclrit_reason = UInt32.MaxValue;
    internal static __enative_startup_state __native_startup_state;
    internal static bool processDetachPending;
    internal static bool domainDetachPending;
    internal static bool startupLockHeld;
    internal static int moduleCount;
    internal static delegate*<void>* __onexit_table_begin;
    internal static delegate*<void>* __onexit_table_end;
    internal static uint __exit_list_size;

    // No native DLL entry point runs, so the process and the domain are never seen detaching.
    internal static bool IsProcessDetaching()
    {
        return false;
    }

    internal static bool IsDomainDetaching()
    {
        return false;
    }

    // The managed start of the module is the only one: no native initializers or exit lists to run.
    internal static void InitializeDefaultDomainCore()
    {
    }

    internal static unsafe void NativePartOfModuleConstructor(ModuleSupport.LanguageSupport* @this)
    {
    }

    internal static void RunNativeExit()
    {
    }

    internal static void _app_exit_callback()
    {
    }

    internal static void _exit_callback()
    {
    }

    // The lock object is kept behind a GCHandle in lockHandle.
    internal static void MakeCurrentObject(object value)
    {
        lockHandle = GCHandle.ToIntPtr(GCHandle.Alloc(value)).ToPointer();
    }

    internal static object GetObjectInternal()
    {
        return lockHandle == null ? null : GCHandle.FromIntPtr(new IntPtr(lockHandle)).Target;
    }

    internal static void DestroyCurrentObject()
    {
        if (lockHandle != null)
        {
            GCHandle.FromIntPtr(new IntPtr(lockHandle)).Free();
            lockHandle = null;
        }
    }

    // The runtime's managed helpers: a failed module start is reported as a ModuleSupport.ModuleLoadException.
    public static void _errMsg(string message, Exception innerException)
    {
        throw new ModuleSupport.ModuleLoadException(message, innerException);
    }

    public static void _errMsg(string message)
    {
        throw new ModuleSupport.ModuleLoadException(message);
    }

    public static void _setRethrow()
    {
    }

    public static void _rethrow(Exception innerException, Exception nestedException)
    {
        throw new ModuleSupport.ModuleLoadExceptionHandlerException("The C++ module failed to load, and undoing its start failed too.\n", innerException, nestedException);
    }

    public static void _addOnExitHandler(EventHandler handler)
    {
        AppDomain.CurrentDomain.DomainUnload += handler;
        AppDomain.CurrentDomain.ProcessExit += handler;
    }

    /// <summary>
    /// lhs - rhs into result: a 128-bit subtraction with borrow, the same as the module's I8 subtraction.
    /// </summary>
    internal static void tSSTimeValue_subtract(tSSTimeValue* lhs, tSSTimeValue* result, tSSTimeValue* rhs)
    {
        dalviRa_I8_operator_subtract((dalviRa.I8*)lhs, (dalviRa.I8*)result, (dalviRa.I8*)rhs);
    }

    /// <summary>
    /// The time value in seconds: the signed whole seconds (the high word) plus the fraction, the low word counted in
    /// 2^-64 seconds.
    /// </summary>
    internal static double getTSSTimeValueAsDoubleSeconds(tSSTimeValue* timeValue)
    {
        return *(long*)((byte*)timeValue + 8) + *(ulong*)timeValue / 18446744073709551616.0;
    }
}

internal enum __enative_startup_state
{
    __uninitialized,
    __initializing,
    __initialized
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct _EXCEPTION_POINTERS
{
    public IntPtr ExceptionRecord;
    public IntPtr ContextRecord;
}

// The GCHandle slot (a 32-bit value) that holds the module's load-error text.
internal struct StringRoot
{
    public int handle;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
public struct tSSTimeAbsolute
{
}

namespace dalviRa
{
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    internal struct U8
    {
    }

    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    internal struct I8
    {
    }
}

namespace ModuleSupport
{
    internal static class Progress
    {
        internal enum State
        {
            NotStarted,
            Started,
            Finished
        }
    }

    // Starts with the StringRoot of the error text.
    internal struct LanguageSupport
    {
        public int errorText;
    }

    internal class ThisModule
    {
    }

    internal class ModuleLoadException : Exception
    {
        public ModuleLoadException(string message) : base(message)
        {
        }

        public ModuleLoadException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    internal class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException)
            : base(message, innerException)
        {
            NestedException = nestedException;
        }

        public Exception NestedException { get; private set; }
    }
}
