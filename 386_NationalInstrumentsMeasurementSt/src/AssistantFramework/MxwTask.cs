using System;
using System.Runtime.InteropServices;
using NationalInstruments.MeasurementStudio.Text;

namespace NationalInstruments.MeasurementStudio.AssistantFramework
{
    /// <summary>
    /// A task of the MAX task library (mxwTask.dll, which MAX installs; it is not part of this tree).
    /// </summary>
    public class MxwTask : IDisposable
    {
        private const string MxwTaskLibrary = "mxwTask.dll";

        private static bool _libraryLoaded;
        private IntPtr _handle;
        private IntPtr _window;

        private MxwTask(IntPtr handle)
        {
            _handle = handle;
        }

        ~MxwTask()
        {
            Dispose(false);
        }

        /// <summary>
        /// Loads a task from the data of a task file.
        /// </summary>
        public static MxwTask CreateFromBlob(byte[] blob)
        {
            ParameterCheck.ValidateNotEmpty(blob, "blob");
            EnsureLibrary();

            IntPtr info;
            NativeMethods.mxwCreateMsgInfo(out info);
            IntPtr handle;
            int hr = NativeMethods.mxwLoadTaskFromBlob(blob, blob.Length, out handle, info);
            CheckError(hr, info);
            return new MxwTask(handle);
        }

        /// <summary>
        /// Creates a new task of a style; <see langword="null"/> when the user cancels its creation.
        /// </summary>
        public static MxwTask CreateNewTask(Guid style, IntPtr parent)
        {
            EnsureLibrary();

            IntPtr info;
            NativeMethods.mxwCreateMsgInfo(out info);
            IntPtr handle;
            int hr = NativeMethods.mxwCreateNewTask(style.ToByteArray(), parent, 0, out handle, info);
            if (hr == 1)
            {
                NativeMethods.mxwCleanupMsgInfo(info);
                return null;
            }
            CheckError(hr, info);
            return new MxwTask(handle);
        }

        /// <summary>
        /// Creates a task that copies a task stored in MAX, given the style of the copy.
        /// </summary>
        public static MxwTask CreateCopyFromMaxTask(Guid taskId, Guid style)
        {
            EnsureLibrary();

            IntPtr info;
            NativeMethods.mxwCreateMsgInfo(out info);
            IntPtr handle;
            int hr = NativeMethods.mxwCreateCopyOfMXSTask(IntPtr.Zero, taskId.ToByteArray(), out handle, info);
            CheckError(hr, info);
            MxwTask task = new MxwTask(handle);
            hr = NativeMethods.mxwTask_SetActiveStyle(handle, ref style);
            CheckError(hr, IntPtr.Zero);
            return task;
        }

        /// <summary>
        /// Whether the task's editor allows changes now.
        /// </summary>
        public bool CanModify
        {
            get
            {
                ThrowIfNotInitialized();
                int hr = NativeMethods.mxwTask_CanModifyTask(_handle);
                if (hr < 0 || hr > 1)
                {
                    CheckError(hr, IntPtr.Zero);
                }
                return hr == 0;
            }
        }

        /// <summary>
        /// The window of the task's editor, while it is open.
        /// </summary>
        public MxwHostedWindow HostedWindow
        {
            get { return new MxwHostedWindow(_window); }
        }

        /// <summary>
        /// Opens the task's editor in a window of the parent.
        /// </summary>
        public void Edit(IntPtr parent, bool childWindow, bool synchronous, bool actAsDialog)
        {
            ThrowIfNotInitialized();
            int hr = NativeMethods.mxwEditTask(ref _handle, parent, childWindow, synchronous, actAsDialog, out _window);
            CheckError(hr, IntPtr.Zero);
        }

        /// <summary>
        /// Accepts the editor's contents; <see langword="false"/> when the editor refuses them.
        /// </summary>
        public bool DoDlgOK()
        {
            ThrowIfNotInitialized();
            return NativeMethods.mxwDoDlgOK(_handle) == 0;
        }

