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

            [DllImport(MxwTaskLibrary, EntryPoint = "_mxwDisplayErrorDlg@16")]
            internal static extern int mxwDisplayErrorDlg([MarshalAs(UnmanagedType.BStr)] string title,
                [MarshalAs(UnmanagedType.BStr)] string intro, IntPtr info, int flags);
        }
    }
}
