/*
 * Declares the native decoder's entry points and the types they exchange. DecMPA_CreateUsingFile
 * returns a DecoderSafeHandle through its out parameter, and every later call takes that handle.
 * Each call reports a ResultCode, and the header and format structs are filled in place. Disposing
 * the handle runs ReleaseHandle, which calls DecMPA_Destroy once.
 */
using System;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;

namespace NationalInstruments.X3.LauncherService
{
    /// <summary>   Interface for the DecMPA.dll.  This is a decompressor that turns MPEG audio files into PCM data </summary>
    public static class DecmpaNativeMethods
    {
        /// <summary>
        /// The path is relative, so the DLL is located through the process's normal library search
        /// rules.
        /// </summary>
        private const string DllPath = "DecMPA\\DecMPA.dll";
        /// <summary>
        /// Passed as the APIVersion argument of DecMPA_CreateUsingFile.
        /// </summary>
        internal const int DECMPA_VERSION = 1;

        /// <summary>
        /// The path is marshaled as ANSI with best-fit mapping off, so a path with characters that
        /// have no ANSI form throws instead of being silently altered.
        /// </summary>
        [DllImport(DllPath, BestFitMapping = false, CharSet = CharSet.Ansi, EntryPoint = "DecMPA_CreateUsingFile", ThrowOnUnmappableChar = true)]
        internal static extern ResultCode DecMPA_CreateUsingFile(out DecoderSafeHandle ppDecoder, [MarshalAs(UnmanagedType.LPStr)] string filePath, int APIVersion);

        [DllImport(DllPath)]
        internal static extern ResultCode DecMPA_SetParam(DecoderSafeHandle decoder, int ID, int Value);

        [DllImport(DllPath)]
        internal static extern ResultCode DecMPA_GetParam(DecoderSafeHandle decoder, int ID);

        /// <summary>
        /// pBytesDecoded receives the number of bytes placed in pBuffer, which must hold at least
        /// nBufferBytes.
        /// </summary>
        [DllImport(DllPath)]
        internal static extern ResultCode DecMPA_Decode(DecoderSafeHandle decoder, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 3)] byte[] pBuffer, int nBufferBytes, ref int pBytesDecoded);

        /// <summary>
        /// Reports a decoded byte count without copying any audio, which lets the total output size
        /// be summed before writing.
        /// </summary>
        [DllImport(DllPath)]
        internal static extern ResultCode DecMPA_DecodeNoData(DecoderSafeHandle decoder, ref int pDecodedBytes);

        [DllImport(DllPath)]
        internal static extern ResultCode DecMPA_SeekToTime(DecoderSafeHandle decoder, int Millis);

        [DllImport(DllPath)]
        internal static extern ResultCode DecMPA_GetTime(DecoderSafeHandle decoder, ref int pTime);

        [DllImport(DllPath)]
        internal static extern ResultCode DecMPA_GetDuration(DecoderSafeHandle decoder, ref int pDuration);

        [DllImport(DllPath)]
        internal static extern ResultCode DecMPA_GetOutputFormat(DecoderSafeHandle decoder, ref OutputFormat format);

        [DllImport(DllPath)]
        internal static extern ResultCode DecMPA_OutputFormatChanged(DecoderSafeHandle decoder);

        [DllImport(DllPath)]
        internal static extern ResultCode DecMPA_GetMPEGHeader(DecoderSafeHandle decoder, out MpegHeader pHeader);

        [DllImport(DllPath)]
        internal static extern ResultCode DecMPA_GetID3v2Data(DecoderSafeHandle decoder, ref byte[] ppData, ref int pDataSize);

        /// <summary>
        /// Takes a raw IntPtr because it is called from ReleaseHandle while the SafeHandle itself
        /// is being released.
        /// </summary>
        [DllImport(DllPath)]
        internal static extern void DecMPA_Destroy(IntPtr decoder);

        [DllImport(DllPath)]
        internal static extern int DecMPA_GetVersion();

        /// <summary>
        /// Ok and End are non-negative and every error is negative; End marks a normal end of
        /// stream.
        /// </summary>
        internal enum ResultCode
        {
            Ok = 0,
            End = 1,

            ErrorParameter = -1,
            ErrorUnsupported = -2,
            ErrorMemory = -3,
            ErrorInternal = -4,
            ErrorDecode = -5,
            ErrorRead = -6,
            ErrorSeek = -7,
            ErrorOpenFile = -8,
            ErrorWrongState = -9,
            ErrorNotAvailable = -10,
            ErrorIncompatibleVersion = -11
        }

        internal class DecoderSafeHandle : SafeHandle
        {
            /// <summary>
            /// Starts at zero with ownsHandle true, so the marshaler can fill it from the out
            /// parameter and release it later.
            /// </summary>
            internal DecoderSafeHandle()
                : base(IntPtr.Zero, true)
            {
            }

            public override bool IsInvalid
            {
                // A handle still at zero counts as invalid, so DecMPA_Destroy is not called for
                // it.
                get { return handle == IntPtr.Zero; }
            }

            [ReliabilityContract(Consistency.WillNotCorruptState, Cer.MayFail)]
            protected override bool ReleaseHandle()
            {
                // The field is cleared before destroying, so it does not keep the address of a
                // freed decoder.
                var h = this.handle;
                this.handle = IntPtr.Zero;
                DecmpaNativeMethods.DecMPA_Destroy(h);
                return true;
            }
        }

        /// <summary>
        /// C# structs default to sequential layout, so the field order must match the native header
        /// exactly.
        /// </summary>
        internal struct MpegHeader
        {
            public int RawData;
            public int Protection;
            public int Layer;
            public int Version;
            public int Padding;
            public int FrequencyIndex;
            public int Frequency;
            public int BitRateIndex;
            public int ExtendedMode;
            public int Mode;
            public int InputStereo;
            public int MPEG25;
            public int FrameSize;
            public int DecodedSamplesPerFrame;
            public int BitRateKbps;
        }

        /// <summary>
        /// Filled by DecMPA_GetOutputFormat, and this field order must match the native struct.
        /// </summary>
        internal struct OutputFormat
        {
            internal int nType;
            internal int nFrequency;
            internal int nChannels;
        }
    }
}
