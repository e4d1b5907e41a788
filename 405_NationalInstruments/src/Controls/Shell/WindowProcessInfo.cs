using System;
using System.Diagnostics;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// The process that owns a window, as picked with the <see cref="ProcessPickerControl"/>: the window's handle, the
    /// process's id and name. Disposing it releases the process handle it holds.
    /// </summary>
    public sealed class WindowProcessInfo : IDisposable
    {
        private readonly Process _process;

        /// <summary>
        /// Initializes a new instance of the <see cref="WindowProcessInfo"/> class for the process owning a window.
        /// </summary>
        /// <param name="windowHandle">The window's handle.</param>
        public WindowProcessInfo(IntPtr windowHandle)
        {
            WindowHandle = windowHandle;
            uint processId;
            NativeWindowMethods.GetWindowThreadProcessId(windowHandle, out processId);
            ProcessId = (int)processId;
            _process = Process.GetProcessById(ProcessId);
        }

        /// <summary>
        /// Gets the handle of the picked window.
        /// </summary>
        public IntPtr WindowHandle { get; }

        /// <summary>
        /// Gets the id (PID) of the process owning the window.
        /// </summary>
        public int ProcessId { get; }

        /// <summary>
        /// Gets the name of the process owning the window.
        /// </summary>
        public string ProcessName
        {
            get { return _process.ProcessName; }
        }

        /// <inheritdoc />
        public void Dispose()
        {
            _process.Dispose();
        }
    }
}
