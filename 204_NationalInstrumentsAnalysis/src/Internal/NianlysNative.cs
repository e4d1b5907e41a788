/*
 * Declares the managed entry points into the native library nianlys.dll and tries to make that
 * library loadable before the first call. A static constructor runs before any member is used. It
 * records the process bitness, and if loading the library by its bare name fails, it loads it from
 * a directory read from the registry. Later DllImport calls can then resolve to the module already
 * in the process. Most members are public extern bindings that callers invoke directly, with the
 * runtime marshaling managed arrays, structs and enums. The private externs are reached only
 * through the wrapper methods at the end. Those wrappers create and free native handles, or pass a
 * null pointer for an optional output. The handle wrappers turn missing-library and missing-export
 * failures into exceptions built by ExceptionBuilderBase.
 */
using NationalInstruments;
using NationalInstruments.Analysis.Dsp;
using NationalInstruments.Analysis.Dsp.Filters;
using NationalInstruments.Analysis.Math;
using NationalInstruments.Analysis.Monitoring;
using NationalInstruments.Analysis.SpectralMeasurements;
using NationalInstruments.Restricted;
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;

namespace NationalInstruments.Analysis.Internal
{
	/// <summary>
	/// Under .NET Framework Code Access Security, this attribute removes the stack walk that checks
	/// for unmanaged-code permission on every call through the externs below. A link-time check
	/// replaces it. Runtimes without Code Access Security ignore the attribute.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	internal sealed class NianlysNative
	{
		/// <summary>
		/// Holds the same file name that is written out literally in every DllImport attribute and
		/// in the static constructor. Attribute arguments here are literals rather than references
		/// to this constant, so renaming the library means changing each of those places together
		/// with this value.
		/// </summary>
		private const string LibraryName = "nianlys.dll";

		/// <summary>
		/// Registry value name that the static constructor reads in a 32-bit process. The
		/// constructor writes the same text as a literal, so this constant and that literal have to
		/// be kept in step by hand.
		/// </summary>
		private const string SharedDirName = "NISHAREDDIR";

		/// <summary>
		/// Registry value name that the static constructor reads when Is64Bit is true. As with the
		/// 32-bit name, the constructor uses its own literal copy of this text.
		/// </summary>
		private const string SharedDir64Name = "NISHAREDDIR64";

		/// <summary>
		/// Subkey of HKEY_LOCAL_MACHINE that the static constructor opens. A 32-bit process on
		/// 64-bit Windows reads LocalMachine through the WOW64 registry view. The key actually read
		/// therefore depends on process bitness as well as on which value name is chosen.
		/// </summary>
		private const string InstallerKeyPath = "SOFTWARE\\National Instruments\\Common\\Installer\\";

		/// <summary>
		/// True when IntPtr is 8 bytes wide, meaning a 64-bit process. It is assigned as the first
		/// step of the static constructor, so it is valid by the time the registry value name is
		/// picked. Reading it from another class runs that constructor, and with it the library
		/// preload, if it has not run yet. The int and long overload pairs further down differ in
		/// exactly this width.
		/// </summary>
		internal static readonly bool Is64Bit;

		/// <summary>
		/// Each extern binds by its EntryPoint text inside nianlys.dll, using the stdcall
		/// convention. Only 32-bit x86 distinguishes that convention; x64 Windows has a single
		/// convention and ignores the setting. A nint such as A_0 is 4 bytes in a 32-bit process
		/// and 8 in a 64-bit one, so it tracks pointer size without separate overloads. ref double
		/// A_3 passes the address of the caller's variable, so the variable must be assigned first
		/// and may come back changed. The double[] is pinned and passed as the address of its first
		/// element.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc159")]
		public static extern int AALFunc159(nint A_0, double A_1, double A_2, ref double A_3, double[] A_4);

		/// <summary>
		/// Same shape as AALFunc159 with one more double ahead of the array. Arguments are matched
		/// purely by position, so swapping or inserting a double here shifts every later value seen
		/// by the export without any compile-time error.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc165")]
		public static extern int AALFunc165(nint A_0, double A_1, double A_2, ref double A_3, double A_4, double[] A_5);

		/// <summary>
		/// Shares AALFunc159's exact parameter list. Binding is purely by the EntryPoint string, so
		/// when one of these declarations is copied to make another, both the method name and the
		/// EntryPoint must change. Otherwise two managed names end up calling one export.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc151")]
		public static extern int AALFunc151(nint A_0, double A_1, double A_2, ref double A_3, double[] A_4);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc179")]
		public static extern int AALFunc179(nint A_0, double A_1, double A_2, ref double A_3, double[] A_4);

		/// <summary>
		/// nint A_5 follows the process pointer width, while int A_6 stays 4 bytes in every
		/// process. A value beyond int range can therefore travel through A_5 on 64-bit but never
		/// through A_6. Both double arrays are pinned for the duration of the call.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc9")]
		public static extern int AALFunc9(nint A_0, double A_1, double A_2, ref double A_3, double[] A_4, nint A_5, int A_6, double[] A_7);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc28")]
		public static extern int AALFunc28(nint A_0, double A_1, double A_2, double A_3, double[] A_4);

		/// <summary>
		/// Two native-sized integers surround a double. On x86 the stack layout is 4, 8 and 4 bytes
		/// before the array pointer; on x64 the values go in registers. Changing either nint to int
		/// would alter only the 64-bit layout.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc93")]
		public static extern int AALFunc93(nint A_0, double A_1, nint A_2, double[] A_3);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc141")]
		public static extern int AALFunc141(nint A_0, double A_1, nint A_2, nint A_3, double[] A_4);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc145")]
		public static extern int AALFunc145(nint A_0, double A_1, double A_2, double[] A_3);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc157")]
		public static extern int AALFunc157(nint A_0, double A_1, double A_2, double A_3, double[] A_4);

		/// <summary>
		/// A plain int is 4 bytes regardless of bitness. Unlike the nint-first declarations above,
		/// its size does not change between 32-bit and 64-bit processes.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc182")]
		public static extern int AALFunc182(nint A_0, int A_1, double[] A_2);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc185")]
		public static extern int AALFunc185(nint A_0, double A_1, int A_2, double[] A_3);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc84")]
		public static extern int AALFunc84(nint A_0, double A_1, int A_2, double[] A_3);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc387")]
		public static extern int AALFunc387(nint A_0, double A_1, int A_2, double[] A_3);

		/// <summary>
		/// Each bool here is marshaled as a 4-byte Win32 BOOL: false is sent as 0 and true as 1.
		/// Changing the attribute to a one-byte form would shrink the slot and shift every later
		/// stack argument on x86.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc388")]
		public static extern int AALFunc388(nint A_0, int A_1, int A_2, [MarshalAs(UnmanagedType.Bool)] bool A_3, double[] A_4);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc389")]
		public static extern int AALFunc389(nint A_0, double A_1, int A_2, [MarshalAs(UnmanagedType.Bool)] bool A_3, double[] A_4);

		/// <summary>
		/// int[] is blittable, so the runtime pins it and passes the address of element 0. Native
		/// writes appear directly in the caller's array. No length travels with the pointer, so the
		/// array must be at least as long as whatever the export writes.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc390")]
		public static extern int AALFunc390(nint A_0, int A_1, double A_2, int A_3, [MarshalAs(UnmanagedType.Bool)] bool A_4, int[] A_5);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc414")]
		public static extern int AALFunc414(nint A_0, double A_1, int A_2, [MarshalAs(UnmanagedType.Bool)] bool A_3, int[] A_4);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc412")]
		public static extern int AALFunc412(nint A_0, int A_1, [MarshalAs(UnmanagedType.Bool)] bool A_2, double[] A_3);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc413")]
		public static extern int AALFunc413(nint A_0, double A_1, [MarshalAs(UnmanagedType.Bool)] bool A_2, double[] A_3);

		/// <summary>
		/// nint[] is blittable too, so it is pinned and [Out] changes nothing the export sees. Each
		/// element is pointer-sized, 4 or 8 bytes depending on the process. A caller converting the
		/// results to int must allow for 64-bit values.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc396")]
		public static extern int AALFunc396(double[] A_0, nint A_1, int A_2, [Out] nint[] A_3);

		/// <summary>
		/// Direction attributes matter only when the marshaler copies an array instead of pinning
		/// it. [In][Out] makes such a copy flow both ways: the export sees the caller's values, and
		/// the caller sees what the export wrote back.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc397")]
		public static extern int AALFunc397([In][Out] ComplexDouble[] A_0, nint A_1, int A_2, [Out] nint[] A_3);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc398")]
		public static extern int AALFunc398(int[] A_0, nint A_1, int A_2, [Out] nint[] A_3);

		/// <summary>
		/// The runtime sends only the addresses of the two pinned arrays and performs no size
		/// check. Both arrays therefore have to be large enough for whatever the export reads or
		/// writes, using the count supplied separately.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc77")]
		public static extern int AALFunc77(double[] A_0, double[] A_1, nint A_2);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc102")]
		public static extern int AALFunc102(double[] A_0, double[] A_1, nint A_2);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc147")]
		public static extern int AALFunc147(double[] A_0, double[] A_1, nint A_2);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc148")]
		public static extern int AALFunc148(double[] A_0, double[] A_1, nint A_2);

		/// <summary>
		/// With a single double[] and no separate output array, any array result this export
		/// produces can only be written into that same pinned buffer. Callers who need the input
		/// afterwards must pass a copy.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc161")]
		public static extern int AALFunc161(double[] A_0, nint A_1);

		/// <summary>
		/// Without direction attributes, an array parameter defaults to [In]. If ComplexDouble is
		/// not blittable and the array is copied, changes to A_0 are not copied back. The double[]
		/// A_2 is pinned, so native writes to it are always visible.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc467")]
		public static extern int AALFunc467(ComplexDouble[] A_0, nint A_1, double[] A_2);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc78")]
		public static extern int AALFunc78(double[] A_0, nint A_1);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc103")]
		public static extern int AALFunc103(double[] A_0, nint A_1);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc75")]
		public static extern int AALFunc75(double[] A_0, nint A_1);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc76")]
		public static extern int AALFunc76(double[] A_0, nint A_1);

		/// <summary>
		/// Four double arrays share one native-sized count. The order A_0, A_1, then the count,
		/// then A_3 and A_4 must match the export exactly, because a misplaced array pointer would
		/// not be caught at the boundary.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc36")]
		public static extern int AALFunc36(double[] A_0, double[] A_1, nint A_2, double[] A_3, double[] A_4);

		/// <summary>
		/// [Out] on A_3 means that when the array is copied, its incoming contents are not sent.
		/// The export cannot rely on anything the caller stored there beforehand.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc468")]
		public static extern int AALFunc468(ComplexDouble[] A_0, ComplexDouble[] A_1, nint A_2, [Out] ComplexDouble[] A_3);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc94")]
		public static extern int AALFunc94(double[] A_0, double[] A_1, nint A_2, double[] A_3);

		/// <summary>
		/// A rectangular array such as double[,] is pinned as one contiguous block laid out row by
		/// row. For a 3-by-4 array, element [1, 2] sits at offset 1 * 4 + 2 = 6 from the start. out
		/// double A_11 needs no initial value; its address is passed and the export fills it.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc129")]
		public static extern int AALFunc129(double[,] A_0, double[,] A_1, nint A_2, nint A_3, double A_4, double[] A_5, double[] A_6, double[] A_7, double[] A_8, double[] A_9, double[] A_10, out double A_11);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc32")]
		public static extern int AALFunc32(double[] A_0, nint A_1, double[] A_2, nint A_3, double[] A_4);

		/// <summary>
		/// Enum parameters cross as their underlying integer, so the export receives the numeric
		/// value of the ConvolutionAlgorithm member. Renumbering or reordering that enum changes
		/// what the export is told, even though this declaration still compiles.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc372")]
		public static extern int AALFunc372(double[] A_0, nint A_1, double[] A_2, nint A_3, ConvolutionAlgorithm A_4, double[] A_5);

		/// <summary>
		/// Two enums follow six rectangular-array and size arguments. The compiler will not stop an
		/// OutputSizeMode value from being passed where a mismatched call site expects the
		/// algorithm, only where the types differ, so the order here is the one the export expects.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc392")]
		public static extern int AALFunc392(double[,] A_0, nint A_1, nint A_2, double[,] A_3, nint A_4, nint A_5, OutputSizeMode A_6, ConvolutionAlgorithm A_7, double[,] A_8);

		/// <summary>
		/// Complex arrays in and a complex array out. [Out] is on the result only, so when the
		/// marshaler copies, the two inputs are sent and only A_5 comes back.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc391")]
		public static extern int AALFunc391(ComplexDouble[] A_0, nint A_1, ComplexDouble[] A_2, nint A_3, ConvolutionAlgorithm A_4, [Out] ComplexDouble[] A_5);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc393")]
		public static extern int AALFunc393(ComplexDouble[,] A_0, nint A_1, nint A_2, ComplexDouble[,] A_3, nint A_4, nint A_5, OutputSizeMode A_6, ConvolutionAlgorithm A_7, [Out] ComplexDouble[,] A_8);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc33")]
		public static extern int AALFunc33(double[] A_0, nint A_1, double[] A_2, nint A_3, double[] A_4);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc373")]
		public static extern int AALFunc373(double[] A_0, nint A_1, double[] A_2, nint A_3, CorrelationAlgorithm A_4, double[] A_5);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc422")]
		public static extern int AALFunc422(double[,] A_0, nint A_1, nint A_2, double[,] A_3, nint A_4, nint A_5, CorrelationAlgorithm A_6, double[,] A_7);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc421")]
		public static extern int AALFunc421(ComplexDouble[] A_0, nint A_1, ComplexDouble[] A_2, nint A_3, CorrelationAlgorithm A_4, [Out] ComplexDouble[] A_5);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc423")]
		public static extern int AALFunc423(ComplexDouble[,] A_0, nint A_1, nint A_2, ComplexDouble[,] A_3, nint A_4, nint A_5, CorrelationAlgorithm A_6, [Out] ComplexDouble[,] A_7);

		/// <summary>
		/// NormalizationMethod crosses as its integer value, placed between the count and the
		/// output array.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc424")]
		public static extern int AALFunc424(double[] A_0, nint A_1, NormalizationMethod A_2, double[] A_3);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc425")]
		public static extern int AALFunc425(ComplexDouble[] A_0, nint A_1, NormalizationMethod A_2, [Out] ComplexDouble[] A_3);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc426")]
		public static extern int AALFunc426(double[,] A_0, nint A_1, nint A_2, double[,] A_3);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc427")]
		public static extern int AALFunc427(ComplexDouble[,] A_0, nint A_1, nint A_2, [Out] ComplexDouble[,] A_3);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc376")]
		public static extern int AALFunc376(double[] A_0, nint A_1, double[] A_2, nint A_3, CorrelationAlgorithm A_4, NormalizationMethod A_5, double[] A_6);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc490")]
		public static extern int AALFunc490(ComplexDouble[] A_0, nint A_1, ComplexDouble[] A_2, nint A_3, CorrelationAlgorithm A_4, NormalizationMethod A_5, [Out] ComplexDouble[] A_6);

		/// <summary>
		/// Three trailing doubles sit between the count and the output array. On x86 each double
		/// takes 8 bytes of argument stack, so a wrong count of doubles misaligns the array pointer
		/// that follows.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc95")]
		public static extern int AALFunc95(double[] A_0, nint A_1, double A_2, double A_3, double A_4, double[] A_5);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc56")]
		public static extern int AALFunc56(double[] A_0, nint A_1, double A_2, double A_3, double A_4, double[] A_5);

		/// <summary>
		/// Three arrays, each followed by its own native-sized count, plus an int before the
		/// output. Each count travels separately from its array, because pinned arrays carry no
		/// length across the boundary.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc367")]
		public static extern int AALFunc367(double[] A_0, nint A_1, double A_2, double[] A_3, nint A_4, double[] A_5, nint A_6, int A_7, double[] A_8);

		/// <summary>
		/// Thirteen results come back through addresses: nine out double (A_2 to A_9 and A_14) and
		/// four out nint (A_10 to A_13). out parameters need no initial value, and the nint results
		/// are pointer-width.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc142")]
		public static extern int AALFunc142(double[] A_0, nint A_1, out double A_2, out double A_3, out double A_4, out double A_5, out double A_6, out double A_7, out double A_8, out double A_9, out nint A_10, out nint A_11, out nint A_12, out nint A_13, out double A_14);

		/// <summary>
		/// A 4-byte int follows two native-sized values. The int keeps its width in a 64-bit
		/// process while the nint arguments around it grow to 8 bytes.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc53")]
		public static extern int AALFunc53(double[] A_0, nint A_1, nint A_2, int A_3, double[] A_4);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc360")]
		public static extern int AALFunc360(ComplexDouble[] A_0, nint A_1, nint A_2, int A_3, [Out] ComplexDouble[] A_4);

		/// <summary>
		/// Two bools marshaled as 4-byte BOOLs are interleaved with nint values. out nint A_6
		/// returns a pointer-width integer without needing an initial value.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc417")]
		public static extern int AALFunc417(double[] A_0, nint A_1, nint A_2, [MarshalAs(UnmanagedType.Bool)] bool A_3, nint A_4, [MarshalAs(UnmanagedType.Bool)] bool A_5, out nint A_6);

		/// <summary>
		/// Same parameter list as AALFunc417 but for a complex array marked [In][Out]. If the
		/// marshaler copies that array, the export's changes still reach the caller.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc418")]
		public static extern int AALFunc418([In][Out] ComplexDouble[] A_0, nint A_1, nint A_2, [MarshalAs(UnmanagedType.Bool)] bool A_3, nint A_4, [MarshalAs(UnmanagedType.Bool)] bool A_5, out nint A_6);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc54")]
		public static extern int AALFunc54(double[] A_0, nint A_1, double[] A_2, nint A_3, double[] A_4);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc183")]
		public static extern int AALFunc183(double[] A_0, nint A_1);

		/// <summary>
		/// PhaseUnit is sent as its integer value after the array and its count.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc368")]
		public static extern int AALFunc368(double[] A_0, nint A_1, PhaseUnit A_2);

		/// <summary>
		/// Two int values split the arrays into groups. Being plain ints, they stay 4 bytes in
		/// every process, unlike the nint count after A_0.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc92")]
		public static extern int AALFunc92(double[] A_0, nint A_1, double[] A_2, double[] A_3, int A_4, double[] A_5, double[] A_6, int A_7, double[] A_8);

		/// <summary>
		/// Three doubles and a trailing nint. Under x86 stdcall the callee pops its own arguments,
		/// so a mismatch with the export's real parameter list corrupts the stack frame instead of
		/// raising a clear error.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc12")]
		public static extern int AALFunc12(double A_0, double A_1, double A_2, nint A_3);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc471")]
		public static extern int AALFunc471(double A_0, double A_1, double A_2, nint A_3);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc18")]
		public static extern int AALFunc18(double A_0, double A_1, double A_2, nint A_3);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc24")]
		public static extern int AALFunc24(double A_0, double A_1, double A_2, double A_3, nint A_4);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc61")]
		public static extern int AALFunc61(double A_0, double A_1, double A_2, double A_3, double A_4, nint A_5);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc98")]
		public static extern int AALFunc98(double A_0, double A_1, double A_2, double A_3, nint A_4);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc91")]
		public static extern int AALFunc91(double[] A_0, nint A_1, nint A_2, double[] A_3);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc466")]
		public static extern int AALFunc466([In] ComplexDouble[] A_0, nint A_1, nint A_2, nint A_3, [Out] ComplexDouble[] A_4);

		/// <summary>
		/// Private: outside this class it is reached only through CreateContext, which turns its
		/// pointer-width result into a NativeSignalHandle or null.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc233")]
		private static extern nint AALFunc233(int A_0, int A_1);

		/// <summary>
		/// Private: reached only through CreateResult, which wraps a nonzero result in a
		/// NativeHandle.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc469")]
		private static extern nint AALFunc469(int A_0, int A_1);

		/// <summary>
		/// Private and returns void, so FreeContext has no status to pass on. It can only propagate
		/// runtime exceptions raised by the call itself.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc235")]
		private static extern void AALFunc235(nint A_0);

		/// <summary>
		/// Private and returns void. FreeResult is its only caller in this class.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc234")]
		private static extern void AALFunc234(nint A_0);

		/// <summary>
		/// Private and returns void. ReleaseBuffer is its only caller in this class.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc470")]
		private static extern void AALFunc470(nint A_0);

		/// <summary>
		/// A leading int precedes arrays and scalars, and the last argument is an out double filled
		/// through its address. The int A_5 and A_6 stay 4 bytes in every process.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc65")]
		public static extern int AALFunc65(int A_0, double[] A_1, double[] A_2, double A_3, double[] A_4, int A_5, int A_6, double[] A_7, out double A_8);

		/// <summary>
		/// AALFunc69 and AALFunc68 share this exact signature. Only the EntryPoint string
		/// distinguishes them at the native boundary.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc69")]
		public static extern int AALFunc69(double A_0, double A_1, double A_2, int A_3, double[] A_4, out double A_5);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc68")]
		public static extern int AALFunc68(double A_0, double A_1, double A_2, int A_3, double[] A_4, out double A_5);

		/// <summary>
		/// Five doubles and an int before an array and an out double. Positional matching makes the
		/// count of leading doubles critical: one too few shifts the int into a double slot.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc66")]
		public static extern int AALFunc66(double A_0, double A_1, double A_2, double A_3, double A_4, int A_5, double[] A_6, out double A_7);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc67")]
		public static extern int AALFunc67(double A_0, double A_1, double A_2, double A_3, double A_4, int A_5, double[] A_6, out double A_7);

		/// <summary>
		/// The trailing double comes after the array here, so its stack position follows the
		/// pointer rather than preceding it.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc112")]
		public static extern int AALFunc112(double A_0, double A_1, int A_2, double[] A_3, double A_4);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc111")]
		public static extern int AALFunc111(double A_0, double A_1, int A_2, double[] A_3, double A_4);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc109")]
		public static extern int AALFunc109(double A_0, double A_1, double A_2, int A_3, double[] A_4, double A_5);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc110")]
		public static extern int AALFunc110(double A_0, double A_1, double A_2, int A_3, double[] A_4, double A_5);

		/// <summary>
		/// Three arrays, each followed by an int or a nint. The first count after A_0 is nint,
		/// while A_3 and A_5 are ints that keep 4 bytes in both bitnesses.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc385")]
		public static extern int AALFunc385(double[] A_0, nint A_1, double[] A_2, int A_3, double[] A_4, int A_5, double[] A_6);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc352")]
		public static extern int AALFunc352(double[] A_0, nint A_1, double[] A_2, double[] A_3, int A_4, double[] A_5);

		/// <summary>
		/// Mixed directions: A_3 is [In][Out] and A_5 is [Out]. When copying happens, A_3's
		/// contents travel both ways but A_5 only returns.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc353")]
		public static extern int AALFunc353(ComplexDouble[] A_0, nint A_1, double[] A_2, [In][Out] ComplexDouble[] A_3, int A_4, [Out] ComplexDouble[] A_5);

		/// <summary>
		/// Two [In][Out] complex arrays and one [Out] complex array, each with its own role. A
		/// caller must not pass the same array for A_5 and an input, because a copying marshaler
		/// would hand the export separate buffers for them.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc354")]
		public static extern int AALFunc354(ComplexDouble[] A_0, nint A_1, double[] A_2, [In][Out] ComplexDouble[] A_3, int A_4, double[] A_5, [In][Out] ComplexDouble[] A_6, int A_7, [Out] ComplexDouble[] A_8);

		/// <summary>
		/// Two rectangular double arrays are outputs after two ints, an array and another int. Both
		/// are pinned as contiguous blocks.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc355")]
		public static extern int AALFunc355(int A_0, int A_1, double[] A_2, int A_3, double[,] A_4, double[,] A_5);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc356")]
		public static extern int AALFunc356(double[] A_0, nint A_1, int A_2, int A_3, double[] A_4, double[] A_5);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc357")]
		public static extern int AALFunc357(ComplexDouble[] A_0, nint A_1, int A_2, int A_3, double[] A_4, [Out] ComplexDouble[] A_5);

		/// <summary>
		/// Four exports in a row, AALFunc472 to AALFunc475, share a prefix of array, count and int.
		/// The first two then take three doubles and the last two take five before the output.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc472")]
		public static extern int AALFunc472(double[] A_0, nint A_1, int A_2, double A_3, double A_4, double A_5, double[] A_6);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc473")]
		public static extern int AALFunc473(double[] A_0, nint A_1, int A_2, double A_3, double A_4, double A_5, double[] A_6);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc474")]
		public static extern int AALFunc474(double[] A_0, nint A_1, int A_2, double A_3, double A_4, double A_5, double A_6, double A_7, double[] A_8);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc475")]
		public static extern int AALFunc475(double[] A_0, nint A_1, int A_2, double A_3, double A_4, double A_5, double A_6, double A_7, double[] A_8);

		/// <summary>
		/// [In] on the source and [Out] on the destination set the directions explicitly for
		/// complex data. The same double arguments follow as in AALFunc472.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc476")]
		public static extern int AALFunc476([In] ComplexDouble[] A_0, nint A_1, int A_2, double A_3, double A_4, double A_5, [Out] ComplexDouble[] A_6);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc477")]
		public static extern int AALFunc477([In] ComplexDouble[] A_0, nint A_1, int A_2, double A_3, double A_4, double A_5, [Out] ComplexDouble[] A_6);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc478")]
		public static extern int AALFunc478([In] ComplexDouble[] A_0, nint A_1, int A_2, double A_3, double A_4, double A_5, double A_6, double A_7, [Out] ComplexDouble[] A_8);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc479")]
		public static extern int AALFunc479([In] ComplexDouble[] A_0, nint A_1, int A_2, double A_3, double A_4, double A_5, double A_6, double A_7, [Out] ComplexDouble[] A_8);

		/// <summary>
		/// FirWindowType is sent as its integer value and is followed by a double. Reordering the
		/// enum members would change the number the export receives.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc481")]
		public static extern int AALFunc481(double[] A_0, nint A_1, int A_2, double A_3, double A_4, FirWindowType A_5, double A_6, double[] A_7);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc482")]
		public static extern int AALFunc482(double[] A_0, nint A_1, int A_2, double A_3, double A_4, FirWindowType A_5, double A_6, double[] A_7);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc483")]
		public static extern int AALFunc483(double[] A_0, nint A_1, int A_2, double A_3, double A_4, double A_5, FirWindowType A_6, double A_7, double[] A_8);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc484")]
		public static extern int AALFunc484(double[] A_0, nint A_1, int A_2, double A_3, double A_4, double A_5, FirWindowType A_6, double A_7, double[] A_8);

		/// <summary>
		/// The complex counterparts of AALFunc481 to AALFunc484 use the same scalar layout with
		/// [In] source and [Out] destination arrays.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc486")]
		public static extern int AALFunc486([In] ComplexDouble[] A_0, nint A_1, int A_2, double A_3, double A_4, FirWindowType A_5, double A_6, [Out] ComplexDouble[] A_7);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc487")]
		public static extern int AALFunc487([In] ComplexDouble[] A_0, nint A_1, int A_2, double A_3, double A_4, FirWindowType A_5, double A_6, [Out] ComplexDouble[] A_7);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc488")]
		public static extern int AALFunc488([In] ComplexDouble[] A_0, nint A_1, int A_2, double A_3, double A_4, double A_5, FirWindowType A_6, double A_7, [Out] ComplexDouble[] A_8);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc489")]
		public static extern int AALFunc489([In] ComplexDouble[] A_0, nint A_1, int A_2, double A_3, double A_4, double A_5, FirWindowType A_6, double A_7, [Out] ComplexDouble[] A_8);

		/// <summary>
		/// Three native-sized values follow the input array, so all three grow to 8 bytes together
		/// in a 64-bit process.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc407")]
		public static extern int AALFunc407(double[] A_0, nint A_1, nint A_2, nint A_3, double[] A_4);

		/// <summary>
		/// AnalysisParams is passed by reference here, so the export receives the address of the
		/// caller's struct and can fill it in. The by-value declarations right after hand over a
		/// copy instead.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc409")]
		public static extern int AALFunc409(double A_0, double A_1, double A_2, double A_3, double A_4, double A_5, FilterType A_6, ref AnalysisParams A_7);

		/// <summary>
		/// A struct passed by value is copied into the argument list. Its managed layout, fixed by
		/// AnalysisParams' own declaration, must match the export's expected layout field for
		/// field.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc410")]
		public static extern int AALFunc410(double[] A_0, nint A_1, AnalysisParams A_2, double[] A_3);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc411")]
		public static extern int AALFunc411([In] ComplexDouble[] A_0, nint A_1, AnalysisParams A_2, [Out] ComplexDouble[] A_3);

		/// <summary>
		/// Returns a raw pointer-width value with no wrapper around it. Unlike CreateContext and
		/// CreateResult, no handle object takes charge of it here.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc491")]
		public static extern nint AALFunc491();

		/// <summary>
		/// The only argument is the address of a caller's AnalysisParams. The struct must be
		/// initialized before the call, because ref sends its current contents in.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc492")]
		public static extern int AALFunc492(ref AnalysisParams A_0);

		/// <summary>
		/// The scalar result arrives through out double A_2, separate from the int the function
		/// returns.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc122")]
		public static extern int AALFunc122(double[] A_0, nint A_1, out double A_2);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc125")]
		public static extern int AALFunc125(double[] A_0, nint A_1, int A_2, out double A_3);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc123")]
		public static extern int AALFunc123(double[] A_0, nint A_1, out double A_2);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc124")]
		public static extern int AALFunc124(double[] A_0, nint A_1, double A_2, double A_3, nint A_4, out double A_5);

		/// <summary>
		/// ref nint, unlike out, sends the caller's current value in as well. A_4 must therefore be
		/// set before the call, and the export may replace it.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc340")]
		public static extern int AALFunc340(double[] A_0, nint A_1, nint A_2, double[] A_3, ref nint A_4);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc150")]
		public static extern int AALFunc150(double[] A_0, nint A_1, out double A_2);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc369")]
		public static extern int AALFunc369(ComplexDouble[] A_0, nint A_1, out double A_2);

		/// <summary>
		/// Both AALFunc90 overloads bind to the same export, and C# tells them apart only by int
		/// versus long parameter types. The int form passes 4-byte scalars and a 4-byte-element
		/// index array; the long form passes 8-byte ones. The overload picked must match the width
		/// the export uses in the running process.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc90")]
		public static extern int AALFunc90(double[] A_0, int A_1, double A_2, double A_3, int[] A_4, double[] A_5, int A_6);

		/// <summary>
		/// An int literal converts implicitly to long, but int[] does not convert to long[]. A call
		/// passing a long[] for A_4 therefore binds here even when its scalars are int values.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc90")]
		public static extern int AALFunc90(double[] A_0, long A_1, double A_2, double A_3, long[] A_4, double[] A_5, long A_6);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc166")]
		public static extern int AALFunc166(double[] A_0, nint A_1, out double A_2, out double A_3);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc184")]
		public static extern int AALFunc184(double[] A_0, nint A_1, out double A_2, out double A_3);

		/// <summary>
		/// Seven out doubles return the results of one call. In this int form, A_1 is an int[] and
		/// A_2 and A_3 are 4-byte ints.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc6")]
		public static extern int AALFunc6(double[] A_0, int[] A_1, int A_2, int A_3, out double A_4, out double A_5, out double A_6, out double A_7, out double A_8, out double A_9, out double A_10);

		/// <summary>
		/// The long form of AALFunc6: the index array and both scalars are 8 bytes per element,
		/// while the seven out doubles are unchanged.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc6")]
		public static extern int AALFunc6(double[] A_0, long[] A_1, long A_2, long A_3, out double A_4, out double A_5, out double A_6, out double A_7, out double A_8, out double A_9, out double A_10);

		/// <summary>
		/// Two int index arrays and four ints precede a rectangular output and three out doubles.
		/// The long overload below widens all six integer arguments together.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc7")]
		public static extern int AALFunc7(double[] A_0, int[] A_1, int[] A_2, int A_3, int A_4, int A_5, int A_6, double[,] A_7, out double A_8, out double A_9, out double A_10);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc7")]
		public static extern int AALFunc7(double[] A_0, long[] A_1, long[] A_2, long A_3, long A_4, long A_5, long A_6, double[,] A_7, out double A_8, out double A_9, out double A_10);

		/// <summary>
		/// Three index arrays and five integer scalars in the int form. Every one of them changes
		/// width in the long overload, while the double[,] output and the seven out doubles do not.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc8")]
		public static extern int AALFunc8(double[] A_0, int[] A_1, int[] A_2, int[] A_3, int A_4, int A_5, int A_6, int A_7, int A_8, double[,] A_9, out double A_10, out double A_11, out double A_12, out double A_13, out double A_14, out double A_15, out double A_16);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc8")]
		public static extern int AALFunc8(double[] A_0, long[] A_1, long[] A_2, long[] A_3, long A_4, long A_5, long A_6, long A_7, long A_8, double[,] A_9, out double A_10, out double A_11, out double A_12, out double A_13, out double A_14, out double A_15, out double A_16);

		/// <summary>
		/// int[,] is pinned as a contiguous row-major block of 4-byte ints. Both dimension
		/// arguments are plain ints.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc31")]
		public static extern int AALFunc31(int A_0, int A_1, int[,] A_2, out double A_3, out double A_4);

		/// <summary>
		/// From here, several exports take scalars and deliver one result through an out double.
		/// The int return value is separate from that result and is handed back to the caller
		/// unchanged.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc71")]
		public static extern int AALFunc71(double A_0, out double A_1);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc70")]
		public static extern int AALFunc70(double A_0, out double A_1);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc104")]
		public static extern int AALFunc104(double A_0, int A_1, int A_2, out double A_3);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc107")]
		public static extern int AALFunc107(double A_0, int A_1, out double A_2);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc106")]
		public static extern int AALFunc106(double A_0, out double A_1);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc108")]
		public static extern int AALFunc108(double A_0, int A_1, out double A_2);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc190")]
		public static extern int AALFunc190(double A_0, int A_1, out double A_2);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc83")]
		public static extern int AALFunc83(double A_0, int A_1, int A_2, out double A_3);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc134")]
		public static extern int AALFunc134(double A_0, out double A_1);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc181")]
		public static extern int AALFunc181(double A_0, int A_1, out double A_2);

		/// <summary>
		/// A one-dimensional array with its count; the rectangular variant right after takes two
		/// native-sized sizes instead of one.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc170")]
		public static extern int AALFunc170(double[] A_0, nint A_1, out double A_2);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc171")]
		public static extern int AALFunc171(double[,] A_0, nint A_1, nint A_2, out double A_3);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc115")]
		public static extern int AALFunc115(double[] A_0, nint A_1, double A_2, double A_3, double[] A_4);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc135")]
		public static extern int AALFunc135(double[] A_0, nint A_1, double[] A_2, int A_3, double[] A_4);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc153")]
		public static extern int AALFunc153(double[] A_0, nint A_1, double[] A_2, out double A_3, out double A_4);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc143")]
		public static extern int AALFunc143(double[] A_0, nint A_1, double[] A_2, out double A_3);

		/// <summary>
		/// Results come back in out double and out nint pairs. The nint outputs are pointer-width,
		/// so they are 8 bytes in a 64-bit process.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc120")]
		public static extern int AALFunc120(double[] A_0, nint A_1, out double A_2, out nint A_3, out double A_4, out nint A_5);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc132")]
		public static extern int AALFunc132(double[] A_0, nint A_1, double[] A_2, out double A_3, out double A_4);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc156")]
		public static extern int AALFunc156(double[] A_0, nint A_1, nint A_2, double[] A_3);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc30")]
		public static extern int AALFunc30(double[] A_0, nint A_1, double A_2, double A_3, double[] A_4);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc116")]
		public static extern int AALFunc116(double[,] A_0, nint A_1, nint A_2, double A_3, double A_4, double[,] A_5);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc136")]
		public static extern int AALFunc136(double[,] A_0, nint A_1, nint A_2, double[] A_3, int A_4, double[,] A_5);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc154")]
		public static extern int AALFunc154(double[,] A_0, nint A_1, nint A_2, double[,] A_3, out double A_4, out double A_5);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc144")]
		public static extern int AALFunc144(double[,] A_0, nint A_1, nint A_2, double[,] A_3, out double A_4);

		/// <summary>
		/// The rectangular form returns two double and four nint outputs. Both size arguments are
		/// native-sized.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc121")]
		public static extern int AALFunc121(double[,] A_0, nint A_1, nint A_2, out double A_3, out nint A_4, out nint A_5, out double A_6, out nint A_7, out nint A_8);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc133")]
		public static extern int AALFunc133(double[,] A_0, nint A_1, nint A_2, double[,] A_3, out double A_4, out double A_5);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc191")]
		public static extern int AALFunc191(double[] A_0, double[] A_1, nint A_2, out double A_3);

		/// <summary>
		/// The single result is a ComplexDouble written through an address, so the struct must
		/// match the export's expected size and field order, just as the array elements do.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc221")]
		public static extern int AALFunc221(ComplexDouble[] A_0, ComplexDouble[] A_1, nint A_2, out ComplexDouble A_3);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc119")]
		public static extern int AALFunc119(double[,] A_0, double[,] A_1, nint A_2, nint A_3, nint A_4, double[,] A_5);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc214")]
		public static extern int AALFunc214(ComplexDouble[,] A_0, ComplexDouble[,] A_1, nint A_2, nint A_3, nint A_4, [Out] ComplexDouble[,] A_5);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc370")]
		public static extern int AALFunc370(double[,] A_0, double[] A_1, nint A_2, nint A_3, double[] A_4);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc371")]
		public static extern int AALFunc371(ComplexDouble[,] A_0, ComplexDouble[] A_1, nint A_2, nint A_3, [Out] ComplexDouble[] A_4);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc105")]
		public static extern int AALFunc105(double[,] A_0, nint A_1, double[,] A_2);

		/// <summary>
		/// MatrixType is sent as its integer value between the size and the output array.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc212")]
		public static extern int AALFunc212(ComplexDouble[,] A_0, nint A_1, MatrixType A_2, [Out] ComplexDouble[,] A_3);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc177")]
		public static extern int AALFunc177(double[,] A_0, nint A_1, nint A_2, double[,] A_3);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc217")]
		public static extern int AALFunc217(ComplexDouble[,] A_0, nint A_1, nint A_2, [Out] ComplexDouble[,] A_3);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc55")]
		public static extern int AALFunc55(double[,] A_0, nint A_1, out double A_2);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc220")]
		public static extern int AALFunc220(ComplexDouble[,] A_0, nint A_1, MatrixType A_2, out ComplexDouble A_3);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc175")]
		public static extern int AALFunc175(double[,] A_0, nint A_1, out double A_2);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc225")]
		public static extern int AALFunc225(ComplexDouble[,] A_0, nint A_1, nint A_2, out ComplexDouble A_3);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc114")]
		public static extern int AALFunc114(double[,] A_0, double[] A_1, nint A_2, double[] A_3);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc218")]
		public static extern int AALFunc218(ComplexDouble[,] A_0, nint A_1, nint A_2, ComplexDouble[] A_3, MatrixType A_4, [Out] ComplexDouble[] A_5);

		/// <summary>
		/// In both AALFunc118 overloads, A_3 stays out int. Only the scalar A_1 and the array A_2
		/// change width between them.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc118")]
		public static extern int AALFunc118(double[,] A_0, int A_1, int[] A_2, out int A_3);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc118")]
		public static extern int AALFunc118(double[,] A_0, long A_1, long[] A_2, out int A_3);

		/// <summary>
		/// The matrix is [In][Out], so when it is copied, the export's changes still come back. As
		/// with AALFunc118, the final out int keeps its 4-byte width in both overloads.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc213")]
		public static extern int AALFunc213([In][Out] ComplexDouble[,] A_0, int A_1, int[] A_2, out int A_3);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc213")]
		public static extern int AALFunc213([In][Out] ComplexDouble[,] A_0, long A_1, long[] A_2, out int A_3);

		/// <summary>
		/// The AALFunc82 pair widens both A_2 and the index array A_4 together. The double arrays
		/// are the same in both overloads.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc82")]
		public static extern int AALFunc82(double[,] A_0, double[] A_1, int A_2, double[] A_3, int[] A_4);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc82")]
		public static extern int AALFunc82(double[,] A_0, double[] A_1, long A_2, double[] A_3, long[] A_4);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc11")]
		public static extern int AALFunc11(double[,] A_0, double[] A_1, nint A_2, double[] A_3);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc193")]
		public static extern int AALFunc193(double[,] A_0, nint A_1, nint A_2, double[,] A_3, double[] A_4, double[,] A_5);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc219")]
		public static extern int AALFunc219(ComplexDouble[,] A_0, nint A_1, nint A_2, [Out] ComplexDouble[,] A_3, [Out] ComplexDouble[] A_4, [Out] ComplexDouble[,] A_5);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc195")]
		public static extern int AALFunc195(double[,] A_0, nint A_1, nint A_2, double[] A_3);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc216")]
		public static extern int AALFunc216(ComplexDouble[,] A_0, nint A_1, nint A_2, [Out] ComplexDouble[] A_3);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc203")]
		public static extern int AALFunc203(double[] A_0, nint A_1, double[] A_2, nint A_3, double[,] A_4);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc224")]
		public static extern int AALFunc224(ComplexDouble[] A_0, nint A_1, ComplexDouble[] A_2, nint A_3, [Out] ComplexDouble[,] A_4);

		/// <summary>
		/// out nint A_4 carries a pointer-width result after a double argument.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc207")]
		public static extern int AALFunc207(double[,] A_0, nint A_1, nint A_2, double A_3, out nint A_4);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc215")]
		public static extern int AALFunc215(ComplexDouble[,] A_0, nint A_1, nint A_2, double A_3, out nint A_4);

		/// <summary>
		/// NormType crosses as an integer. AALFunc206, AALFunc223, AALFunc205 and AALFunc222 all
		/// place it between the two sizes and the out double.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc206")]
		public static extern int AALFunc206(double[,] A_0, nint A_1, nint A_2, NormType A_3, out double A_4);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc223")]
		public static extern int AALFunc223(ComplexDouble[,] A_0, nint A_1, nint A_2, NormType A_3, out double A_4);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc205")]
		public static extern int AALFunc205(double[,] A_0, nint A_1, nint A_2, NormType A_3, out double A_4);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc222")]
		public static extern int AALFunc222(ComplexDouble[,] A_0, nint A_1, nint A_2, NormType A_3, out double A_4);

		/// <summary>
		/// A leading int precedes two arrays, each with a native-sized count, and a rectangular
		/// output.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc208")]
		public static extern int AALFunc208(int A_0, nint A_1, double[] A_2, nint A_3, double[] A_4, nint A_5, double[,] A_6);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc227")]
		public static extern int AALFunc227(int A_0, nint A_1, ComplexDouble[] A_2, nint A_3, ComplexDouble[] A_4, nint A_5, [Out] ComplexDouble[,] A_6);

		/// <summary>
		/// Returns its result as a 4-byte out int, which does not change width with the process.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc209")]
		public static extern int AALFunc209(double[,] A_0, nint A_1, out int A_2);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc226")]
		public static extern int AALFunc226(ComplexDouble[,] A_0, nint A_1, out int A_2);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc200")]
		public static extern int AALFunc200(double[,] A_0, nint A_1, nint A_2, double A_3, double[,] A_4);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc229")]
		public static extern int AALFunc229(ComplexDouble[,] A_0, nint A_1, nint A_2, double A_3, [Out] ComplexDouble[,] A_4);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc198")]
		public static extern int AALFunc198(double[,] A_0, nint A_1, MatrixType A_2, double[,] A_3);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc204")]
		public static extern int AALFunc204(double[,] A_0, nint A_1, MatrixType A_2, out double A_3);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc197")]
		public static extern int AALFunc197(double[,] A_0, nint A_1, nint A_2, double[] A_3, MatrixType A_4, double[] A_5);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc196")]
		public static extern int AALFunc196(double[,] A_0, nint A_1, double[,] A_2);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc210")]
		public static extern int AALFunc210(ComplexDouble[,] A_0, nint A_1, [Out] ComplexDouble[,] A_2);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc358")]
		public static extern int AALFunc358(double[,] A_0, double[,] A_1, nint A_2, nint A_3, nint A_4, nint A_5, double[,] A_6);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc359")]
		public static extern int AALFunc359(ComplexDouble[,] A_0, ComplexDouble[,] A_1, nint A_2, nint A_3, nint A_4, nint A_5, [Out] ComplexDouble[,] A_6);

		/// <summary>
		/// AutocorrelationMatrixMethod is sent as its integer value before the rectangular output.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc415")]
		public static extern int AALFunc415(double[] A_0, nint A_1, nint A_2, AutocorrelationMatrixMethod A_3, double[,] A_4);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc416")]
		public static extern int AALFunc416(ComplexDouble[] A_0, nint A_1, nint A_2, AutocorrelationMatrixMethod A_3, [Out] ComplexDouble[,] A_4);

		/// <summary>
		/// Scalar inputs with two out doubles. AALFunc45, AALFunc44 and AALFunc42 share this exact
		/// shape, and AALFunc48 adds a third input.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc50")]
		public static extern int AALFunc50(double A_0, double A_1, out double A_2, out double A_3);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc45")]
		public static extern int AALFunc45(double A_0, double A_1, out double A_2, out double A_3);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc44")]
		public static extern int AALFunc44(double A_0, double A_1, out double A_2, out double A_3);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc48")]
		public static extern int AALFunc48(double A_0, double A_1, double A_2, out double A_3, out double A_4);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc42")]
		public static extern int AALFunc42(double A_0, double A_1, out double A_2, out double A_3);

		/// <summary>
		/// The count here is an int, not a nint, so it is 4 bytes wide even in a 64-bit process.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc43")]
		public static extern int AALFunc43(double[] A_0, double[] A_1, int A_2, double A_3, double A_4, double A_5, double A_6, double[] A_7, double[] A_8);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc117")]
		public static extern int AALFunc117(double[] A_0, double[] A_1, nint A_2, double[] A_3, out double A_4, out double A_5, out double A_6);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc73")]
		public static extern int AALFunc73(double[] A_0, double[] A_1, nint A_2, double[] A_3, out double A_4, out double A_5, out double A_6);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc137")]
		public static extern int AALFunc137(double[] A_0, double[] A_1, nint A_2, int A_3, double[] A_4, double[] A_5, out double A_6);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc138")]
		public static extern int AALFunc138(double[] A_0, double[] A_1, nint A_2, double A_3, out double A_4, out double A_5);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc146")]
		public static extern int AALFunc146(double[] A_0, double[] A_1, nint A_2, double A_3, out double A_4, out double A_5);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc163")]
		public static extern int AALFunc163(double[] A_0, double[] A_1, double[] A_2, nint A_3, double A_4, out double A_5);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc164")]
		public static extern int AALFunc164(double[] A_0, double[] A_1, nint A_2, double A_3, double A_4, double[] A_5);

		/// <summary>
		/// IntegrationMethod crosses as an integer between a double and the out double result.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc230")]
		public static extern int AALFunc230(double[] A_0, nint A_1, double A_2, IntegrationMethod A_3, out double A_4);

		/// <summary>
		/// A run of exports taking only a double[] and a count. With no output array, any array
		/// result can only be written back into the same pinned buffer.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc180")]
		public static extern int AALFunc180(double[] A_0, nint A_1);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc89")]
		public static extern int AALFunc89(double[] A_0, nint A_1);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc88")]
		public static extern int AALFunc88(double[] A_0, nint A_1);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc14")]
		public static extern int AALFunc14(double[] A_0, nint A_1);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc113")]
		public static extern int AALFunc113(double[] A_0, nint A_1, double A_2);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc15")]
		public static extern int AALFunc15(double[] A_0, nint A_1);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc35")]
		public static extern int AALFunc35(double[] A_0, nint A_1);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc72")]
		public static extern int AALFunc72(double[] A_0, nint A_1);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc74")]
		public static extern int AALFunc74(double[] A_0, nint A_1, double A_2);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc80")]
		public static extern int AALFunc80(double[] A_0, nint A_1);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc81")]
		public static extern int AALFunc81(double[] A_0, nint A_1, double A_2);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc85")]
		public static extern int AALFunc85(double[] A_0, nint A_1, double[] A_2, int A_3);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc278")]
		public static extern int AALFunc278(double[] A_0, nint A_1, double A_2);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc336")]
		public static extern int AALFunc336(double[] A_0, nint A_1);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc279")]
		public static extern int AALFunc279(double[] A_0, nint A_1, double A_2);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc280")]
		public static extern int AALFunc280(double[] A_0, nint A_1, double A_2);

		/// <summary>
		/// The complex arrays in this run carry [In][Out] because each array is both the input and
		/// the only place a result can go. Without [Out], a copying marshaler would drop the
		/// export's changes.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc439")]
		public static extern int AALFunc439([In][Out] ComplexDouble[] A_0, nint A_1);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc430")]
		public static extern int AALFunc430([In][Out] ComplexDouble[] A_0, nint A_1);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc431")]
		public static extern int AALFunc431([In][Out] ComplexDouble[] A_0, nint A_1);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc432")]
		public static extern int AALFunc432([In][Out] ComplexDouble[] A_0, nint A_1);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc440")]
		public static extern int AALFunc440([In][Out] ComplexDouble[] A_0, nint A_1, double A_2);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc433")]
		public static extern int AALFunc433([In][Out] ComplexDouble[] A_0, nint A_1);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc438")]
		public static extern int AALFunc438([In][Out] ComplexDouble[] A_0, nint A_1, double A_2);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc435")]
		public static extern int AALFunc435([In][Out] ComplexDouble[] A_0, nint A_1);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc444")]
		public static extern int AALFunc444([In][Out] ComplexDouble[] A_0, nint A_1, double A_2);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc436")]
		public static extern int AALFunc436([In][Out] ComplexDouble[] A_0, nint A_1);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc443")]
		public static extern int AALFunc443([In][Out] ComplexDouble[] A_0, nint A_1, double A_2);

		/// <summary>
		/// Adds a double[] and an int to the in-place complex pattern. The double[] is pinned, so
		/// it needs no direction attribute.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc437")]
		public static extern int AALFunc437([In][Out] ComplexDouble[] A_0, nint A_1, double[] A_2, int A_3);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc434")]
		public static extern int AALFunc434([In][Out] ComplexDouble[] A_0, nint A_1);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc442")]
		public static extern int AALFunc442([In][Out] ComplexDouble[] A_0, nint A_1, double A_2);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc441")]
		public static extern int AALFunc441([In][Out] ComplexDouble[] A_0, nint A_1, double A_2);

		/// <summary>
		/// out nint A_7 needs no initial value, but A_8, A_9 and A_10 are ref. The caller's current
		/// values are sent in, so they must be assigned before the call and may be replaced.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc194")]
		public static extern int AALFunc194(double[] A_0, nint A_1, double A_2, nint A_3, int A_4, [MarshalAs(UnmanagedType.Bool)] bool A_5, [MarshalAs(UnmanagedType.Bool)] bool A_6, out nint A_7, ref nint A_8, ref nint A_9, ref nint A_10);

		/// <summary>
		/// In the AALFunc237 pair, the final out parameter widens too: out int in this form, out
		/// long in the next.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc237")]
		public static extern int AALFunc237(double[] A_0, int A_1, double A_2, int A_3, int[] A_4, out int A_5);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc237")]
		public static extern int AALFunc237(double[] A_0, long A_1, double A_2, long A_3, long[] A_4, out long A_5);

		/// <summary>
		/// Takes a single native-sized value and returns int.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc238")]
		public static extern int AALFunc238(nint A_0);

		/// <summary>
		/// out bool A_7 has no MarshalAs, but the default for a bool parameter in platform invoke
		/// is also the 4-byte Win32 BOOL, so it matches A_5's explicit form. out nint A_6 is
		/// pointer-width.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc419")]
		public static extern int AALFunc419(double[] A_0, nint A_1, double A_2, double A_3, TriggerSlope A_4, [MarshalAs(UnmanagedType.Bool)] bool A_5, out nint A_6, out bool A_7);

		/// <summary>
		/// bool[] is not blittable, so the runtime copies it rather than pinning it. [Out] is what
		/// copies the export's values back into A_8 after the call. TriggerSlope[] and nint[] are
		/// blittable and pinned, so A_7 shows native writes without an attribute.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc420")]
		public static extern int AALFunc420(double[,] A_0, nint A_1, nint A_2, double[] A_3, double[] A_4, TriggerSlope[] A_5, [MarshalAs(UnmanagedType.Bool)] bool A_6, nint[] A_7, [Out] bool[] A_8);

		/// <summary>
		/// An int count and an [Out] complex array; the int stays 4 bytes in both bitnesses.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc231")]
		public static extern int AALFunc231(double[] A_0, int A_1, [Out] ComplexDouble[] A_2);

		/// <summary>
		/// The real and complex versions share a layout; only the complex array is marked
		/// [In][Out].
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc394")]
		public static extern int AALFunc394(double[] A_0, nint A_1, int A_2, double A_3, out double A_4);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc395")]
		public static extern int AALFunc395([In][Out] ComplexDouble[] A_0, nint A_1, int A_2, double A_3, out double A_4);

		/// <summary>
		/// From here, exports return their result as the function's double value rather than
		/// through an out parameter. No wrapper in this class translates missing-library errors for
		/// these direct calls.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc302")]
		public static extern double AALFunc302(double A_0, double A_1);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc301")]
		public static extern double AALFunc301(double A_0, double A_1);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc303")]
		public static extern double AALFunc303(int A_0, double A_1);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc304")]
		public static extern double AALFunc304(int A_0, double A_1);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc305")]
		public static extern double AALFunc305(double A_0, double A_1);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc306")]
		public static extern double AALFunc306(int A_0, double A_1);

		/// <summary>
		/// Two declarations share the export AALFunc307. This public one passes the address of a
		/// caller's double. The private nint one below passes a raw pointer value, which
		/// EvaluateBinary sets to zero.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc307")]
		public static extern double AALFunc307(double A_0, double A_1, ref double A_2);

		/// <summary>
		/// Same export as above, but the third argument is a raw pointer-width value. This lets
		/// EvaluateBinary send a null address instead of a reference to a variable.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc307")]
		private static extern double AALFunc307(double A_0, double A_1, nint A_2);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc308")]
		public static extern double AALFunc308(int A_0);

		/// <summary>
		/// Public form of AALFunc309, with A_1 passed as the address of the caller's double.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc309")]
		public static extern double AALFunc309(double A_0, ref double A_1);

		/// <summary>
		/// Private pointer form of AALFunc309, used by EvaluateNullRefC to pass a zero address.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc309")]
		private static extern double AALFunc309(double A_0, nint A_1);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc310")]
		public static extern double AALFunc310(double A_0, double A_1);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc311")]
		public static extern double AALFunc311(int A_0);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc312")]
		public static extern double AALFunc312(double A_0);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc313")]
		public static extern double AALFunc313(double A_0);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc314")]
		public static extern double AALFunc314(double A_0);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc315")]
		public static extern double AALFunc315(double A_0, double A_1, double A_2, double A_3);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc316")]
		public static extern double AALFunc316(double A_0, double A_1, double A_2);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc317")]
		public static extern double AALFunc317(double A_0, double A_1, double A_2);

		/// <summary>
		/// Public form of AALFunc318, passing a real address for A_1.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc318")]
		public static extern double AALFunc318(double A_0, ref double A_1);

		/// <summary>
		/// Private pointer form of AALFunc318, used by EvaluateNullRefB.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc318")]
		private static extern double AALFunc318(double A_0, nint A_1);

		/// <summary>
		/// Public form of AALFunc319, passing the caller's double by reference.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc319")]
		public static extern double AALFunc319(double A_0, ref double A_1);

		/// <summary>
		/// Private pointer form of AALFunc319, used by EvaluateNullRefA.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc319")]
		private static extern double AALFunc319(double A_0, nint A_1);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc320")]
		public static extern double AALFunc320(double A_0);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc321")]
		public static extern double AALFunc321(double A_0, int A_1);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc322")]
		public static extern double AALFunc322(double A_0);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc323")]
		public static extern double AALFunc323(double A_0);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc324")]
		public static extern double AALFunc324(double A_0);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc325")]
		public static extern double AALFunc325(double A_0);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc326")]
		public static extern double AALFunc326(double A_0);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc327")]
		public static extern double AALFunc327(double A_0, double A_1);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc328")]
		public static extern double AALFunc328(double A_0, double A_1);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc329")]
		public static extern double AALFunc329(double A_0);

		/// <summary>
		/// Returns void, so the two out doubles are the only results, with no return value to
		/// inspect after the call.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc330")]
		public static extern void AALFunc330(double A_0, out double A_1, out double A_2);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc331")]
		public static extern void AALFunc331(double A_0, out double A_1, out double A_2);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc332")]
		public static extern void AALFunc332(double A_0, double A_1, out double A_2, out double A_3, out double A_4, out double A_5);

		/// <summary>
		/// Returns void and writes one ComplexDouble through its address. AALFunc334 has the same
		/// shape.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc333")]
		public static extern void AALFunc333(double A_0, int A_1, out ComplexDouble A_2);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc334")]
		public static extern void AALFunc334(double A_0, int A_1, out ComplexDouble A_2);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc386")]
		public static extern double AALFunc386(double A_0, double A_1, double A_2, double A_3);

		/// <summary>
		/// The two AALFunc241 overloads differ in whether A_4 and A_6 are vectors or rectangular
		/// arrays. Both are pinned as flat blocks of doubles, so the export receives the same kind
		/// of pointer either way.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc241")]
		public static extern int AALFunc241(double[,] A_0, nint A_1, nint A_2, MatrixType A_3, double[] A_4, nint A_5, double[] A_6);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc241")]
		public static extern int AALFunc241(double[,] A_0, nint A_1, nint A_2, MatrixType A_3, double[,] A_4, nint A_5, double[,] A_6);

		/// <summary>
		/// The vector form marks A_4 [In][Out] and A_6 [Out]. The matrix form leaves A_4 at the
		/// default [In], so when copying happens, only this overload returns changes to A_4.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc242")]
		public static extern int AALFunc242(ComplexDouble[,] A_0, nint A_1, nint A_2, MatrixType A_3, [In][Out] ComplexDouble[] A_4, nint A_5, [Out] ComplexDouble[] A_6);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc242")]
		public static extern int AALFunc242(ComplexDouble[,] A_0, nint A_1, nint A_2, MatrixType A_3, ComplexDouble[,] A_4, nint A_5, [Out] ComplexDouble[,] A_6);

		/// <summary>
		/// Four overloads bind to AALFunc243, covering int versus long widths and a vector versus
		/// rectangular A_5. All four send the same double[,] inputs and outputs.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc243")]
		public static extern int AALFunc243(double[,] A_0, int A_1, int A_2, SizeSpec A_3, SizeOption A_4, int[] A_5, double[,] A_6, double[,] A_7);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc243")]
		public static extern int AALFunc243(double[,] A_0, long A_1, long A_2, SizeSpec A_3, SizeOption A_4, long[] A_5, double[,] A_6, double[,] A_7);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc243")]
		public static extern int AALFunc243(double[,] A_0, int A_1, int A_2, SizeSpec A_3, SizeOption A_4, int[,] A_5, double[,] A_6, double[,] A_7);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc243")]
		public static extern int AALFunc243(double[,] A_0, long A_1, long A_2, SizeSpec A_3, SizeOption A_4, long[,] A_5, double[,] A_6, double[,] A_7);

		/// <summary>
		/// Complex counterparts of AALFunc243, with the same four combinations. The two output
		/// matrices are marked [Out].
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc245")]
		public static extern int AALFunc245(ComplexDouble[,] A_0, int A_1, int A_2, SizeSpec A_3, SizeOption A_4, int[] A_5, [Out] ComplexDouble[,] A_6, [Out] ComplexDouble[,] A_7);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc245")]
		public static extern int AALFunc245(ComplexDouble[,] A_0, long A_1, long A_2, SizeSpec A_3, SizeOption A_4, long[] A_5, [Out] ComplexDouble[,] A_6, [Out] ComplexDouble[,] A_7);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc245")]
		public static extern int AALFunc245(ComplexDouble[,] A_0, int A_1, int A_2, SizeSpec A_3, SizeOption A_4, int[,] A_5, [Out] ComplexDouble[,] A_6, [Out] ComplexDouble[,] A_7);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc245")]
		public static extern int AALFunc245(ComplexDouble[,] A_0, long A_1, long A_2, SizeSpec A_3, SizeOption A_4, long[,] A_5, [Out] ComplexDouble[,] A_6, [Out] ComplexDouble[,] A_7);

		/// <summary>
		/// SizeOption is sent as an integer. The real form passes pinned outputs, while the complex
		/// form marks its two matrices [Out].
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc246")]
		public static extern int AALFunc246(double[,] A_0, nint A_1, nint A_2, SizeOption A_3, double[,] A_4, double[] A_5, double[,] A_6);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc247")]
		public static extern int AALFunc247(ComplexDouble[,] A_0, nint A_1, nint A_2, SizeOption A_3, [Out] ComplexDouble[,] A_4, double[] A_5, [Out] ComplexDouble[,] A_6);

		/// <summary>
		/// Two out nint results come back with the arrays. BalanceMethod crosses as its integer
		/// value.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc248")]
		public static extern int AALFunc248(double[,] A_0, nint A_1, BalanceMethod A_2, out nint A_3, out nint A_4, double[] A_5, double[,] A_6);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc249")]
		public static extern int AALFunc249([In][Out] ComplexDouble[,] A_0, nint A_1, BalanceMethod A_2, out nint A_3, out nint A_4, double[] A_5, [Out] ComplexDouble[,] A_6);

		/// <summary>
		/// Two enums, EigenVectorSide and BalanceMethod, precede two native-sized values. Their
		/// order must match the export, since both cross as integers.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc250")]
		public static extern int AALFunc250(double[,] A_0, nint A_1, EigenVectorSide A_2, BalanceMethod A_3, nint A_4, nint A_5, double[] A_6, double[,] A_7);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc251")]
		public static extern int AALFunc251(ComplexDouble[,] A_0, nint A_1, EigenVectorSide A_2, BalanceMethod A_3, nint A_4, nint A_5, double[] A_6, [Out] ComplexDouble[,] A_7);

		/// <summary>
		/// Real input matrices with complex outputs, all three marked [Out]. The complex form below
		/// takes complex inputs with the same outputs.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc252")]
		public static extern int AALFunc252(double[,] A_0, double[,] A_1, nint A_2, [Out] ComplexDouble[] A_3, [Out] ComplexDouble[,] A_4, [Out] ComplexDouble[,] A_5);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc253")]
		public static extern int AALFunc253(ComplexDouble[,] A_0, ComplexDouble[,] A_1, nint A_2, [Out] ComplexDouble[] A_3, [Out] ComplexDouble[,] A_4, [Out] ComplexDouble[,] A_5);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc254")]
		public static extern int AALFunc254(double[,] A_0, nint A_1, double[,] A_2, double[,] A_3);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc255")]
		public static extern int AALFunc255([In][Out] ComplexDouble[,] A_0, nint A_1, [Out] ComplexDouble[,] A_2, [Out] ComplexDouble[,] A_3);

		/// <summary>
		/// Twelve arguments: eight rectangular arrays and vectors interleaved with a
		/// ReorderMechanism. The real form passes real matrices pinned, while the complex outputs
		/// are [Out].
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc256")]
		public static extern int AALFunc256(double[,] A_0, double[,] A_1, nint A_2, ReorderMechanism A_3, double[,] A_4, double[,] A_5, double[,] A_6, double[,] A_7, [Out] ComplexDouble[] A_8, double[] A_9, [Out] ComplexDouble[,] A_10, [Out] ComplexDouble[,] A_11);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc257")]
		public static extern int AALFunc257(ComplexDouble[,] A_0, ComplexDouble[,] A_1, nint A_2, ReorderMechanism A_3, [Out] ComplexDouble[,] A_4, [Out] ComplexDouble[,] A_5, [Out] ComplexDouble[,] A_6, [Out] ComplexDouble[,] A_7, [Out] ComplexDouble[] A_8, [Out] ComplexDouble[] A_9, [Out] ComplexDouble[,] A_10, [Out] ComplexDouble[,] A_11);

		/// <summary>
		/// The single-matrix variants of the pair above, with ReorderMechanism as an integer and
		/// complex eigenvalue-style outputs marked [Out].
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc258")]
		public static extern int AALFunc258(double[,] A_0, nint A_1, ReorderMechanism A_2, double[,] A_3, double[,] A_4, [Out] ComplexDouble[] A_5);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc259")]
		public static extern int AALFunc259(ComplexDouble[,] A_0, nint A_1, ReorderMechanism A_2, [Out] ComplexDouble[,] A_3, [Out] ComplexDouble[,] A_4, [Out] ComplexDouble[] A_5);

		/// <summary>
		/// Three input arrays share one count, with a second nint following. Three out doubles
		/// return the scalar results.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc284")]
		public static extern int AALFunc284(double[] A_0, double[] A_1, double[] A_2, nint A_3, nint A_4, out double A_5, out double A_6, out double A_7);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc285")]
		public static extern int AALFunc285(double[] A_0, double[] A_1, double[] A_2, nint A_3, double A_4, double[] A_5, double[] A_6);

		/// <summary>
		/// FitMethod crosses as an integer. The fitting exports AALFunc286 to AALFunc290 each pass
		/// it at a slightly different position, so each declaration has to be read on its own.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc286")]
		public static extern int AALFunc286(double[] A_0, double[] A_1, double[] A_2, nint A_3, FitMethod A_4, double A_5, double[] A_6, out double A_7, out double A_8, out double A_9);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc287")]
		public static extern int AALFunc287(double[] A_0, double[] A_1, double[] A_2, nint A_3, FitMethod A_4, double A_5, double[] A_6, double[] A_7, out double A_8, out double A_9, out double A_10, out double A_11);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc288")]
		public static extern int AALFunc288(double[] A_0, double[] A_1, double[] A_2, nint A_3, FitMethod A_4, double A_5, double[] A_6, out double A_7, out double A_8, out double A_9);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc289")]
		public static extern int AALFunc289(double[] A_0, double[] A_1, double[] A_2, nint A_3, double A_4, FitMethod A_5, double A_6, double[] A_7, out double A_8, out double A_9, out double A_10);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc290")]
		public static extern int AALFunc290(double[] A_0, double[] A_1, double[] A_2, nint A_3, FitMethod A_4, double A_5, double[] A_6, out double A_7, out double A_8, out double A_9);

		/// <summary>
		/// IntervalType crosses as an integer. AALFunc291 to AALFunc295 vary in how many doubles
		/// follow it and in the number of outputs.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc291")]
		public static extern int AALFunc291(double[] A_0, double[] A_1, double[] A_2, nint A_3, IntervalType A_4, double A_5, double A_6, double A_7, double[] A_8, double[] A_9, out double A_10, out double A_11);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc292")]
		public static extern int AALFunc292(double[] A_0, double[] A_1, double[] A_2, nint A_3, IntervalType A_4, double A_5, double A_6, double A_7, double A_8, double[] A_9, double[] A_10, out double A_11, out double A_12, out double A_13);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc293")]
		public static extern int AALFunc293(double[] A_0, double[] A_1, double[] A_2, nint A_3, IntervalType A_4, double A_5, double A_6, double A_7, double[] A_8, double[] A_9, out double A_10, out double A_11);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc294")]
		public static extern int AALFunc294(double[] A_0, double[] A_1, double[] A_2, nint A_3, double A_4, IntervalType A_5, double A_6, double A_7, double A_8, double[] A_9, double[] A_10, out double A_11, out double A_12);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc295")]
		public static extern int AALFunc295(double[] A_0, double[] A_1, double[] A_2, nint A_3, IntervalType A_4, double A_5, double A_6, double A_7, double[] A_8, double[] A_9, out double A_10, out double A_11);

		/// <summary>
		/// ref int A_3 sends the caller's current value in and may return a new one. The long
		/// overload below widens both it and the array A_4.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc296")]
		public static extern int AALFunc296(double[] A_0, double[] A_1, double[] A_2, ref int A_3, int[] A_4, int A_5);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc296")]
		public static extern int AALFunc296(double[] A_0, double[] A_1, double[] A_2, ref long A_3, long[] A_4, long A_5);

		/// <summary>
		/// In both AALFunc297 overloads, A_6 stays a 4-byte int while A_3, A_7 and A_8 switch
		/// between int and long. A call site has to match each width separately.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc297")]
		public static extern int AALFunc297(double[] A_0, double[] A_1, double[] A_2, ref int A_3, RangeType A_4, double[] A_5, int A_6, int[] A_7, ref int A_8);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc297")]
		public static extern int AALFunc297(double[] A_0, double[] A_1, double[] A_2, ref long A_3, RangeType A_4, double[] A_5, int A_6, long[] A_7, ref long A_8);

		/// <summary>
		/// PolynomialFitAlgorithm crosses as an integer after an int array and an int. The weighted
		/// form AALFunc361 inserts an extra array ahead of the count.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc298")]
		public static extern int AALFunc298(double[] A_0, double[] A_1, nint A_2, int A_3, int[] A_4, double[] A_5, int A_6, PolynomialFitAlgorithm A_7, double[] A_8, double[] A_9, out double A_10);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc361")]
		public static extern int AALFunc361(double[] A_0, double[] A_1, double[] A_2, nint A_3, int A_4, int[] A_5, double[] A_6, int A_7, PolynomialFitAlgorithm A_8, double[] A_9, double[] A_10, out double A_11);

		/// <summary>
		/// SymmetricWindowType is sent as an integer. The real array is pinned and the complex one
		/// is [In][Out], so both return their changes.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc281")]
		public static extern int AALFunc281(double[] A_0, nint A_1, SymmetricWindowType A_2, double A_3);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc429")]
		public static extern int AALFunc429([In][Out] ComplexDouble[] A_0, nint A_1, SymmetricWindowType A_2, double A_3);

		/// <summary>
		/// Fills a BoundsPair through its address. out needs no initialized struct beforehand.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc282")]
		public static extern int AALFunc282(ScaledWindowType A_0, out BoundsPair A_1);

		/// <summary>
		/// BoundsPair by ref sends its current contents in and lets the export update them.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc337")]
		public static extern int AALFunc337(double[] A_0, nint A_1, ScaledWindowType A_2, double A_3, ref BoundsPair A_4);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc428")]
		public static extern int AALFunc428([In][Out] ComplexDouble[] A_0, nint A_1, ScaledWindowType A_2, double A_3, ref BoundsPair A_4);

		/// <summary>
		/// The complex and real forms both write [Out] complex results, with a bool marshaled as a
		/// 4-byte BOOL.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc263")]
		public static extern int AALFunc263(ComplexDouble[] A_0, nint A_1, nint A_2, nint A_3, [MarshalAs(UnmanagedType.Bool)] bool A_4, [Out] ComplexDouble[] A_5);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc262")]
		public static extern int AALFunc262(double[] A_0, nint A_1, nint A_2, nint A_3, [MarshalAs(UnmanagedType.Bool)] bool A_4, [Out] ComplexDouble[] A_5);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc265")]
		public static extern int AALFunc265(ComplexDouble[] A_0, nint A_1, nint A_2, [MarshalAs(UnmanagedType.Bool)] bool A_3, [Out] ComplexDouble[] A_4);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc264")]
		public static extern int AALFunc264(ComplexDouble[] A_0, nint A_1, nint A_2, [MarshalAs(UnmanagedType.Bool)] bool A_3, double[] A_4);

		/// <summary>
		/// Two native-sized sizes plus two more nint values precede a bool and a complex [Out]
		/// matrix.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc266")]
		public static extern int AALFunc266(double[,] A_0, nint A_1, nint A_2, nint A_3, nint A_4, [MarshalAs(UnmanagedType.Bool)] bool A_5, [Out] ComplexDouble[,] A_6);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc267")]
		public static extern int AALFunc267(ComplexDouble[,] A_0, nint A_1, nint A_2, nint A_3, nint A_4, [MarshalAs(UnmanagedType.Bool)] bool A_5, [Out] ComplexDouble[,] A_6);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc268")]
		public static extern int AALFunc268(ComplexDouble[,] A_0, nint A_1, nint A_2, [MarshalAs(UnmanagedType.Bool)] bool A_3, double[,] A_4);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc269")]
		public static extern int AALFunc269(ComplexDouble[,] A_0, nint A_1, nint A_2, [MarshalAs(UnmanagedType.Bool)] bool A_3, [Out] ComplexDouble[,] A_4);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc270")]
		public static extern int AALFunc270(double[] A_0, nint A_1, nint A_2, double[] A_3);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc271")]
		public static extern int AALFunc271(double[] A_0, nint A_1, double[] A_2);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc272")]
		public static extern int AALFunc272(double[] A_0, nint A_1, nint A_2, double[] A_3);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc273")]
		public static extern int AALFunc273(double[] A_0, nint A_1, double[] A_2);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc274")]
		public static extern int AALFunc274(double[,] A_0, nint A_1, nint A_2, double[,] A_3);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc275")]
		public static extern int AALFunc275(double[,] A_0, nint A_1, nint A_2, double[,] A_3);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc276")]
		public static extern int AALFunc276(double[,] A_0, nint A_1, nint A_2, double[,] A_3);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc277")]
		public static extern int AALFunc277(double[,] A_0, nint A_1, nint A_2, double[,] A_3);

		/// <summary>
		/// ComplexDouble values are passed by value, so A_2 and A_3 are copied into the argument
		/// list. ChirpZTransformAlgorithm crosses as an integer.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc341")]
		public static extern int AALFunc341(double[] A_0, nint A_1, ComplexDouble A_2, ComplexDouble A_3, ChirpZTransformAlgorithm A_4, nint A_5, [Out] ComplexDouble[] A_6);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc342")]
		public static extern int AALFunc342(ComplexDouble[] A_0, nint A_1, ComplexDouble A_2, ComplexDouble A_3, ChirpZTransformAlgorithm A_4, nint A_5, [Out] ComplexDouble[] A_6);

		/// <summary>
		/// An int count with an [Out] complex result. The complex-input form below keeps the same
		/// layout.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc299")]
		public static extern int AALFunc299(double[] A_0, int A_1, [Out] ComplexDouble[] A_2);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc300")]
		public static extern int AALFunc300(ComplexDouble[] A_0, int A_1, [Out] ComplexDouble[] A_2);

		/// <summary>
		/// FilterType and FirWindowType are passed as their integer values.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc335")]
		public static extern int AALFunc335(FilterType A_0, double A_1, double A_2, double A_3, int A_4, FirWindowType A_5, double A_6, double[] A_7);

		/// <summary>
		/// AALFunc343 to AALFunc346 take a double[] and a count only. Any array result lands in
		/// that same pinned buffer.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc343")]
		public static extern int AALFunc343(double[] A_0, nint A_1);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc344")]
		public static extern int AALFunc344(double[] A_0, nint A_1);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc345")]
		public static extern int AALFunc345(double[] A_0, nint A_1);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc346")]
		public static extern int AALFunc346(double[] A_0, nint A_1);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc446")]
		public static extern int AALFunc446([In][Out] ComplexDouble[] A_0, nint A_1);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc447")]
		public static extern int AALFunc447([In][Out] ComplexDouble[] A_0, nint A_1);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc448")]
		public static extern int AALFunc448([In][Out] ComplexDouble[] A_0, nint A_1);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc449")]
		public static extern int AALFunc449([In][Out] ComplexDouble[] A_0, nint A_1);

		/// <summary>
		/// A leading nint followed by doubles and an output array. The four exports AALFunc347 to
		/// AALFunc350 differ only in how many doubles or ints follow.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc347")]
		public static extern int AALFunc347(nint A_0, double A_1, double A_2, double A_3, double A_4, double[] A_5);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc348")]
		public static extern int AALFunc348(nint A_0, double A_1, double A_2, double A_3, double A_4, double A_5, double A_6, double[] A_7);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc349")]
		public static extern int AALFunc349(nint A_0, double A_1, double A_2, double A_3, int A_4, double[] A_5);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc350")]
		public static extern int AALFunc350(nint A_0, double A_1, double A_2, double A_3, double A_4, double A_5, double[] A_6);

		/// <summary>
		/// Complex scalars by value and an [Out] array, with the count coming after the output.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc351")]
		public static extern int AALFunc351(ComplexDouble[] A_0, nint A_1, ComplexDouble A_2, ComplexDouble A_3, [Out] ComplexDouble[] A_4, nint A_5);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc2")]
		public static extern int AALFunc2(double[] A_0, nint A_1, out double A_2, out double A_3);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc5")]
		public static extern int AALFunc5(double[] A_0, nint A_1, int A_2, double A_3, double[] A_4, double[] A_5, out double A_6);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc10")]
		public static extern int AALFunc10(double[] A_0, int A_1, double A_2, double[] A_3, out double A_4);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc37")]
		public static extern int AALFunc37(double[] A_0, double[] A_1, nint A_2, double A_3, double[] A_4, double[] A_5, out double A_6);

		/// <summary>
		/// BoundsPair is passed by value here, so the export receives a copy, and two out doubles
		/// return the results.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc139")]
		public static extern int AALFunc139(double[] A_0, nint A_1, double A_2, BoundsPair A_3, double A_4, nint A_5, out double A_6, out double A_7);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc176")]
		public static extern int AALFunc176(double[] A_0, double[] A_1, nint A_2, double A_3, double[] A_4, double[] A_5, out double A_6);

		/// <summary>
		/// [In] on a pinned double[] does not stop native writes from reaching the managed array,
		/// because the export works on the caller's own memory. The attribute matters only when a
		/// copy is made.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc87")]
		public static extern int AALFunc87([In] double[] A_0, nint A_1, nint A_2, int A_3, int A_4, double A_5, double A_6, double[] A_7, double[] A_8, out double A_9, out double A_10);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc362")]
		public static extern int AALFunc362(double[] A_0, nint A_1, int A_2, double A_3, double A_4, double[] A_5, double[] A_6, out double A_7, out double A_8);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc363")]
		public static extern int AALFunc363(double[] A_0, nint A_1, int A_2, nint A_3, out double A_4, out double A_5, out double A_6);

		/// <summary>
		/// Seven out doubles follow a mix of nint, double and int inputs. The two ints stay 4 bytes
		/// while the nint values track pointer width.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc364")]
		public static extern int AALFunc364(double[] A_0, nint A_1, int A_2, nint A_3, double A_4, double A_5, double A_6, int A_7, int A_8, nint A_9, out double A_10, out double A_11, out double A_12, out double A_13, out double A_14, out double A_15, out double A_16);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc365")]
		public static extern int AALFunc365(double[] A_0, nint A_1, nint A_2, double A_3, double A_4, double A_5, int A_6, int A_7, nint A_8, out double A_9, out double A_10, out double A_11, out double A_12, out double A_13, out double A_14, out double A_15);

		/// <summary>
		/// Eleven out doubles return one call's results, A_10 to A_20. Adding or removing one
		/// shifts every later output.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc366")]
		public static extern int AALFunc366(double[] A_0, nint A_1, int A_2, nint A_3, double A_4, double A_5, double A_6, int A_7, int A_8, nint A_9, out double A_10, out double A_11, out double A_12, out double A_13, out double A_14, out double A_15, out double A_16, out double A_17, out double A_18, out double A_19, out double A_20);

		/// <summary>
		/// DoublePair is passed by ref, so the export reads its current contents and may update
		/// them.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc377")]
		public static extern int AALFunc377(double[] A_0, nint A_1, double A_2, ref DoublePair A_3, out double A_4, out double A_5, out double A_6);

		/// <summary>
		/// SignalComponentKind crosses as an integer. The outputs mix out doubles with two pinned
		/// arrays.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc378")]
		public static extern int AALFunc378(double[] A_0, nint A_1, double A_2, ref DoublePair A_3, SignalComponentKind A_4, out double A_5, out double A_6, out double A_7, double[] A_8, out double A_9, double[] A_10, out double A_11, out double A_12);

		/// <summary>
		/// out int A_6 returns a 4-byte value after an int input. The three output arrays must be
		/// sized from the int input, since nothing here checks them.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc379")]
		public static extern int AALFunc379(double[] A_0, nint A_1, double A_2, ToneSortingOrder A_3, double A_4, int A_5, out int A_6, double[] A_7, double[] A_8, double[] A_9);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc380")]
		public static extern int AALFunc380(double[] A_0, nint A_1, double A_2, ToneSortingOrder A_3, SignalComponentKind A_4, double A_5, int A_6, out int A_7, double[] A_8, double[] A_9, double[] A_10, double[] A_11, out double A_12, double[] A_13, out double A_14, out double A_15);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc381")]
		public static extern int AALFunc381(ComplexDouble[] A_0, nint A_1, double A_2, ref DoublePair A_3, out double A_4, out double A_5, out double A_6);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc382")]
		public static extern int AALFunc382(ComplexDouble[] A_0, nint A_1, double A_2, ref DoublePair A_3, SignalComponentKind A_4, out double A_5, out double A_6, out double A_7, [Out] ComplexDouble[] A_8, out double A_9, double[] A_10, out double A_11, out double A_12);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc383")]
		public static extern int AALFunc383(ComplexDouble[] A_0, nint A_1, double A_2, ToneSortingOrder A_3, double A_4, int A_5, out int A_6, double[] A_7, double[] A_8, double[] A_9);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc384")]
		public static extern int AALFunc384(ComplexDouble[] A_0, nint A_1, double A_2, ToneSortingOrder A_3, SignalComponentKind A_4, double A_5, int A_6, out int A_7, double[] A_8, double[] A_9, double[] A_10, [Out] ComplexDouble[] A_11, out double A_12, double[] A_13, out double A_14, out double A_15);

		/// <summary>
		/// QRAlgorithm crosses as an integer before two rectangular outputs.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc192")]
		public static extern int AALFunc192(double[,] A_0, nint A_1, nint A_2, QRAlgorithm A_3, double[,] A_4, double[,] A_5);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc228")]
		public static extern int AALFunc228(ComplexDouble[,] A_0, nint A_1, nint A_2, [Out] ComplexDouble[,] A_3, [Out] ComplexDouble[,] A_4);

		/// <summary>
		/// BestFitAlgorithm crosses as an integer. Three arrays and one rectangular array are
		/// outputs, plus an out double.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc86")]
		public static extern int AALFunc86(double[,] A_0, nint A_1, nint A_2, double[] A_3, double[] A_4, BestFitAlgorithm A_5, double[] A_6, double[] A_7, double[,] A_8, out double A_9);

		/// <summary>
		/// BestFitSpec is passed by value as a copy. Its managed layout must match the export's
		/// expected one.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc339")]
		public static extern int AALFunc339(double[] A_0, double[] A_1, double[] A_2, nint A_3, BestFitSpec A_4, double[] A_5, int A_6, out double A_7);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc338")]
		public static extern int AALFunc338(double[] A_0, double[] A_1, double[] A_2, nint A_3, int A_4, BestFitSpec A_5, double[] A_6, int A_7, out double A_8);

		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc375")]
		public static extern int AALFunc375(double[] A_0, double[] A_1, double[] A_2, double[] A_3, nint A_4, int A_5, BestFitSpec A_6, double[] A_7, int A_8, out double A_9, out int A_10);

		/// <summary>
		/// A StringBuilder is marshaled as a writable character buffer sized from its Capacity.
		/// With no CharSet on the attribute, it uses ANSI characters. The caller must give it
		/// enough capacity before the call, because the export has no way to grow it.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc162")]
		public static extern int AALFunc162(double[] A_0, nint A_1, SpectrumType A_2, ScalingMode A_3, DisplayUnits A_4, double A_5, BoundsPair A_6, double[] A_7, StringBuilder A_8);

		/// <summary>
		/// EigenOutput crosses as an integer; A_4 is a rectangular array passed as contiguous
		/// row-major data.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc202")]
		public static extern int AALFunc202(double[,] A_0, nint A_1, EigenOutput A_2, double[] A_3, double[,] A_4);

		/// <summary>
		/// EigenMatrixType and EigenOutput both cross as integers, in that order, before the [Out]
		/// outputs.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc211")]
		public static extern int AALFunc211(ComplexDouble[,] A_0, nint A_1, EigenMatrixType A_2, EigenOutput A_3, [Out] ComplexDouble[] A_4, [Out] ComplexDouble[,] A_5);

		/// <summary>
		/// Real input with complex [Out] results. EigenOutput crosses as its integer value.
		/// </summary>
		[DllImport("nianlys.dll", CallingConvention=CallingConvention.StdCall, EntryPoint="AALFunc201")]
		public static extern int AALFunc201(double[,] A_0, nint A_1, EigenOutput A_2, [Out] ComplexDouble[] A_3, [Out] ComplexDouble[,] A_4);

		/// <summary>
		/// Runs once, before the first access to any member of this class, including the first
		/// extern call. Any exception escaping it surfaces as TypeInitializationException, and the
		/// class stays unusable for the rest of the AppDomain.
		/// </summary>
		static NianlysNative()
		{
			// Set before the load attempts so that the registry value name below can depend on it.
			Is64Bit = IntPtr.Size == 8;
			// First tries the bare file name. A zero handle from this attempt starts the registry
			// fallback; otherwise nothing more is done.
			if (Win32.LoadLibrary("nianlys.dll").Equals(IntPtr.Zero))
			{
				// Stays null when the key or value is missing, or when the value is not a string.
				string fileName = null;
				// The key is disposed at the end of the using block. OpenSubKey returns null when
				// the key does not exist, which the next check handles.
				using (Microsoft.Win32.RegistryKey registryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\National Instruments\\Common\\Installer\\"))
				{
					// A missing key leaves fileName null.
					if (registryKey != null)
					{
						// A 64-bit process reads NISHAREDDIR64 and a 32-bit process reads
						// NISHAREDDIR.
						string name = (Is64Bit ? "NISHAREDDIR64" : "NISHAREDDIR");
						object value = registryKey.GetValue(name);
						// GetValue returns null for a missing value, and the as cast yields null
						// for any non-string value such as a DWORD.
						string text = value as string;
						if (text != null)
						{
							// Ordinal comparison checks the last character exactly. For example,
							// "D:\Shared" gets a backslash appended, while "D:\Shared\" is kept as
							// is.
							if (!text.EndsWith("\\", StringComparison.Ordinal))
							{
								text += "\\";
							}
							// Continuing the example, "D:\Shared\" becomes
							// "D:\Shared\Analysis\nianlys.dll".
							fileName = text + "Analysis\\nianlys.dll";
						}
					}
				}
				// The handle from this second attempt is not checked. fileName is still null here
				// when the registry lookup found nothing. If the library is still not loaded, the
				// failure shows up at the first extern call as DllNotFoundException.
				Win32.LoadLibrary(fileName);
			}
		}

		/// <summary>
		/// Private, so no instance can be created. Every member is static.
		/// </summary>
		private NianlysNative()
		{
		}

		/// <summary>
		/// Wraps AALFunc233's pointer-width result in a NativeSignalHandle. A zero result yields
		/// null, so callers must check for null before use.
		/// </summary>
		public static NativeSignalHandle CreateContext(int first, int second)
		{
			try
			{
				NativeSignalHandle result = default(NativeSignalHandle);
				IntPtr intPtr = IntPtr.Zero;
				// This is the first point where the export is resolved. A library that failed to
				// load surfaces here, inside the try.
				intPtr = AALFunc233(first, second);
				// A zero result becomes null; any nonzero value is passed to the
				// NativeSignalHandle constructor.
				result = ((!(intPtr != IntPtr.Zero)) ? null : new NativeSignalHandle(intPtr));
				return result;
			}
			catch (DllNotFoundException ex)
			{
				// Only the text from ToString of the caught exception goes to
				// ExceptionBuilderBase, and the result is thrown. Other exception types propagate
				// unchanged.
				throw ExceptionBuilderBase.DllNotFound(ex.ToString());
			}
			catch (EntryPointNotFoundException ex2)
			{
				// Raised when the library loads but lacks the AALFunc233 export. It is translated
				// through ExceptionBuilderBase like the missing-library case.
				throw ExceptionBuilderBase.EntryPointNotFound(ex2.ToString());
			}
		}

		/// <summary>
		/// Same pattern as CreateContext, but it calls AALFunc469 and wraps a nonzero result in a
		/// NativeHandle. Zero yields null.
		/// </summary>
		public static NativeHandle CreateResult(int first, int second)
		{
			try
			{
				NativeHandle result = default(NativeHandle);
				IntPtr intPtr = IntPtr.Zero;
				intPtr = AALFunc469(first, second);
				// Only a nonzero value is given to NativeHandle, so a handle object never wraps
				// zero.
				result = ((!(intPtr != IntPtr.Zero)) ? null : new NativeHandle(intPtr));
				return result;
			}
			catch (DllNotFoundException ex)
			{
				throw ExceptionBuilderBase.DllNotFound(ex.ToString());
			}
			catch (EntryPointNotFoundException ex2)
			{
				throw ExceptionBuilderBase.EntryPointNotFound(ex2.ToString());
			}
		}

		/// <summary>
		/// Passes the value straight to AALFunc235 with no check. Zero or repeated values reach the
		/// export unchanged. The only added behavior is the exception translation.
		/// </summary>
		public static void FreeContext(IntPtr handle)
		{
			try
			{
				AALFunc235(handle);
			}
			catch (DllNotFoundException ex)
			{
				throw ExceptionBuilderBase.DllNotFound(ex.ToString());
			}
			catch (EntryPointNotFoundException ex2)
			{
				throw ExceptionBuilderBase.EntryPointNotFound(ex2.ToString());
			}
		}

		/// <summary>
		/// Same translation pattern as FreeContext, but it calls AALFunc234.
		/// </summary>
		public static void FreeResult(IntPtr handle)
		{
			try
			{
				AALFunc234(handle);
			}
			catch (DllNotFoundException ex)
			{
				throw ExceptionBuilderBase.DllNotFound(ex.ToString());
			}
			catch (EntryPointNotFoundException ex2)
			{
				throw ExceptionBuilderBase.EntryPointNotFound(ex2.ToString());
			}
		}

		/// <summary>
		/// Same translation pattern, but it calls AALFunc470, with the handle passed through
		/// unchecked.
		/// </summary>
		public static void ReleaseBuffer(IntPtr handle)
		{
			try
			{
				AALFunc470(handle);
			}
			catch (DllNotFoundException ex)
			{
				throw ExceptionBuilderBase.DllNotFound(ex.ToString());
			}
			catch (EntryPointNotFoundException ex2)
			{
				throw ExceptionBuilderBase.EntryPointNotFound(ex2.ToString());
			}
		}

		/// <summary>
		/// Uses the private nint overload to send IntPtr.Zero as AALFunc307's third argument, so
		/// the export receives a null address. No try block wraps this call, so a missing library
		/// surfaces as the runtime's own DllNotFoundException.
		/// </summary>
		public static double EvaluateBinary(double x, double y)
		{
			return AALFunc307(x, y, IntPtr.Zero);
		}

		/// <summary>
		/// Sends a null address as AALFunc309's second argument through the private overload. The
		/// double result is returned as is.
		/// </summary>
		public static double EvaluateNullRefC(double x)
		{
			return AALFunc309(x, IntPtr.Zero);
		}

		/// <summary>
		/// Same approach as EvaluateNullRefC, applied to AALFunc318.
		/// </summary>
		public static double EvaluateNullRefB(double x)
		{
			return AALFunc318(x, IntPtr.Zero);
		}

		/// <summary>
		/// Same approach, applied to AALFunc319. Like the other evaluators, it has no exception
		/// translation.
		/// </summary>
		public static double EvaluateNullRefA(double x)
		{
			return AALFunc319(x, IntPtr.Zero);
		}
	}
}
