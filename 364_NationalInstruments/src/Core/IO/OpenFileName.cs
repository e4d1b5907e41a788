/*
 * Lays out the Windows OPENFILENAME structure field by field in sequential order with Unicode
 * strings, so an instance can be marshaled to the comdlg32 file dialogs; OpenFileFlags gives the
 * bits that go into Flags.
 */
using System;
using System.Runtime.InteropServices;

namespace NationalInstruments.Core.IO
{
    /// <summary>
    /// The options and result of the Windows file dialogs (comdlg32's OPENFILENAME).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public class OpenFileName
    {
        /// <summary>
        /// Measured from this class itself, so adding, removing or reordering fields changes the
        /// size the native call is told.
        /// </summary>
        public int StructSize = Marshal.SizeOf(typeof(OpenFileName));
        public IntPtr Owner;
        public IntPtr Instance;
        public string Filter;
        public IntPtr CustomFilter;
        public int MaxCustomFilter;
        public int FilterIndex;
        public IntPtr File;
        /// <summary>
        /// Counted in characters, not bytes, of the unmanaged buffer File points to;
        /// LongPathFileDialog passes 32767.
        /// </summary>
        public int MaxFile;
        public IntPtr FileTitle;
        public int MaxFileTitle;
        public string InitialDirectory;
        public string Title;
        public uint Flags;
        public short FileOffset;
        public short FileExtension;
        public string DefaultExtension;
        public IntPtr CustomData;
        public IntPtr Hook;
        public string TemplateName;
        public IntPtr Reserved;
        public int ReservedNumber;
        public int FlagsEx;
    }

    /// <summary>
    /// The flags of <see cref="OpenFileName.Flags"/>.
    /// </summary>
    [Flags]
    public enum OpenFileFlags : uint
    {
        OFN_OVERWRITEPROMPT = 0x00000002,
        OFN_NOCHANGEDIR = 0x00000008,
        OFN_ALLOWMULTISELECT = 0x00000200,
        OFN_PATHMUSTEXIST = 0x00000800,
        OFN_EXPLORER = 0x00080000,
    }
}