        /// <summary>
        /// Closes the task's editor window, if one is open.
        /// </summary>
        public void CloseWindow()
        {
            if (_window != IntPtr.Zero)
            {
                int hr = NativeMethods.mxwCloseAsyncTaskEditor(_window.ToInt32());
                CheckError(hr, IntPtr.Zero);
                _window = IntPtr.Zero;
            }
        }

        /// <summary>
        /// The data of the task, as a task file holds it.
        /// </summary>
        public byte[] GetBlob()
        {
            ThrowIfNotInitialized();
            IntPtr blob;
            int length;
            int hr = NativeMethods.mxwGetTaskBlob(_handle, out blob, out length);
            CheckError(hr, IntPtr.Zero);

            byte[] buffer = new byte[length];
            Marshal.Copy(blob, buffer, 0, length);
            hr = NativeMethods.mxwCleanupTaskBlob(blob);
            CheckError(hr, IntPtr.Zero);
            return buffer;
        }

        /// <summary>
        /// The name of the task.
        /// </summary>
        public string GetName()
        {
            ThrowIfNotInitialized();
            string name;
            int hr = NativeMethods.mxwTask_GetName(_handle, out name);
            CheckError(hr, IntPtr.Zero);
            return name;
        }

        /// <summary>
        /// Gets the style of the task.
        /// </summary>
        public Guid ActiveStyleId
        {
            get
            {
                ThrowIfNotInitialized();
                Guid style = Guid.Empty;
                int hr = NativeMethods.mxwTask_GetActiveStyleID(_handle, ref style);
                if (hr != 0)
                {
                    Marshal.ThrowExceptionForHR(hr);
                }
                return style;
            }
        }

        /// <summary>
        /// Shows the errors of a MAX error info handle in the task library's error dialog, and frees the handle.
        /// </summary>
        public static void DisplayErrorInfo(string title, string intro, IntPtr info, int flags)
        {
            ParameterCheck.ValidateNotZero(info, "info");
            EnsureLibrary();
            NativeMethods.mxwDisplayErrorDlg(title, intro, info, flags);
            NativeMethods.mxwCleanupMsgInfo(info);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (_handle != IntPtr.Zero)
            {
                NativeMethods.mxwTask_Release(_handle);
                _handle = IntPtr.Zero;
            }
        }

        private void ThrowIfNotInitialized()
        {
            if (_handle == IntPtr.Zero)
            {
                throw new InvalidOperationException(Resources.MxwTaskNotInitialized);
            }
        }

        /// <summary>
        /// Throws an MxwException when the error info holds messages, else frees it and throws for a failed result.
        /// </summary>
        private static void CheckError(int hr, IntPtr info)
        {
            if (hr != 0 && info != IntPtr.Zero && Marshal.ReadInt32(info, 4) != 0)
            {
                throw new MxwException(info);
            }

            if (info != IntPtr.Zero)
            {
                NativeMethods.mxwCleanupMsgInfo(info);
            }
            if (hr != 0)
            {
                Marshal.ThrowExceptionForHR(hr);
            }
        }

        /// <summary>
        /// The task library stands in the MAX folder; it is loaded and initialized once.
        /// </summary>
        private static void EnsureLibrary()
        {
            if (!_libraryLoaded)
            {
                string path = StringUtility.EnsureTrailingBackslash(Max.Config.MaxAssistantDirectory) + MxwTaskLibrary;
                if (MeasurementStudio.NativeMethods.LoadLibrary(path) == IntPtr.Zero)
                {
                    Marshal.ThrowExceptionForHR(Marshal.GetHRForLastWin32Error());
                }
                NativeMethods.mxwInitialize();
                _libraryLoaded = true;
            }
        }

        private static class NativeMethods
        {
            [DllImport(MxwTaskLibrary, EntryPoint = "_mxwInitialize@0")]
            internal static extern int mxwInitialize();

            [DllImport(MxwTaskLibrary, EntryPoint = "_mxwCreateMsgInfo@4")]
            internal static extern int mxwCreateMsgInfo(out IntPtr info);

