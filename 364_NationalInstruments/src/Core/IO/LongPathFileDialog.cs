using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;

namespace NationalInstruments.Core.IO
{
    /// <summary>
    /// A Windows file dialog that takes and gives paths longer than MAX_PATH.
    /// </summary>
    public abstract class LongPathFileDialog
    {
        private const int MaxPathLength = 32767;

        /// <summary>
        /// Gets or sets the file types offered, as "Description|*.ext|Description|*.ext".
        /// </summary>
        public string Filter { get; set; }

        /// <summary>
        /// Gets or sets the title of the dialog.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets whether several files may be chosen.
        /// </summary>
        public bool Multiselect { get; set; }

        /// <summary>
        /// Gets or sets the folder the dialog starts in.
        /// </summary>
        public string InitialDirectory { get; set; }

        /// <summary>
        /// Gets or sets the file chosen (the first one when several are), or the name the dialog starts with.
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Shows the dialog; true when the user chose a file.
        /// </summary>
        public bool? ShowDialog()
        {
            return ShowDialog(null);
        }

        /// <summary>
        /// Shows the dialog owned by <paramref name="ownerWindow"/>; true when the user chose a file.
        /// </summary>
        public bool? ShowDialog(Window ownerWindow)
        {
            IntPtr buffer = Marshal.AllocHGlobal(MaxPathLength * sizeof(char));
            try
            {
                var initialName = (FileName ?? string.Empty).ToCharArray();
                Marshal.Copy(initialName, 0, buffer, Math.Min(initialName.Length, MaxPathLength - 1));
                Marshal.WriteInt16(buffer, Math.Min(initialName.Length, MaxPathLength - 1) * sizeof(char), 0);
                var options = new OpenFileName
                {
                    Owner = ownerWindow != null ? new WindowInteropHelper(ownerWindow).Handle : IntPtr.Zero,
                    Filter = string.IsNullOrEmpty(Filter) ? null : Filter.Replace('|', '\0') + "\0\0",
                    File = buffer,
                    MaxFile = MaxPathLength,
                    InitialDirectory = InitialDirectory,
                    Title = Title,
                    Flags = (uint)(OpenFileFlags.OFN_EXPLORER | OpenFileFlags.OFN_NOCHANGEDIR | OpenFileFlags.OFN_PATHMUSTEXIST |
                        (Multiselect ? OpenFileFlags.OFN_ALLOWMULTISELECT : 0)),
                };
                if (!ShowDialogInternal(options))
                {
                    return false;
                }
                var names = ReadNames(buffer);
                // Several files come as the folder followed by the names.
                FileName = names.Count > 1 ? LongPath.Combine(names[0], names[1]) : names[0];
                return true;
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }

        /// <summary>
        /// Shows the native dialog with <paramref name="options"/>; true when the user chose a file.
        /// </summary>
        protected abstract bool ShowDialogInternal(OpenFileName options);

        private static List<string> ReadNames(IntPtr buffer)
        {
            var names = new List<string>();
            int offset = 0;
            string name;
            while ((name = Marshal.PtrToStringUni(buffer + offset)).Length > 0)
            {
                names.Add(name);
                offset += (name.Length + 1) * sizeof(char);
            }
            return names;
        }
    }
}
