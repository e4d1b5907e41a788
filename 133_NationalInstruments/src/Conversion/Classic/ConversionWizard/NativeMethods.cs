using System;
using System.IO;
using System.Runtime.InteropServices;

namespace NationalInstruments.Conversion.Classic.ConversionWizard
{
    /// <summary>
    /// Written new (declared nowhere in the tree; its caller is ConversionApplication.StartApplication): the standard
    /// output and error handles the process had before it attached to a console.
    /// </summary>
    internal struct OutputHandles
    {
        public IntPtr Output;
        public IntPtr Error;
    }

    /// <summary>
    /// Written new (declared nowhere in the tree; its caller is ConversionApplication.StartApplication): attaches the
    /// conversion tool to the console of the process that started it, so that command line runs write to that shell.
    /// </summary>
    internal static class NativeMethods
    {
        private const int AttachParentProcess = -1;
        private const int StdOutputHandle = -11;
        private const int StdErrorHandle = -12;

        /// <summary>
        /// Keeps the current standard handles in <paramref name="previousStdHandles"/> and attaches to the parent's
        /// console. Returns whether a console was attached. Outside Windows the process already writes to the
        /// shell that started it, so nothing is attached.
        /// </summary>
        public static bool AttachToConsole(out OutputHandles previousStdHandles)
        {
            previousStdHandles = default(OutputHandles);
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                return false;
            }

            previousStdHandles.Output = GetStdHandle(StdOutputHandle);
            previousStdHandles.Error = GetStdHandle(StdErrorHandle);
            if (!AttachConsole(AttachParentProcess))
            {
                return false;
            }

            Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
            Console.SetError(new StreamWriter(Console.OpenStandardError()) { AutoFlush = true });
            return true;
        }

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool AttachConsole(int processId);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern IntPtr GetStdHandle(int standardHandle);
    }
}
