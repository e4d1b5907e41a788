// Stand-in for the C++ runtime's part of this mixed-mode module: the native half that the compiler
// emitted beside Module1 (its start-up state, flags, lock and exit lists, and the CRT implementation
// types the decompiled code names "f", "i" and "j") is not in the tree. Nothing in the built assembly
// runs the module start-up (a C# assembly has no native entry point), so these only let Module1's
// own code stand: there is no native start-up to run and nothing to tear down.
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
    internal static int z;
    internal static bool y;
    internal static bool ae;
    internal static bool ab;
    internal static bool w;
    internal static unsafe delegate*<void>* aq;
    internal static unsafe delegate*<void>* av;
    internal static ulong ar;
    internal static uint __scrt_native_dllmain_reason;
    internal static __scrt_native_startup_state __scrt_current_native_startup_state;

    // The managed start of the module is the only one: there is no native start-up.
    internal static bool cu()
    {
        return true;
    }

    internal static bool cv()
    {
        return false;
    }

    internal static void cy()
    {
    }

    internal static unsafe void dm(f.LanguageSupport* languageSupport)
    {
    }

    internal static void dq()
    {
    }

    internal static void _app_exit_callback()
    {
    }

    internal static void _exit_callback()
    {
    }

    // The lock object is kept behind a GCHandle in lockHandle.
    internal static unsafe void ed(object value)
    {
        lockHandle = GCHandle.ToIntPtr(GCHandle.Alloc(value)).ToPointer();
    }

    internal static unsafe object ee()
    {
        return lockHandle == null ? null : GCHandle.FromIntPtr(new IntPtr(lockHandle)).Target;
    }

    internal static unsafe void ef()
    {
        if (lockHandle != null)
        {
            GCHandle.FromIntPtr(new IntPtr(lockHandle)).Free();
            lockHandle = null;
        }
    }
}

internal enum __scrt_native_startup_state
{
    uninitialized_value,
    initializing,
    initialized
}

internal struct _EXCEPTION_POINTERS
{
    public IntPtr ExceptionRecord;
    public IntPtr ContextRecord;
}

// The native slots that hold a GCHandle as a 64-bit value (a task handle's, a message's).
internal struct i
{
    public long handle;
}

internal struct j
{
    public long handle;
}

namespace f
{
    internal enum Progress
    {
        NotStarted,
        Started,
        Finished
    }

    internal struct LanguageSupport
    {
        public long messageHandle;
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

    /// <summary>
    /// Runs the registered handlers when the application domain unloads or the process exits.
    /// </summary>
    internal class ModuleUninitializer
    {
        internal static readonly ModuleUninitializer _ModuleUninitializer = new ModuleUninitializer();

        internal void AddHandler(EventHandler handler)
        {
            AppDomain.CurrentDomain.DomainUnload += handler;
            AppDomain.CurrentDomain.ProcessExit += handler;
        }
    }

    internal class ThisModule
    {
    }
}