            [DllImport(MxwTaskLibrary, EntryPoint = "_mxwCleanupMsgInfo@4")]
            internal static extern int mxwCleanupMsgInfo(IntPtr info);

            [DllImport(MxwTaskLibrary, EntryPoint = "_mxwLoadTaskFromBlob@16")]
            internal static extern int mxwLoadTaskFromBlob(byte[] blob, int blobSize, out IntPtr task, IntPtr info);

            [DllImport(MxwTaskLibrary, EntryPoint = "_mxwTask_GetActiveStyleID@8")]
            internal static extern int mxwTask_GetActiveStyleID(IntPtr task, ref Guid style);

            [DllImport(MxwTaskLibrary, EntryPoint = "_mxwTask_Release@4")]
            internal static extern int mxwTask_Release(IntPtr task);

            [DllImport(MxwTaskLibrary, EntryPoint = "_mxwCreateNewTask@20")]
            internal static extern int mxwCreateNewTask(byte[] style, IntPtr parent, uint styleId, out IntPtr task, IntPtr info);

            [DllImport(MxwTaskLibrary, EntryPoint = "_mxwCreateCopyOfMXSTask@16")]
            internal static extern int mxwCreateCopyOfMXSTask(IntPtr taskIn, byte[] taskId, out IntPtr task, IntPtr info);

            [DllImport(MxwTaskLibrary, EntryPoint = "_mxwTask_SetActiveStyle@8")]
            internal static extern int mxwTask_SetActiveStyle(IntPtr task, ref Guid style);

            [DllImport(MxwTaskLibrary, EntryPoint = "_mxwTask_CanModifyTask@4")]
            internal static extern int mxwTask_CanModifyTask(IntPtr task);

            [DllImport(MxwTaskLibrary, EntryPoint = "_mxwEditTask@24")]
            internal static extern int mxwEditTask(ref IntPtr task, IntPtr parent, bool childWindow, bool synchronous,
                bool actAsDialog, out IntPtr editorWindow);

            [DllImport(MxwTaskLibrary, EntryPoint = "_mxwDoDlgOK@4")]
            internal static extern int mxwDoDlgOK(IntPtr task);

            [DllImport(MxwTaskLibrary, EntryPoint = "_mxwCloseAsyncTaskEditor@4")]
            internal static extern int mxwCloseAsyncTaskEditor(int editorWindow);

            [DllImport(MxwTaskLibrary, EntryPoint = "_mxwGetTaskBlob@12")]
            internal static extern int mxwGetTaskBlob(IntPtr task, out IntPtr blob, out int blobSize);

            [DllImport(MxwTaskLibrary, EntryPoint = "_mxwCleanupTaskBlob@4")]
            internal static extern int mxwCleanupTaskBlob(IntPtr blob);

            [DllImport(MxwTaskLibrary, EntryPoint = "_mxwTask_GetName@8")]
            internal static extern int mxwTask_GetName(IntPtr task, [MarshalAs(UnmanagedType.BStr)] out string name);

            [DllImport(MxwTaskLibrary, EntryPoint = "_mxwDisplayErrorDlg@16")]
            internal static extern int mxwDisplayErrorDlg([MarshalAs(UnmanagedType.BStr)] string title,
                [MarshalAs(UnmanagedType.BStr)] string intro, IntPtr info, int flags);
        }
    }

    /// <summary>
    /// The window of a task's editor, hosted in a window of the caller's.
    /// </summary>
    public sealed class MxwHostedWindow
    {
        private readonly IntPtr _handle;

        internal MxwHostedWindow(IntPtr handle)
        {
            _handle = handle;
        }

        /// <summary>
        /// Moves and sizes the window within its parent.
        /// </summary>
        public void Move(int x, int y, int width, int height)
        {
            if (_handle != IntPtr.Zero && !MoveWindow(_handle, x, y, width, height, true))
            {
                Marshal.ThrowExceptionForHR(Marshal.GetHRForLastWin32Error());
            }
        }

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool MoveWindow(IntPtr window, int x, int y, int width, int height, bool repaint);
    }
}
