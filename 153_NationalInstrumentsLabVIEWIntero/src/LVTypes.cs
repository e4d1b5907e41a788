using System;
using System.Runtime.InteropServices;

namespace NationalInstruments.LabVIEW.Interop
{
    /// <summary>
    /// A single-precision complex number, laid out as LabVIEW's CSG: real part, then imaginary part.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct Cmplx64
    {
        public float re;
        public float im;
    }

    /// <summary>
    /// A double-precision complex number, laid out as LabVIEW's CDB: real part, then imaginary part.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct Cmplx128
    {
        public double re;
        public double im;
    }

    /// <summary>
    /// A LabVIEW path, carried as its text. A null Path stands for the terminal's default path.
    /// </summary>
    public struct LVPath
    {
        public string Path { get; set; }
    }

    /// <summary>
    /// A DAQ channel name. A null Channel stands for the terminal's default channel.
    /// </summary>
    public struct LVDataAcquisitionChannel
    {
        public LVDataAcquisitionChannel(string channel)
            : this()
        {
            Channel = channel;
        }

        public string Channel { get; set; }
    }

    /// <summary>
    /// A LabVIEW variant, carried as the .NET value it converts to and from.
    /// </summary>
    public class LVVariant
    {
        public object value;

        public LVVariant(object value)
        {
            this.value = value;
        }
    }

    /// <summary>
    /// A LabVIEW refnum: the runtime's 32-bit cookie, where zero is "not a refnum".
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct LVReferenceNumber
    {
        public Int32 magicCookie;

        public LVReferenceNumber(Int32 cookie)
        {
            magicCookie = cookie;
        }

        public bool IsValidLVRef()
        {
            return magicCookie != 0;
        }
    }

    /// <summary>
    /// The head of a VI's dataspace as the runtime fills it for one call: the table of the
    /// terminals' type descriptors, then the array of VIParam entries, one per terminal.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct EntryPointDSRec
    {
        internal IntPtr TypeDescriptors;
        internal IntPtr Parameter;
    }

    /// <summary>
    /// One terminal of a call: the pointer to its data and its flags (zero once an input is passed).
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct VIParam
    {
        internal IntPtr data;
        internal Int32 flags;
    }
}
