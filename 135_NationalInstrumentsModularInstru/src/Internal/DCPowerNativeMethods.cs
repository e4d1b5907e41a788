/*
 * Routes calls for a DC power instrument API to one of two native builds of the same C-style
 * library. Each export is declared twice with identical signatures and entry point names, once
 * against the 32-bit library file and once against the 64-bit one. Each pair has an internal
 * static wrapper that reads the Is64BitProcess flag, captured once when the class initializes, and
 * forwards its arguments to the matching declaration. The wrapper returns the native int status
 * unchanged and throws nothing on a nonzero value, so checking the status and deciding whether to
 * trust the out parameters is up to the caller. The wrappers never touch the declarations of the
 * other bitness, so that library file is never loaded through them.
 */
namespace NationalInstruments.ModularInstruments.ZalvaRen.Internal
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Text;

    [SuppressUnmanagedCodeSecurityAttribute()]
    internal static partial class DCPowerNativeMethods
    {
        /// <summary>
        /// File name bound by every ...32 declaration. The runtime resolves a DllImport library
        /// lazily, on the first call into one of its declarations. A missing file therefore
        /// surfaces as DllNotFoundException at that first call, not when the class loads. A file of
        /// the wrong bitness surfaces as BadImageFormatException, also at that first call.
        /// </summary>
        private const string NativeDll32Bit = "zalvaren_32.dll";
        /// <summary>
        /// File name bound by every ...64 declaration. The two names must stay distinct: the entry
        /// point strings are identical in both halves of each pair, so the library name is what
        /// decides which binary a declaration binds to.
        /// </summary>
        private const string NativeDll64Bit = "zalvaren_64.dll";

        /// <summary>
        /// Marshalling settings shared by every declaration in this class. StdCall fixes
        /// callee-side stack cleanup, which matters for the 32-bit x86 build; x64 has a single
        /// convention and ignores it. CharSet.Ansi sends each string as a null-terminated byte
        /// string in the system ANSI code page. With BestFitMapping off and ThrowOnUnmappableChar
        /// on, a character with no exact mapping raises an exception before the native call instead
        /// of being replaced by a look-alike. ExactSpelling stops the runtime from also probing an
        /// A-suffixed export.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_InitializeWithChannels", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_InitializeWithChannels32(string resourceName, string channels, ushort reset, string optionString, out uint vi);

        /// <summary>
        /// 64-bit twin of the declaration above, and the pattern for every pair. Any change to a
        /// parameter list must be made to both members of the pair. Otherwise the two bitnesses
        /// pass different arguments to what the native side reads as the same export, and only one
        /// build misbehaves.
        /// </summary>
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_InitializeWithChannels", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_InitializeWithChannels64(string resourceName, string channels, ushort reset, string optionString, out uint vi);

        /// <summary>
        /// Takes only the uint, passed by value as 32 bits in both builds. The width stays 32 bits
        /// in the 64-bit build, because uint is not pointer-sized.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_close", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_close32(uint vi);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_close", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_close64(uint vi);

        /// <summary>
        /// sourceMode is a plain int rather than an enum type. Nothing in this layer limits its
        /// range, so the caller must supply a value the native export accepts.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureSourceMode", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureSourceMode32(uint vi, int sourceMode);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureSourceMode", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureSourceMode64(uint vi, int sourceMode);

        /// <summary>
        /// channelName goes out as an ANSI string, so a null string reaches the export as a null
        /// pointer. outputFunction follows as an unvalidated int.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureOutputFunction", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureOutputFunction32(uint vi, string channelName, int outputFunction);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureOutputFunction", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureOutputFunction64(uint vi, string channelName, int outputFunction);

        /// <summary>
        /// enabled is a ushort sent as a 16-bit unsigned value. No bool conversion happens anywhere
        /// in this class, so the caller chooses the number that is passed.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureOutputEnabled", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureOutputEnabled32(uint vi, string channelName, ushort enabled);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureOutputEnabled", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureOutputEnabled64(uint vi, string channelName, ushort enabled);

        /// <summary>
        /// Both double arrays go out as pointers to their first elements and carry no length of
        /// their own. double is blittable, so the marshaller pins the arrays instead of copying
        /// them. size travels as a separate uint that nothing here ties to either array's Length.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_SetSequence", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_SetSequence32(uint vi, string channelName, double[] values, double[] sourceDelays, uint size);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_SetSequence", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_SetSequence64(uint vi, string channelName, double[] values, double[] sourceDelays, uint size);

        /// <summary>
        /// Takes the uint, an ANSI channel name and one double passed by value as 64 bits. Many of
        /// the setters below share this exact shape and differ only in their entry point string.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureVoltageLevel", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureVoltageLevel32(uint vi, string channelName, double level);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureVoltageLevel", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureVoltageLevel64(uint vi, string channelName, double level);

        /// <summary>
        /// behavior is an int placed before the double limit. The native export reads arguments by
        /// position, so swapping these two in the declaration would still compile but would
        /// misplace both values at run time.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureCurrentLimit", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureCurrentLimit32(uint vi, string channelName, int behavior, double limit);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureCurrentLimit", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureCurrentLimit64(uint vi, string channelName, int behavior, double limit);

        /// <summary>
        /// The double here is named range, but it travels exactly like the level in
        /// ConfigureVoltageLevel. Only the entry point string tells the native side which setting
        /// is meant.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureVoltageLevelRange", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureVoltageLevelRange32(uint vi, string channelName, double range);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureVoltageLevelRange", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureVoltageLevelRange64(uint vi, string channelName, double range);

        /// <summary>
        /// Entry point strings and method names are kept in step by hand. Because ExactSpelling is
        /// on, a typo in the string is not caught at build time; it fails only at the first call,
        /// with EntryPointNotFoundException.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureCurrentLimitRange", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureCurrentLimitRange32(uint vi, string channelName, double range);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureCurrentLimitRange", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureCurrentLimitRange64(uint vi, string channelName, double range);

        /// <summary>
        /// resistance is a double passed by value. No unit conversion or sign check happens on this
        /// side.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureOutputResistance", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureOutputResistance32(uint vi, string channelName, double resistance);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureOutputResistance", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureOutputResistance64(uint vi, string channelName, double resistance);

        /// <summary>
        /// Same uint, channel, double shape as the voltage level setter, with its own entry point.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureCurrentLevel", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureCurrentLevel32(uint vi, string channelName, double level);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureCurrentLevel", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureCurrentLevel64(uint vi, string channelName, double level);

        /// <summary>
        /// Range counterpart of ConfigureCurrentLevel above, with an identical argument layout.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureCurrentLevelRange", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureCurrentLevelRange32(uint vi, string channelName, double range);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureCurrentLevelRange", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureCurrentLevelRange64(uint vi, string channelName, double range);

        /// <summary>
        /// limit is a double by value; the channel string again precedes it.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureVoltageLimit", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureVoltageLimit32(uint vi, string channelName, double limit);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureVoltageLimit", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureVoltageLimit64(uint vi, string channelName, double limit);

        /// <summary>
        /// Range counterpart of ConfigureVoltageLimit, with an identical argument layout.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureVoltageLimitRange", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureVoltageLimitRange32(uint vi, string channelName, double range);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureVoltageLimitRange", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureVoltageLimitRange64(uint vi, string channelName, double range);

        /// <summary>
        /// The pulse group that follows mirrors the non-pulse setters with Pulse entry points. Each
        /// has its own 32/64 pair and its own wrapper, so adding one such setting takes three
        /// matching edits.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigurePulseVoltageLevel", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigurePulseVoltageLevel32(uint vi, string channelName, double level);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigurePulseVoltageLevel", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigurePulseVoltageLevel64(uint vi, string channelName, double level);

        /// <summary>
        /// Pulse counterpart of the current limit setter. Unlike ConfigureCurrentLimit, it takes no
        /// behavior int, only the channel and a double.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigurePulseCurrentLimit", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigurePulseCurrentLimit32(uint vi, string channelName, double limit);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigurePulseCurrentLimit", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigurePulseCurrentLimit64(uint vi, string channelName, double limit);

        /// <summary>
        /// Bias variant of the pulse voltage level, with the same uint, channel, double layout.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigurePulseBiasVoltageLevel", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigurePulseBiasVoltageLevel32(uint vi, string channelName, double level);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigurePulseBiasVoltageLevel", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigurePulseBiasVoltageLevel64(uint vi, string channelName, double level);

        /// <summary>
        /// Bias variant of the pulse current limit, with the same layout.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigurePulseBiasCurrentLimit", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigurePulseBiasCurrentLimit32(uint vi, string channelName, double limit);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigurePulseBiasCurrentLimit", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigurePulseBiasCurrentLimit64(uint vi, string channelName, double limit);

        /// <summary>
        /// Range value for the pulse voltage level, passed as a double by value.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigurePulseVoltageLevelRange", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigurePulseVoltageLevelRange32(uint vi, string channelName, double range);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigurePulseVoltageLevelRange", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigurePulseVoltageLevelRange64(uint vi, string channelName, double range);

        /// <summary>
        /// Range value for the pulse current limit, passed the same way.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigurePulseCurrentLimitRange", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigurePulseCurrentLimitRange32(uint vi, string channelName, double range);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigurePulseCurrentLimitRange", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigurePulseCurrentLimitRange64(uint vi, string channelName, double range);

        /// <summary>
        /// Pulse current level, with the standard three-argument layout.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigurePulseCurrentLevel", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigurePulseCurrentLevel32(uint vi, string channelName, double level);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigurePulseCurrentLevel", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigurePulseCurrentLevel64(uint vi, string channelName, double level);

        /// <summary>
        /// Pulse voltage limit, with the standard three-argument layout.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigurePulseVoltageLimit", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigurePulseVoltageLimit32(uint vi, string channelName, double limit);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigurePulseVoltageLimit", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigurePulseVoltageLimit64(uint vi, string channelName, double limit);

        /// <summary>
        /// Bias current level for pulsing, with the same layout.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigurePulseBiasCurrentLevel", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigurePulseBiasCurrentLevel32(uint vi, string channelName, double level);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigurePulseBiasCurrentLevel", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigurePulseBiasCurrentLevel64(uint vi, string channelName, double level);

        /// <summary>
        /// Bias voltage limit for pulsing, with the same layout.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigurePulseBiasVoltageLimit", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigurePulseBiasVoltageLimit32(uint vi, string channelName, double limit);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigurePulseBiasVoltageLimit", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigurePulseBiasVoltageLimit64(uint vi, string channelName, double limit);

        /// <summary>
        /// Range value for the pulse current level.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigurePulseCurrentLevelRange", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigurePulseCurrentLevelRange32(uint vi, string channelName, double range);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigurePulseCurrentLevelRange", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigurePulseCurrentLevelRange64(uint vi, string channelName, double range);

        /// <summary>
        /// Range value for the pulse voltage limit; this is the last of the pulse group.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigurePulseVoltageLimitRange", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigurePulseVoltageLimitRange32(uint vi, string channelName, double range);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigurePulseVoltageLimitRange", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigurePulseVoltageLimitRange64(uint vi, string channelName, double range);

        /// <summary>
        /// attributeIDCount is passed separately from attributeIDs and is not checked against the
        /// array's Length. For example, a five-element array sent with a count of 3 goes through
        /// exactly as given. The int array is blittable and pinned for the call.
        /// setAsActiveSequence is the trailing 16-bit value.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_CreateAdvancedSequence", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_CreateAdvancedSequence32(uint vi, string sequenceName, int attributeIDCount, int[] attributeIDs, ushort setAsActiveSequence);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_CreateAdvancedSequence", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_CreateAdvancedSequence64(uint vi, string sequenceName, int attributeIDCount, int[] attributeIDs, ushort setAsActiveSequence);

        /// <summary>
        /// This entry point takes no channel or name, only the uint and the 16-bit setAsActiveStep
        /// value.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_CreateAdvancedSequenceStep", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_CreateAdvancedSequenceStep32(uint vi, ushort setAsActiveStep);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_CreateAdvancedSequenceStep", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_CreateAdvancedSequenceStep64(uint vi, ushort setAsActiveStep);

        /// <summary>
        /// Same as the step call above, with an ANSI channel string inserted ahead of the 16-bit
        /// flag.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_CreateAdvancedSequenceCommitStepWithChannels", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_CreateAdvancedSequenceCommitStepWithChannels32(uint vi, string channelName, ushort setAsActiveStep);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_CreateAdvancedSequenceCommitStepWithChannels", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_CreateAdvancedSequenceCommitStepWithChannels64(uint vi, string channelName, ushort setAsActiveStep);

        /// <summary>
        /// sequenceName travels as an ANSI string. A name containing characters outside the code
        /// page throws before the export is reached.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_DeleteAdvancedSequence", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_DeleteAdvancedSequence32(uint vi, string sequenceName);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_DeleteAdvancedSequence", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_DeleteAdvancedSequence64(uint vi, string sequenceName);

        /// <summary>
        /// apertureTime is a double and units is an int that follows it. The pair is passed as
        /// given, with no unit conversion here.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureApertureTime", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureApertureTime32(uint vi, string channelName, double apertureTime, int units);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureApertureTime", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureApertureTime64(uint vi, string channelName, double apertureTime, int units);

        /// <summary>
        /// autoZero is an int passed by value after the channel string.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureAutoZero", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureAutoZero32(uint vi, string channelName, int autoZero);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureAutoZero", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureAutoZero64(uint vi, string channelName, int autoZero);

        /// <summary>
        /// No channel string here: only the uint and a double by value.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigurePowerLineFrequency", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigurePowerLineFrequency32(uint vi, double powerLineFrequency);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigurePowerLineFrequency", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigurePowerLineFrequency64(uint vi, double powerLineFrequency);

        /// <summary>
        /// sense is an int passed by value after the channel string.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureSense", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureSense32(uint vi, string channelName, int sense);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureSense", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureSense64(uint vi, string channelName, int sense);

        /// <summary>
        /// measurementType goes in as an int, and measurement comes back through an out double.
        /// Nothing in this class assigns measurement itself, so the caller should check the
        /// returned status before relying on it.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_Measure", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_Measure32(uint vi, string channelName, int measurementType, out double measurement);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_Measure", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_Measure64(uint vi, string channelName, int measurementType, out double measurement);

        /// <summary>
        /// Two double arrays and no element count. The number of elements the native code may touch
        /// is not passed, so the caller must size both arrays to whatever the export expects.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_MeasureMultiple", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_MeasureMultiple32(uint vi, string channelName, double[] voltageMeasurements, double[] currentMeasurements);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_MeasureMultiple", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_MeasureMultiple64(uint vi, string channelName, double[] voltageMeasurements, double[] currentMeasurements);

        /// <summary>
        /// timeout is a double and count an int, followed by three arrays: double, double and
        /// ushort. All three element types are blittable, so each array is pinned. actualCount then
        /// comes back through an out int.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_FetchMultiple", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_FetchMultiple32(uint vi, string channelName, double timeout, int count, double[] voltageMeasurements, double[] currentMeasurements, ushort[] inCompliance, out int actualCount);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_FetchMultiple", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_FetchMultiple64(uint vi, string channelName, double timeout, int count, double[] voltageMeasurements, double[] currentMeasurements, ushort[] inCompliance, out int actualCount);

        /// <summary>
        /// inCompliance comes back through an out ushort, a 16-bit slot that the export fills.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_QueryInCompliance", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_QueryInCompliance32(uint vi, string channelName, out ushort inCompliance);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_QueryInCompliance", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_QueryInCompliance64(uint vi, string channelName, out ushort inCompliance);

        /// <summary>
        /// An int goes in and an out ushort comes back after it. The two parameters are distinct,
        /// even though their names look alike.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_QueryOutputState", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_QueryOutputState32(uint vi, string channelName, int outputState, out ushort inState);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_QueryOutputState", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_QueryOutputState64(uint vi, string channelName, int outputState, out ushort inState);

        /// <summary>
        /// Takes only the uint. Commit, Initiate and Abort below share this one-argument form.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_Commit", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_Commit32(uint vi);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_Commit", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_Commit64(uint vi);

        /// <summary>
        /// One-argument form, with entry point zalvaRen_Initiate.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_Initiate", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_Initiate32(uint vi);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_Initiate", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_Initiate64(uint vi);

        /// <summary>
        /// One-argument form, with entry point zalvaRen_Abort.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_Abort", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_Abort32(uint vi);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_Abort", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_Abort64(uint vi);

        /// <summary>
        /// voltageLevel goes in by value and maxCurrentLimit comes back through an out double. The
        /// two query pairs below use the same in/out layout.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_QueryMaxCurrentLimit", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_QueryMaxCurrentLimit32(uint vi, string channelName, double voltageLevel, out double maxCurrentLimit);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_QueryMaxCurrentLimit", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_QueryMaxCurrentLimit64(uint vi, string channelName, double voltageLevel, out double maxCurrentLimit);

        /// <summary>
        /// Mirror of the query above: a current limit goes in and a voltage level comes out.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_QueryMaxVoltageLevel", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_QueryMaxVoltageLevel32(uint vi, string channelName, double currentLimit, out double maxVoltageLevel);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_QueryMaxVoltageLevel", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_QueryMaxVoltageLevel64(uint vi, string channelName, double currentLimit, out double maxVoltageLevel);

        /// <summary>
        /// Same layout as QueryMaxCurrentLimit, bound to the Min entry point.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_QueryMinCurrentLimit", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_QueryMinCurrentLimit32(uint vi, string channelName, double voltageLevel, out double minCurrentLimit);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_QueryMinCurrentLimit", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_QueryMinCurrentLimit64(uint vi, string channelName, double voltageLevel, out double minCurrentLimit);

        /// <summary>
        /// No uint goes in here; one comes back through out uint vi. resourceName and password are
        /// ANSI strings, so a password with characters outside the code page throws before the
        /// call.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_InitExtCal", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_InitExtCal32(string resourceName, string password, out uint vi);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_InitExtCal", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_InitExtCal64(string resourceName, string password, out uint vi);

        /// <summary>
        /// action is an int passed by value alongside the uint.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_CloseExtCal", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_CloseExtCal32(uint vi, int action);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_CloseExtCal", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_CloseExtCal64(uint vi, int action);

        /// <summary>
        /// range is a double and numberOfMeasurements a uint, followed by two double arrays. The
        /// count is not checked against either array here, so a count of 4 with three-element
        /// arrays still passes through unchanged.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_CalAdjustVoltageLevel", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_CalAdjustVoltageLevel32(uint vi, string channelName, double range, uint numberOfMeasurements, double[] requestedOutputs, double[] measuredOutputs);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_CalAdjustVoltageLevel", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_CalAdjustVoltageLevel64(uint vi, string channelName, double range, uint numberOfMeasurements, double[] requestedOutputs, double[] measuredOutputs);

        /// <summary>
        /// Same layout as the voltage level adjustment; the first array is named reportedOutputs
        /// here.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_CalAdjustVoltageMeasurement", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_CalAdjustVoltageMeasurement32(uint vi, string channelName, double range, uint numberOfMeasurements, double[] reportedOutputs, double[] measuredOutputs);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_CalAdjustVoltageMeasurement", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_CalAdjustVoltageMeasurement64(uint vi, string channelName, double range, uint numberOfMeasurements, double[] reportedOutputs, double[] measuredOutputs);

        /// <summary>
        /// Same five-argument calibration layout, bound to the CurrentLimit entry point.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_CalAdjustCurrentLimit", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_CalAdjustCurrentLimit32(uint vi, string channelName, double range, uint numberOfMeasurements, double[] requestedOutputs, double[] measuredOutputs);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_CalAdjustCurrentLimit", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_CalAdjustCurrentLimit64(uint vi, string channelName, double range, uint numberOfMeasurements, double[] requestedOutputs, double[] measuredOutputs);

        /// <summary>
        /// Same layout as the voltage measurement adjustment, bound to the current entry point.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_CalAdjustCurrentMeasurement", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_CalAdjustCurrentMeasurement32(uint vi, string channelName, double range, uint numberOfMeasurements, double[] reportedOutputs, double[] measuredOutputs);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_CalAdjustCurrentMeasurement", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_CalAdjustCurrentMeasurement64(uint vi, string channelName, double range, uint numberOfMeasurements, double[] reportedOutputs, double[] measuredOutputs);

        /// <summary>
        /// Unlike the four adjustments above, there is no range argument: numberOfValues follows
        /// the channel string directly, then the two arrays.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_CalAdjustOutputResistance", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_CalAdjustOutputResistance32(uint vi, string channelName, uint numberOfValues, double[] requestedOutputs, double[] measuredOutputs);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_CalAdjustOutputResistance", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_CalAdjustOutputResistance64(uint vi, string channelName, uint numberOfValues, double[] requestedOutputs, double[] measuredOutputs);

        /// <summary>
        /// Takes only the uint and an ANSI channel name.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_CalAdjustResidualVoltageOffset", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_CalAdjustResidualVoltageOffset32(uint vi, string channelName);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_CalAdjustResidualVoltageOffset", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_CalAdjustResidualVoltageOffset64(uint vi, string channelName);

        /// <summary>
        /// Same two-argument form as the residual voltage offset call.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_CalAdjustResidualCurrentOffset", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_CalAdjustResidualCurrentOffset32(uint vi, string channelName);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_CalAdjustResidualCurrentOffset", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_CalAdjustResidualCurrentOffset64(uint vi, string channelName);

        /// <summary>
        /// internalReference is an int; there is no channel string.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConnectInternalReference", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConnectInternalReference32(uint vi, int internalReference);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConnectInternalReference", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConnectInternalReference64(uint vi, int internalReference);

        /// <summary>
        /// An int reference selector followed by a double value, both by value.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_CalAdjustInternalReference", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_CalAdjustInternalReference32(uint vi, int internalReference, double internalReferenceValue);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_CalAdjustInternalReference", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_CalAdjustInternalReference64(uint vi, int internalReference, double internalReferenceValue);

        /// <summary>
        /// Takes only the uint and an ANSI channel name.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_CalSelfCalibrate", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_CalSelfCalibrate32(uint vi, string channelName);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_CalSelfCalibrate", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_CalSelfCalibrate64(uint vi, string channelName);

        /// <summary>
        /// Two ANSI strings, old then new. Argument order is the only thing that distinguishes
        /// them, and ThrowOnUnmappableChar applies to both.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ChangeExtCalPassword", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ChangeExtCalPassword32(uint vi, string oldPassword, string newPassword);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ChangeExtCalPassword", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ChangeExtCalPassword64(uint vi, string oldPassword, string newPassword);

        /// <summary>
        /// months comes back through an out int.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_GetExtCalRecommendedInterval", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_GetExtCalRecommendedInterval32(uint vi, out int months);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_GetExtCalRecommendedInterval", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_GetExtCalRecommendedInterval64(uint vi, out int months);

        /// <summary>
        /// Five out ints in year, month, day, hour, minute order. Reordering them in the
        /// declaration would still compile but would scramble the fields.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_GetExtCalLastDateAndTime", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_GetExtCalLastDateAndTime32(uint vi, out int year, out int month, out int day, out int hour, out int minute);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_GetExtCalLastDateAndTime", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_GetExtCalLastDateAndTime64(uint vi, out int year, out int month, out int day, out int hour, out int minute);

        /// <summary>
        /// infoSize comes back through an out int.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_GetCalUserDefinedInfoMaxSize", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_GetCalUserDefinedInfoMaxSize32(uint vi, out int infoSize);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_GetCalUserDefinedInfoMaxSize", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_GetCalUserDefinedInfoMaxSize64(uint vi, out int infoSize);

        /// <summary>
        /// info is sent as an ANSI string; a null string reaches the export as a null pointer.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_SetCalUserDefinedInfo", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_SetCalUserDefinedInfo32(uint vi, string info);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_SetCalUserDefinedInfo", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_SetCalUserDefinedInfo64(uint vi, string info);

        /// <summary>
        /// StringBuilder with no size argument. The marshaller hands the native code a buffer sized
        /// from the builder's Capacity and copies the text back afterward. Capacity is the only
        /// bound on what may be written, so the caller must set it large enough.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_GetCalUserDefinedInfo", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_GetCalUserDefinedInfo32(uint vi, StringBuilder info);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_GetCalUserDefinedInfo", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_GetCalUserDefinedInfo64(uint vi, StringBuilder info);

        /// <summary>
        /// temperature comes back through an out double.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ReadCurrentTemperature", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ReadCurrentTemperature32(uint vi, out double temperature);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ReadCurrentTemperature", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ReadCurrentTemperature64(uint vi, out double temperature);

        /// <summary>
        /// Same single out double as ReadCurrentTemperature, bound to a different entry point.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_GetExtCalLastTemp", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_GetExtCalLastTemp32(uint vi, out double temperature);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_GetExtCalLastTemp", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_GetExtCalLastTemp64(uint vi, out double temperature);

        /// <summary>
        /// Same five out ints as the ExtCal date query, in the same order.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_GetSelfCalLastDateAndTime", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_GetSelfCalLastDateAndTime32(uint vi, out int year, out int month, out int day, out int hour, out int minute);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_GetSelfCalLastDateAndTime", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_GetSelfCalLastDateAndTime64(uint vi, out int year, out int month, out int day, out int hour, out int minute);

        /// <summary>
        /// A single out double, like the other temperature queries.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_GetSelfCalLastTemp", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_GetSelfCalLastTemp32(uint vi, out double temperature);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_GetSelfCalLastTemp", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_GetSelfCalLastTemp64(uint vi, out double temperature);

        /// <summary>
        /// inputTerminal is an ANSI string and edge an int. The start, sequence advance, source,
        /// measure and pulse triggers below all repeat this pair.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureDigitalEdgeStartTrigger", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureDigitalEdgeStartTrigger32(uint vi, string inputTerminal, int edge);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureDigitalEdgeStartTrigger", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureDigitalEdgeStartTrigger64(uint vi, string inputTerminal, int edge);

        /// <summary>
        /// Takes only the uint; the software edge variants have no terminal or edge argument.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureSoftwareEdgeStartTrigger", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureSoftwareEdgeStartTrigger32(uint vi);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureSoftwareEdgeStartTrigger", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureSoftwareEdgeStartTrigger64(uint vi);

        /// <summary>
        /// One-argument form.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_DisableStartTrigger", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_DisableStartTrigger32(uint vi);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_DisableStartTrigger", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_DisableStartTrigger64(uint vi);

        /// <summary>
        /// Same terminal and edge layout as the start trigger.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureDigitalEdgeSequenceAdvanceTrigger", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureDigitalEdgeSequenceAdvanceTrigger32(uint vi, string inputTerminal, int edge);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureDigitalEdgeSequenceAdvanceTrigger", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureDigitalEdgeSequenceAdvanceTrigger64(uint vi, string inputTerminal, int edge);

        /// <summary>
        /// One-argument software edge form.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureSoftwareEdgeSequenceAdvanceTrigger", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureSoftwareEdgeSequenceAdvanceTrigger32(uint vi);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureSoftwareEdgeSequenceAdvanceTrigger", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureSoftwareEdgeSequenceAdvanceTrigger64(uint vi);

        /// <summary>
        /// One-argument form.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_DisableSequenceAdvanceTrigger", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_DisableSequenceAdvanceTrigger32(uint vi);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_DisableSequenceAdvanceTrigger", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_DisableSequenceAdvanceTrigger64(uint vi);

        /// <summary>
        /// Same terminal and edge layout as the start trigger.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureDigitalEdgeSourceTrigger", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureDigitalEdgeSourceTrigger32(uint vi, string inputTerminal, int edge);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureDigitalEdgeSourceTrigger", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureDigitalEdgeSourceTrigger64(uint vi, string inputTerminal, int edge);

        /// <summary>
        /// One-argument software edge form.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureSoftwareEdgeSourceTrigger", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureSoftwareEdgeSourceTrigger32(uint vi);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureSoftwareEdgeSourceTrigger", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureSoftwareEdgeSourceTrigger64(uint vi);

        /// <summary>
        /// One-argument form.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_DisableSourceTrigger", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_DisableSourceTrigger32(uint vi);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_DisableSourceTrigger", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_DisableSourceTrigger64(uint vi);

        /// <summary>
        /// Same terminal and edge layout; the measure trigger has no Disable export in this class.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureDigitalEdgeMeasureTrigger", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureDigitalEdgeMeasureTrigger32(uint vi, string inputTerminal, int edge);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureDigitalEdgeMeasureTrigger", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureDigitalEdgeMeasureTrigger64(uint vi, string inputTerminal, int edge);

        /// <summary>
        /// One-argument software edge form.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureSoftwareEdgeMeasureTrigger", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureSoftwareEdgeMeasureTrigger32(uint vi);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureSoftwareEdgeMeasureTrigger", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureSoftwareEdgeMeasureTrigger64(uint vi);

        /// <summary>
        /// Same terminal and edge layout as the start trigger.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureDigitalEdgePulseTrigger", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureDigitalEdgePulseTrigger32(uint vi, string inputTerminal, int edge);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureDigitalEdgePulseTrigger", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureDigitalEdgePulseTrigger64(uint vi, string inputTerminal, int edge);

        /// <summary>
        /// One-argument software edge form.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureSoftwareEdgePulseTrigger", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureSoftwareEdgePulseTrigger32(uint vi);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureSoftwareEdgePulseTrigger", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureSoftwareEdgePulseTrigger64(uint vi);

        /// <summary>
        /// One-argument form.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_DisablePulseTrigger", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_DisablePulseTrigger32(uint vi);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_DisablePulseTrigger", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_DisablePulseTrigger64(uint vi);

        /// <summary>
        /// signal is an int first, then two ANSI strings. signalIdentifier and outputTerminal share
        /// a type, so swapping them at a call site compiles without complaint.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ExportSignal", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ExportSignal32(uint vi, int signal, string signalIdentifier, string outputTerminal);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ExportSignal", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ExportSignal64(uint vi, int signal, string signalIdentifier, string outputTerminal);

        /// <summary>
        /// trigger is an int passed by value.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_SendSoftwareEdgeTrigger", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_SendSoftwareEdgeTrigger32(uint vi, int trigger);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_SendSoftwareEdgeTrigger", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_SendSoftwareEdgeTrigger64(uint vi, int trigger);

        /// <summary>
        /// eventId is an int and timeout a double, both by value. How long the call blocks is
        /// decided on the native side.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_WaitForEvent", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_WaitForEvent32(uint vi, int eventId, double timeout);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_WaitForEvent", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_WaitForEvent64(uint vi, int eventId, double timeout);

        /// <summary>
        /// One-argument form.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_Disable", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_Disable32(uint vi);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_Disable", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_Disable64(uint vi);

        /// <summary>
        /// The entry point is lowercase zalvaRen_reset. Because ExactSpelling is on, case matters,
        /// and the managed name Reset below does not affect binding.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_reset", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_reset32(uint vi);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_reset", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_reset64(uint vi);

        /// <summary>
        /// One-argument form.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ResetDevice", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ResetDevice32(uint vi);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ResetDevice", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ResetDevice64(uint vi);

        /// <summary>
        /// testResult is an out short, a signed 16-bit slot. testMessage is a StringBuilder with no
        /// size argument, so its Capacity must be set large enough beforehand.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_self_test", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_self_test32(uint vi, out short testResult, StringBuilder testMessage);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_self_test", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_self_test64(uint vi, out short testResult, StringBuilder testMessage);

        /// <summary>
        /// Two StringBuilders and no sizes; each buffer is bounded only by its own Capacity.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_revision_query", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_revision_query32(uint vi, StringBuilder instrumentDriverRevision, StringBuilder firmwareRevision);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_revision_query", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_revision_query64(uint vi, StringBuilder instrumentDriverRevision, StringBuilder firmwareRevision);

        /// <summary>
        /// One-argument form.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ResetWithDefaults", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ResetWithDefaults32(uint vi);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ResetWithDefaults", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ResetWithDefaults64(uint vi);

        /// <summary>
        /// index and bufferSize are ints placed before the StringBuilder. bufferSize is a separate
        /// number from the builder's Capacity, and the two should agree.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_GetChannelName", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_GetChannelName32(uint vi, int index, int bufferSize, StringBuilder name);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_GetChannelName", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_GetChannelName64(uint vi, int index, int bufferSize, StringBuilder name);

        /// <summary>
        /// bufferSize is followed by a StringBuilder, as in GetChannelName but with no index.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_GetNextCoercionRecord", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_GetNextCoercionRecord32(uint vi, int bufferSize, StringBuilder record);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_GetNextCoercionRecord", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_GetNextCoercionRecord64(uint vi, int bufferSize, StringBuilder record);

        /// <summary>
        /// One-argument form.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ClearInterchangeWarnings", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ClearInterchangeWarnings32(uint vi);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ClearInterchangeWarnings", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ClearInterchangeWarnings64(uint vi);

        /// <summary>
        /// One-argument form.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ResetInterchangeCheck", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ResetInterchangeCheck32(uint vi);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ResetInterchangeCheck", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ResetInterchangeCheck64(uint vi);

        /// <summary>
        /// Same bufferSize and StringBuilder layout as the coercion record call.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_GetNextInterchangeWarning", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_GetNextInterchangeWarning32(uint vi, int bufferSize, StringBuilder warnString);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_GetNextInterchangeWarning", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_GetNextInterchangeWarning64(uint vi, int bufferSize, StringBuilder warnString);

        /// <summary>
        /// One-argument form.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_InvalidateAllAttributes", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_InvalidateAllAttributes32(uint vi);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_InvalidateAllAttributes", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_InvalidateAllAttributes64(uint vi);

        /// <summary>
        /// enabled is a ushort followed by a double limit, both passed by value.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureOVP", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureOVP32(uint vi, string channelName, ushort enabled, double limit);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureOVP", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureOVP64(uint vi, string channelName, ushort enabled, double limit);

        /// <summary>
        /// errorCode comes back through an out int. bufferSize then precedes the description
        /// StringBuilder, and it should agree with that builder's Capacity.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_GetError", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_GetError32(uint vi, out int errorCode, int bufferSize, StringBuilder description);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_GetError", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_GetError64(uint vi, out int errorCode, int bufferSize, StringBuilder description);

        /// <summary>
        /// One-argument form.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ClearError", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ClearError32(uint vi);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ClearError", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ClearError64(uint vi);

        /// <summary>
        /// errorCode goes in by value here, unlike GetError. The StringBuilder has no size
        /// argument.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_error_message", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_error_message32(uint vi, int errorCode, StringBuilder errorMessage);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_error_message", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_error_message64(uint vi, int errorCode, StringBuilder errorMessage);

        /// <summary>
        /// errorCode comes back as out. The message StringBuilder is sized only by its Capacity.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_error_query", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_error_query32(uint vi, out int errorCode, StringBuilder errorMessage);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_error_query", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_error_query64(uint vi, out int errorCode, StringBuilder errorMessage);

        /// <summary>
        /// callerHasLock comes back through an out ushort.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_LockSession", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_LockSession32(uint vi, out ushort callerHasLock);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_LockSession", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_LockSession64(uint vi, out ushort callerHasLock);

        /// <summary>
        /// Same out ushort as LockSession, bound to the Unlock entry point.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_UnlockSession", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_UnlockSession32(uint vi, out ushort callerHasLock);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_UnlockSession", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_UnlockSession64(uint vi, out ushort callerHasLock);

        /// <summary>
        /// attribute is typed DCPowerPropertyId and passed through unchanged. In the method name,
        /// the 32 before the bitness suffix names the value type; the 64-bit twin is Int3264.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_SetAttributeViInt32", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_SetAttributeViInt3232(uint vi, string channelName, DCPowerPropertyId attribute, int value);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_SetAttributeViInt32", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_SetAttributeViInt3264(uint vi, string channelName, DCPowerPropertyId attribute, int value);

        /// <summary>
        /// value is a long, a 64-bit integer in both builds.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_SetAttributeViInt64", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_SetAttributeViInt6432(uint vi, string channelName, DCPowerPropertyId attribute, long value);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_SetAttributeViInt64", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_SetAttributeViInt6464(uint vi, string channelName, DCPowerPropertyId attribute, long value);

        /// <summary>
        /// value is a double passed by value.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_SetAttributeViReal64", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_SetAttributeViReal6432(uint vi, string channelName, DCPowerPropertyId attribute, double value);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_SetAttributeViReal64", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_SetAttributeViReal6464(uint vi, string channelName, DCPowerPropertyId attribute, double value);

        /// <summary>
        /// value is an ANSI string, subject to the same unmappable-character exception as the other
        /// strings.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_SetAttributeViString", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_SetAttributeViString32(uint vi, string channelName, DCPowerPropertyId attribute, string value);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_SetAttributeViString", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_SetAttributeViString64(uint vi, string channelName, DCPowerPropertyId attribute, string value);

        /// <summary>
        /// value is a uint passed by value.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_SetAttributeViSession", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_SetAttributeViSession32(uint vi, string channelName, DCPowerPropertyId attribute, uint value);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_SetAttributeViSession", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_SetAttributeViSession64(uint vi, string channelName, DCPowerPropertyId attribute, uint value);

        /// <summary>
        /// value is a ushort, the same 16-bit form used for the other flag-like arguments.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_SetAttributeViBoolean", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_SetAttributeViBoolean32(uint vi, string channelName, DCPowerPropertyId attribute, ushort value);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_SetAttributeViBoolean", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_SetAttributeViBoolean64(uint vi, string channelName, DCPowerPropertyId attribute, ushort value);

        /// <summary>
        /// Getter twin of SetAttributeViInt32, with value as an out int.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_GetAttributeViInt32", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_GetAttributeViInt3232(uint vi, string channelName, DCPowerPropertyId attribute, out int value);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_GetAttributeViInt32", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_GetAttributeViInt3264(uint vi, string channelName, DCPowerPropertyId attribute, out int value);

        /// <summary>
        /// value comes back through an out long.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_GetAttributeViInt64", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_GetAttributeViInt6432(uint vi, string channelName, DCPowerPropertyId attribute, out long value);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_GetAttributeViInt64", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_GetAttributeViInt6464(uint vi, string channelName, DCPowerPropertyId attribute, out long value);

        /// <summary>
        /// value comes back through an out double.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_GetAttributeViReal64", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_GetAttributeViReal6432(uint vi, string channelName, DCPowerPropertyId attribute, out double value);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_GetAttributeViReal64", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_GetAttributeViReal6464(uint vi, string channelName, DCPowerPropertyId attribute, out double value);

        /// <summary>
        /// bufSize is an int placed before the StringBuilder, and it should agree with that
        /// builder's Capacity.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_GetAttributeViString", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_GetAttributeViString32(uint vi, string channelName, DCPowerPropertyId attribute, int bufSize, StringBuilder value);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_GetAttributeViString", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_GetAttributeViString64(uint vi, string channelName, DCPowerPropertyId attribute, int bufSize, StringBuilder value);

        /// <summary>
        /// value comes back through an out uint.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_GetAttributeViSession", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_GetAttributeViSession32(uint vi, string channelName, DCPowerPropertyId attribute, out uint value);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_GetAttributeViSession", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_GetAttributeViSession64(uint vi, string channelName, DCPowerPropertyId attribute, out uint value);

        /// <summary>
        /// value comes back through an out ushort.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_GetAttributeViBoolean", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_GetAttributeViBoolean32(uint vi, string channelName, DCPowerPropertyId attribute, out ushort value);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_GetAttributeViBoolean", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_GetAttributeViBoolean64(uint vi, string channelName, DCPowerPropertyId attribute, out ushort value);

        /// <summary>
        /// filePath is an ANSI string. A path containing characters outside the code page throws
        /// before the export runs.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ImportAttributeConfigurationFile", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ImportAttributeConfigurationFile32(uint vi, string filePath);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ImportAttributeConfigurationFile", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ImportAttributeConfigurationFile64(uint vi, string filePath);

        /// <summary>
        /// Same single path argument as the import call.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ExportAttributeConfigurationFile", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ExportAttributeConfigurationFile32(uint vi, string filePath);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ExportAttributeConfigurationFile", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ExportAttributeConfigurationFile64(uint vi, string filePath);

        /// <summary>
        /// size is an int passed ahead of the byte array and is not checked against
        /// configuration.Length here. byte is blittable, so the array is pinned for the call.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ImportAttributeConfigurationBuffer", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ImportAttributeConfigurationBuffer32(uint vi, int size, byte[] configuration);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ImportAttributeConfigurationBuffer", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ImportAttributeConfigurationBuffer64(uint vi, int size, byte[] configuration);

        /// <summary>
        /// Same layout as the import call. Because the array is pinned rather than copied, anything
        /// the export writes into it is visible to the caller afterward.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ExportAttributeConfigurationBuffer", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ExportAttributeConfigurationBuffer32(uint vi, int size, byte[] configuration);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ExportAttributeConfigurationBuffer", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ExportAttributeConfigurationBuffer64(uint vi, int size, byte[] configuration);

        /// <summary>
        /// IDQuery and resetDevice are ushorts and resourceName an ANSI string. A uint comes back
        /// through out vi.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_init", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_init32(string resourceName, ushort IDQuery, ushort resetDevice, out uint vi);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_init", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_init64(string resourceName, ushort IDQuery, ushort resetDevice, out uint vi);

        /// <summary>
        /// Same as init, with an ANSI optionString inserted before the out uint.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_InitWithOptions", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_InitWithOptions32(string resourceName, ushort IDQuery, ushort resetDevice, string optionString, out uint vi);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_InitWithOptions", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_InitWithOptions64(string resourceName, ushort IDQuery, ushort resetDevice, string optionString, out uint vi);

        /// <summary>
        /// rangeType is an int followed by a double range.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureOutputRange", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureOutputRange32(uint vi, string channelName, int rangeType, double range);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureOutputRange", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureOutputRange64(uint vi, string channelName, int rangeType, double range);

        /// <summary>
        /// Takes only the uint and an ANSI channel name.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ResetOutputProtection", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ResetOutputProtection32(uint vi, string channelName);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ResetOutputProtection", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ResetOutputProtection64(uint vi, string channelName);

        /// <summary>
        /// One-argument form.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_SaveAttributes", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_SaveAttributes32(uint vi);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_SaveAttributes", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_SaveAttributes64(uint vi);

        /// <summary>
        /// One-argument form.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_RestoreAttributes", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_RestoreAttributes32(uint vi);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_RestoreAttributes", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_RestoreAttributes64(uint vi);

        /// <summary>
        /// attributeId is passed through unchanged, and wasSetByUser comes back through an out
        /// ushort.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_AttributeWasSetByUser", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_AttributeWasSetByUser32(uint vi, string channelName, DCPowerPropertyId attributeId, out ushort wasSetByUser);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_AttributeWasSetByUser", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_AttributeWasSetByUser64(uint vi, string channelName, DCPowerPropertyId attributeId, out ushort wasSetByUser);

        /// <summary>
        /// No channel string here. attributeFlags comes back as an out int and attributeSupported
        /// as an out ushort.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_GetAttributeFlags", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_GetAttributeFlags32(uint vi, DCPowerPropertyId attributeId, out int attributeFlags, out ushort attributeSupported);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_GetAttributeFlags", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_GetAttributeFlags64(uint vi, DCPowerPropertyId attributeId, out int attributeFlags, out ushort attributeSupported);

        /// <summary>
        /// Three arrays with no lengths, as in MeasureMultiple plus a ushort array.
        /// retrieveFromCache is a 16-bit value passed last.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_MeasureMultipleWithCompliance", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_MeasureMultipleWithCompliance32(uint vi, string channelName, double[] voltageMeasurements, double[] currentMeasurements, ushort[] inCompliance, ushort retrieveFromCache);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_MeasureMultipleWithCompliance", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_MeasureMultipleWithCompliance64(uint vi, string channelName, double[] voltageMeasurements, double[] currentMeasurements, ushort[] inCompliance, ushort retrieveFromCache);

        /// <summary>
        /// Five arrays of element types double, double, ushort, ulong and int, all blittable and
        /// pinned. None carries a length. reserved is an IntPtr passed as a pointer-sized value.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_GetLastRetrievedMeasurement", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_GetLastRetrievedMeasurement32(uint vi, string channelName, double[] voltageMeasurements, double[] currentMeasurements, ushort[] inCompliance, ulong[] changeCounter, int[] outputFunction, IntPtr reserved);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_GetLastRetrievedMeasurement", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_GetLastRetrievedMeasurement64(uint vi, string channelName, double[] voltageMeasurements, double[] currentMeasurements, ushort[] inCompliance, ulong[] changeCounter, int[] outputFunction, IntPtr reserved);

        /// <summary>
        /// Four out values are followed by an IntPtr. That last argument is pointer-sized, so it is
        /// 4 bytes in the 32-bit build and 8 in the 64-bit one.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_GetLiveMeasurements", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_GetLiveMeasurements32(uint vi, string channelName, out double voltageMeasurement, out double currentMeasurement, out ushort inCompliance, out double apertureTime, IntPtr reserved);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_GetLiveMeasurements", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_GetLiveMeasurements64(uint vi, string channelName, out double voltageMeasurement, out double currentMeasurement, out ushort inCompliance, out double apertureTime, IntPtr reserved);

        /// <summary>
        /// sessionState comes back through an out int.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_GetDeviceSessionState", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_GetDeviceSessionState32(uint vi, out int sessionState);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_GetDeviceSessionState", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_GetDeviceSessionState64(uint vi, out int sessionState);

        /// <summary>
        /// These two entry points have no zalvaRen_ prefix. EntryPoint uses the bare export name,
        /// and ExactSpelling means it must match exactly.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "InitializeSessionForServer", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int InitializeSessionForServer32(string resourceName, ushort idQuery, ushort reset, string optionsString, string additionalOptions, out uint newVi);

        /// <summary>
        /// 64-bit twin of the server initialization export. additionalOptions is a second ANSI
        /// string that follows optionsString, and a uint comes back through out newVi.
        /// </summary>
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "InitializeSessionForServer", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int InitializeSessionForServer64(string resourceName, ushort idQuery, ushort reset, string optionsString, string additionalOptions, out uint newVi);

        /// <summary>
        /// Bare export name again; takes only the uint.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "ReleaseSessionForServer", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int ReleaseSessionForServer32(uint vi);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "ReleaseSessionForServer", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int ReleaseSessionForServer64(uint vi);

        /// <summary>
        /// Here the uint is passed by value, not as out, and serverName precedes it.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_AllocateServer", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_AllocateServer32(string serverName, uint vi);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_AllocateServer", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_AllocateServer64(string serverName, uint vi);

        /// <summary>
        /// One-argument form.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_FreeServer", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_FreeServer32(uint vi);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_FreeServer", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_FreeServer64(uint vi);

        /// <summary>
        /// privilegeLevel is an int passed by value.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_RequestPrivilege", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_RequestPrivilege32(uint vi, int privilegeLevel);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_RequestPrivilege", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_RequestPrivilege64(uint vi, int privilegeLevel);

        /// <summary>
        /// Three outs follow the uint: a ushort, an int and another ushort.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_RevokeControl", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_RevokeControl32(uint vi, out ushort clientWasRevoked, out int cachedSessionState, out ushort cachedSessionStateValid);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_RevokeControl", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_RevokeControl64(uint vi, out ushort clientWasRevoked, out int cachedSessionState, out ushort cachedSessionStateValid);

        /// <summary>
        /// stepNumber comes back as out uint and hasSequenceStarted as out ushort.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_GetSequenceStep", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_GetSequenceStep32(uint vi, string channelName, out uint stepNumber, out ushort hasSequenceStarted);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_GetSequenceStep", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_GetSequenceStep64(uint vi, string channelName, out uint stepNumber, out ushort hasSequenceStarted);

        /// <summary>
        /// measureEngineState comes back through an out ushort.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_GetMeasureEngineState", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_GetMeasureEngineState32(uint vi, string channelName, out ushort measureEngineState);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_GetMeasureEngineState", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_GetMeasureEngineState64(uint vi, string channelName, out ushort measureEngineState);

        /// <summary>
        /// sequencerState comes back through an out ushort.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_GetSequenceEngineState", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_GetSequenceEngineState32(uint vi, string channelName, out ushort sequencerState);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_GetSequenceEngineState", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_GetSequenceEngineState64(uint vi, string channelName, out ushort sequencerState);

        /// <summary>
        /// Two out ushorts, waiting first and missed second.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_GetTriggerState", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_GetTriggerState32(uint vi, string channelName, out ushort waitingTriggerState, out ushort missedTriggerState);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_GetTriggerState", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_GetTriggerState64(uint vi, string channelName, out ushort waitingTriggerState, out ushort missedTriggerState);

        /// <summary>
        /// triggerName is declared ushort, so it travels as a 16-bit number, not a string. The two
        /// out ushorts follow it.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_GetTriggerStateByName", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_GetTriggerStateByName32(uint vi, string channelName, ushort triggerName, out ushort waitingTriggerState, out ushort missedTriggerState);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_GetTriggerStateByName", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_GetTriggerStateByName64(uint vi, string channelName, ushort triggerName, out ushort waitingTriggerState, out ushort missedTriggerState);

        /// <summary>
        /// channelsString goes in as ANSI, and numberOfChannels comes back through an out uint.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ParseChannelCount", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ParseChannelCount32(uint vi, string channelsString, out uint numberOfChannels);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ParseChannelCount", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ParseChannelCount64(uint vi, string channelsString, out uint numberOfChannels);

        /// <summary>
        /// Captured once, during type initialization, from Environment.Is64BitProcess. That
        /// property reports the running process, not the operating system, so a 32-bit process on
        /// 64-bit Windows reads false and is routed to zalvaren_32.dll. Every wrapper below
        /// branches on this field.
        /// </summary>
        private static bool Is64BitProcess = Environment.Is64BitProcess;
        
        /// <summary>
        /// Forwards the four inputs unchanged and returns the native status. vi is assigned by
        /// whichever declaration runs, which satisfies C#'s out rule on both branches.
        /// </summary>
        internal static int InitializeWithChannels(string resourceName, string channels, ushort reset, string optionString, out uint vi)
        {
            // This 0 is overwritten on both branches, so the returned value is always the native
            // status and never this default.
            int error = 0;
            // Example: in a 64-bit process this test is true, so zalvaRen_InitializeWithChannels
            // runs from zalvaren_64.dll. In a 32-bit process the same export runs from
            // zalvaren_32.dll.
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_InitializeWithChannels64(resourceName, channels, reset, optionString, out vi);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_InitializeWithChannels32(resourceName, channels, reset, optionString, out vi);
            }

            // There is no status check and no exception here: a nonzero code passes straight back
            // to the caller.
            return error;
        }

        /// <summary>
        /// Passes the uint to the close export and returns its status. The wrapper keeps no state,
        /// so the caller still holds the same uint after the call.
        /// </summary>
        internal static int Close(uint vi)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_close64(vi);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_close32(vi);
            }

            return error;
        }

        /// <summary>
        /// Forwards sourceMode as a raw int; no range check happens on either branch.
        /// </summary>
        internal static int ConfigureSourceMode(uint vi, int sourceMode)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigureSourceMode64(vi, sourceMode);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigureSourceMode32(vi, sourceMode);
            }

            return error;
        }

        /// <summary>
        /// Forwards the channel string and output function int. If the string cannot be mapped to
        /// ANSI, the marshaller throws before the status could be returned.
        /// </summary>
        internal static int ConfigureOutputFunction(uint vi, string channelName, int outputFunction)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigureOutputFunction64(vi, channelName, outputFunction);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigureOutputFunction32(vi, channelName, outputFunction);
            }

            return error;
        }

        /// <summary>
        /// Forwards the 16-bit enabled value untouched; the caller chooses which number to send.
        /// </summary>
        internal static int ConfigureOutputEnabled(uint vi, string channelName, ushort enabled)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigureOutputEnabled64(vi, channelName, enabled);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigureOutputEnabled32(vi, channelName, enabled);
            }

            return error;
        }

        /// <summary>
        /// The arrays and size pass through as given. Because the arrays are pinned, the native
        /// code reads the caller's own memory directly, with no copy made here.
        /// </summary>
        internal static int SetSequence(uint vi, string channelName, double[] values, double[] sourceDelays, uint size)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_SetSequence64(vi, channelName, values, sourceDelays, size);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_SetSequence32(vi, channelName, values, sourceDelays, size);
            }

            return error;
        }

        /// <summary>
        /// Forwards a single double level for the named channel and returns the status.
        /// </summary>
        internal static int ConfigureVoltageLevel(uint vi, string channelName, double level)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigureVoltageLevel64(vi, channelName, level);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigureVoltageLevel32(vi, channelName, level);
            }

            return error;
        }

        /// <summary>
        /// Passes behavior and limit in declaration order. A caller that swaps two int-compatible
        /// values at the call site gets no warning from this layer.
        /// </summary>
        internal static int ConfigureCurrentLimit(uint vi, string channelName, int behavior, double limit)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigureCurrentLimit64(vi, channelName, behavior, limit);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigureCurrentLimit32(vi, channelName, behavior, limit);
            }

            return error;
        }

        /// <summary>
        /// Returns the status from the voltage level range export, with the double forwarded
        /// unchanged.
        /// </summary>
        internal static int ConfigureVoltageLevelRange(uint vi, string channelName, double range)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigureVoltageLevelRange64(vi, channelName, range);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigureVoltageLevelRange32(vi, channelName, range);
            }

            return error;
        }

        /// <summary>
        /// Returns the status from the current limit range export, with the double forwarded
        /// unchanged.
        /// </summary>
        internal static int ConfigureCurrentLimitRange(uint vi, string channelName, double range)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigureCurrentLimitRange64(vi, channelName, range);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigureCurrentLimitRange32(vi, channelName, range);
            }

            return error;
        }

        /// <summary>
        /// Returns the status from the output resistance export; the double passes through
        /// untouched.
        /// </summary>
        internal static int ConfigureOutputResistance(uint vi, string channelName, double resistance)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigureOutputResistance64(vi, channelName, resistance);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigureOutputResistance32(vi, channelName, resistance);
            }

            return error;
        }

        /// <summary>
        /// Returns the status from the current level export, with the channel and double forwarded
        /// unchanged.
        /// </summary>
        internal static int ConfigureCurrentLevel(uint vi, string channelName, double level)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigureCurrentLevel64(vi, channelName, level);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigureCurrentLevel32(vi, channelName, level);
            }

            return error;
        }

        /// <summary>
        /// Returns the status from the current level range export, with the channel and double
        /// forwarded unchanged.
        /// </summary>
        internal static int ConfigureCurrentLevelRange(uint vi, string channelName, double range)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigureCurrentLevelRange64(vi, channelName, range);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigureCurrentLevelRange32(vi, channelName, range);
            }

            return error;
        }

        /// <summary>
        /// Returns the status from the voltage limit export, with the channel and double forwarded
        /// unchanged.
        /// </summary>
        internal static int ConfigureVoltageLimit(uint vi, string channelName, double limit)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigureVoltageLimit64(vi, channelName, limit);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigureVoltageLimit32(vi, channelName, limit);
            }

            return error;
        }

        /// <summary>
        /// Returns the status from the voltage limit range export, with the channel and double
        /// forwarded unchanged.
        /// </summary>
        internal static int ConfigureVoltageLimitRange(uint vi, string channelName, double range)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigureVoltageLimitRange64(vi, channelName, range);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigureVoltageLimitRange32(vi, channelName, range);
            }

            return error;
        }

        /// <summary>
        /// First of the pulse wrappers. They follow the same branch-and-forward pattern as the
        /// setters above.
        /// </summary>
        internal static int ConfigurePulseVoltageLevel(uint vi, string channelName, double level)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigurePulseVoltageLevel64(vi, channelName, level);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigurePulseVoltageLevel32(vi, channelName, level);
            }

            return error;
        }

        /// <summary>
        /// Forwards the pulse current limit double. Unlike ConfigureCurrentLimit, it has no
        /// behavior argument.
        /// </summary>
        internal static int ConfigurePulseCurrentLimit(uint vi, string channelName, double limit)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigurePulseCurrentLimit64(vi, channelName, limit);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigurePulseCurrentLimit32(vi, channelName, limit);
            }

            return error;
        }

        /// <summary>
        /// Returns the status from the pulse bias voltage level export.
        /// </summary>
        internal static int ConfigurePulseBiasVoltageLevel(uint vi, string channelName, double level)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigurePulseBiasVoltageLevel64(vi, channelName, level);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigurePulseBiasVoltageLevel32(vi, channelName, level);
            }

            return error;
        }

        /// <summary>
        /// Returns the status from the pulse bias current limit export.
        /// </summary>
        internal static int ConfigurePulseBiasCurrentLimit(uint vi, string channelName, double limit)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigurePulseBiasCurrentLimit64(vi, channelName, limit);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigurePulseBiasCurrentLimit32(vi, channelName, limit);
            }

            return error;
        }

        /// <summary>
        /// Returns the status from the pulse voltage level range export.
        /// </summary>
        internal static int ConfigurePulseVoltageLevelRange(uint vi, string channelName, double range)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigurePulseVoltageLevelRange64(vi, channelName, range);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigurePulseVoltageLevelRange32(vi, channelName, range);
            }

            return error;
        }

        /// <summary>
        /// Returns the status from the pulse current limit range export.
        /// </summary>
        internal static int ConfigurePulseCurrentLimitRange(uint vi, string channelName, double range)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigurePulseCurrentLimitRange64(vi, channelName, range);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigurePulseCurrentLimitRange32(vi, channelName, range);
            }

            return error;
        }

        /// <summary>
        /// Returns the status from the pulse current level export.
        /// </summary>
        internal static int ConfigurePulseCurrentLevel(uint vi, string channelName, double level)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigurePulseCurrentLevel64(vi, channelName, level);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigurePulseCurrentLevel32(vi, channelName, level);
            }

            return error;
        }

        /// <summary>
        /// Returns the status from the pulse voltage limit export.
        /// </summary>
        internal static int ConfigurePulseVoltageLimit(uint vi, string channelName, double limit)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigurePulseVoltageLimit64(vi, channelName, limit);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigurePulseVoltageLimit32(vi, channelName, limit);
            }

            return error;
        }

        /// <summary>
        /// Returns the status from the pulse bias current level export.
        /// </summary>
        internal static int ConfigurePulseBiasCurrentLevel(uint vi, string channelName, double level)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigurePulseBiasCurrentLevel64(vi, channelName, level);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigurePulseBiasCurrentLevel32(vi, channelName, level);
            }

            return error;
        }

        /// <summary>
        /// Returns the status from the pulse bias voltage limit export.
        /// </summary>
        internal static int ConfigurePulseBiasVoltageLimit(uint vi, string channelName, double limit)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigurePulseBiasVoltageLimit64(vi, channelName, limit);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigurePulseBiasVoltageLimit32(vi, channelName, limit);
            }

            return error;
        }

        /// <summary>
        /// Returns the status from the pulse current level range export.
        /// </summary>
        internal static int ConfigurePulseCurrentLevelRange(uint vi, string channelName, double range)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigurePulseCurrentLevelRange64(vi, channelName, range);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigurePulseCurrentLevelRange32(vi, channelName, range);
            }

            return error;
        }

        /// <summary>
        /// Last of the pulse wrappers; returns the status from the pulse voltage limit range
        /// export.
        /// </summary>
        internal static int ConfigurePulseVoltageLimitRange(uint vi, string channelName, double range)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigurePulseVoltageLimitRange64(vi, channelName, range);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigurePulseVoltageLimitRange32(vi, channelName, range);
            }

            return error;
        }

        /// <summary>
        /// Forwards the count and the array as separate values. The wrapper does not derive
        /// attributeIDCount from attributeIDs.Length, so the caller keeps the two consistent.
        /// </summary>
        internal static int CreateAdvancedSequence(uint vi, string sequenceName, int attributeIDCount, int[] attributeIDs, ushort setAsActiveSequence)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_CreateAdvancedSequence64(vi, sequenceName, attributeIDCount, attributeIDs, setAsActiveSequence);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_CreateAdvancedSequence32(vi, sequenceName, attributeIDCount, attributeIDs, setAsActiveSequence);
            }

            return error;
        }

        /// <summary>
        /// Forwards only the uint and the 16-bit step flag.
        /// </summary>
        internal static int CreateAdvancedSequenceStep(uint vi, ushort setAsActiveStep)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_CreateAdvancedSequenceStep64(vi, setAsActiveStep);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_CreateAdvancedSequenceStep32(vi, setAsActiveStep);
            }

            return error;
        }

        /// <summary>
        /// Like CreateAdvancedSequenceStep, with the channel string also forwarded.
        /// </summary>
        internal static int CreateAdvancedSequenceCommitStepWithChannels(uint vi, string channelName, ushort setAsActiveStep)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_CreateAdvancedSequenceCommitStepWithChannels64(vi, channelName, setAsActiveStep);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_CreateAdvancedSequenceCommitStepWithChannels32(vi, channelName, setAsActiveStep);
            }

            return error;
        }

        /// <summary>
        /// Forwards the sequence name string and returns the status.
        /// </summary>
        internal static int DeleteAdvancedSequence(uint vi, string sequenceName)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_DeleteAdvancedSequence64(vi, sequenceName);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_DeleteAdvancedSequence32(vi, sequenceName);
            }

            return error;
        }

        /// <summary>
        /// Forwards the double aperture time and the int units in that order.
        /// </summary>
        internal static int ConfigureApertureTime(uint vi, string channelName, double apertureTime, int units)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigureApertureTime64(vi, channelName, apertureTime, units);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigureApertureTime32(vi, channelName, apertureTime, units);
            }

            return error;
        }

        /// <summary>
        /// Forwards the autoZero int for the named channel.
        /// </summary>
        internal static int ConfigureAutoZero(uint vi, string channelName, int autoZero)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigureAutoZero64(vi, channelName, autoZero);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigureAutoZero32(vi, channelName, autoZero);
            }

            return error;
        }

        /// <summary>
        /// Channel-less setter: only the uint and the double frequency reach the export.
        /// </summary>
        internal static int ConfigurePowerLineFrequency(uint vi, double powerLineFrequency)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigurePowerLineFrequency64(vi, powerLineFrequency);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigurePowerLineFrequency32(vi, powerLineFrequency);
            }

            return error;
        }

        /// <summary>
        /// Forwards the sense int for the named channel.
        /// </summary>
        internal static int ConfigureSense(uint vi, string channelName, int sense)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigureSense64(vi, channelName, sense);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigureSense32(vi, channelName, sense);
            }

            return error;
        }

        /// <summary>
        /// measurement is written only by the native call. A caller that ignores a nonzero status
        /// may read a value the export never set.
        /// </summary>
        internal static int Measure(uint vi, string channelName, int measurementType, out double measurement)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_Measure64(vi, channelName, measurementType, out measurement);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_Measure32(vi, channelName, measurementType, out measurement);
            }

            return error;
        }

        /// <summary>
        /// Forwards both arrays without checking them. Their lengths stay what the caller
        /// allocated, and nothing here reports how many elements were filled.
        /// </summary>
        internal static int MeasureMultiple(uint vi, string channelName, double[] voltageMeasurements, double[] currentMeasurements)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_MeasureMultiple64(vi, channelName, voltageMeasurements, currentMeasurements);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_MeasureMultiple32(vi, channelName, voltageMeasurements, currentMeasurements);
            }

            return error;
        }

        /// <summary>
        /// Returns actualCount from the native side, without comparing it with count or with the
        /// array lengths. The arrays are never resized, so a caller reading results should bound
        /// its loop by what actualCount reports rather than by Length.
        /// </summary>
        internal static int FetchMultiple(uint vi, string channelName, double timeout, int count, double[] voltageMeasurements, double[] currentMeasurements, ushort[] inCompliance, out int actualCount)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_FetchMultiple64(vi, channelName, timeout, count, voltageMeasurements, currentMeasurements, inCompliance, out actualCount);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_FetchMultiple32(vi, channelName, timeout, count, voltageMeasurements, currentMeasurements, inCompliance, out actualCount);
            }

            return error;
        }

        /// <summary>
        /// inCompliance is set only by the native call; its numeric value is returned as is, with
        /// no conversion to bool.
        /// </summary>
        internal static int QueryInCompliance(uint vi, string channelName, out ushort inCompliance)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_QueryInCompliance64(vi, channelName, out inCompliance);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_QueryInCompliance32(vi, channelName, out inCompliance);
            }

            return error;
        }

        /// <summary>
        /// Passes the outputState int in and returns inState as the raw ushort the export wrote.
        /// </summary>
        internal static int QueryOutputState(uint vi, string channelName, int outputState, out ushort inState)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_QueryOutputState64(vi, channelName, outputState, out inState);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_QueryOutputState32(vi, channelName, outputState, out inState);
            }

            return error;
        }

        /// <summary>
        /// Single-argument wrapper; returns the commit export's status.
        /// </summary>
        internal static int Commit(uint vi)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_Commit64(vi);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_Commit32(vi);
            }

            return error;
        }

        /// <summary>
        /// Single-argument wrapper; returns the initiate export's status.
        /// </summary>
        internal static int Initiate(uint vi)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_Initiate64(vi);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_Initiate32(vi);
            }

            return error;
        }

        /// <summary>
        /// Single-argument wrapper; returns the abort export's status.
        /// </summary>
        internal static int Abort(uint vi)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_Abort64(vi);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_Abort32(vi);
            }

            return error;
        }

        /// <summary>
        /// Forwards the voltage level in and returns the max current limit through out. The status
        /// decides whether that out value is usable.
        /// </summary>
        internal static int QueryMaxCurrentLimit(uint vi, string channelName, double voltageLevel, out double maxCurrentLimit)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_QueryMaxCurrentLimit64(vi, channelName, voltageLevel, out maxCurrentLimit);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_QueryMaxCurrentLimit32(vi, channelName, voltageLevel, out maxCurrentLimit);
            }

            return error;
        }

        /// <summary>
        /// Forwards the current limit in and returns the max voltage level through out.
        /// </summary>
        internal static int QueryMaxVoltageLevel(uint vi, string channelName, double currentLimit, out double maxVoltageLevel)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_QueryMaxVoltageLevel64(vi, channelName, currentLimit, out maxVoltageLevel);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_QueryMaxVoltageLevel32(vi, channelName, currentLimit, out maxVoltageLevel);
            }

            return error;
        }

        /// <summary>
        /// Forwards the voltage level in and returns the min current limit through out.
        /// </summary>
        internal static int QueryMinCurrentLimit(uint vi, string channelName, double voltageLevel, out double minCurrentLimit)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_QueryMinCurrentLimit64(vi, channelName, voltageLevel, out minCurrentLimit);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_QueryMinCurrentLimit32(vi, channelName, voltageLevel, out minCurrentLimit);
            }

            return error;
        }

        /// <summary>
        /// Forwards resourceName and password. The uint comes back through out vi from whichever
        /// build runs.
        /// </summary>
        internal static int InitExtCal(string resourceName, string password, out uint vi)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_InitExtCal64(resourceName, password, out vi);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_InitExtCal32(resourceName, password, out vi);
            }

            return error;
        }

        /// <summary>
        /// Forwards the action int with the uint and returns the status.
        /// </summary>
        internal static int CloseExtCal(uint vi, int action)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_CloseExtCal64(vi, action);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_CloseExtCal32(vi, action);
            }

            return error;
        }

        /// <summary>
        /// Forwards range, the count and both arrays. numberOfMeasurements is not derived from the
        /// arrays here.
        /// </summary>
        internal static int CalAdjustVoltageLevel(uint vi, string channelName, double range, uint numberOfMeasurements, double[] requestedOutputs, double[] measuredOutputs)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_CalAdjustVoltageLevel64(vi, channelName, range, numberOfMeasurements, requestedOutputs, measuredOutputs);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_CalAdjustVoltageLevel32(vi, channelName, range, numberOfMeasurements, requestedOutputs, measuredOutputs);
            }

            return error;
        }

        /// <summary>
        /// Same forwarding as CalAdjustVoltageLevel, with the reportedOutputs array in first
        /// position.
        /// </summary>
        internal static int CalAdjustVoltageMeasurement(uint vi, string channelName, double range, uint numberOfMeasurements, double[] reportedOutputs, double[] measuredOutputs)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_CalAdjustVoltageMeasurement64(vi, channelName, range, numberOfMeasurements, reportedOutputs, measuredOutputs);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_CalAdjustVoltageMeasurement32(vi, channelName, range, numberOfMeasurements, reportedOutputs, measuredOutputs);
            }

            return error;
        }

        /// <summary>
        /// Same five-argument forwarding, to the current limit calibration export.
        /// </summary>
        internal static int CalAdjustCurrentLimit(uint vi, string channelName, double range, uint numberOfMeasurements, double[] requestedOutputs, double[] measuredOutputs)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_CalAdjustCurrentLimit64(vi, channelName, range, numberOfMeasurements, requestedOutputs, measuredOutputs);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_CalAdjustCurrentLimit32(vi, channelName, range, numberOfMeasurements, requestedOutputs, measuredOutputs);
            }

            return error;
        }

        /// <summary>
        /// Same five-argument forwarding, to the current measurement calibration export.
        /// </summary>
        internal static int CalAdjustCurrentMeasurement(uint vi, string channelName, double range, uint numberOfMeasurements, double[] reportedOutputs, double[] measuredOutputs)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_CalAdjustCurrentMeasurement64(vi, channelName, range, numberOfMeasurements, reportedOutputs, measuredOutputs);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_CalAdjustCurrentMeasurement32(vi, channelName, range, numberOfMeasurements, reportedOutputs, measuredOutputs);
            }

            return error;
        }

        /// <summary>
        /// Forwards numberOfValues and both arrays; there is no range argument to pass.
        /// </summary>
        internal static int CalAdjustOutputResistance(uint vi, string channelName, uint numberOfValues, double[] requestedOutputs, double[] measuredOutputs)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_CalAdjustOutputResistance64(vi, channelName, numberOfValues, requestedOutputs, measuredOutputs);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_CalAdjustOutputResistance32(vi, channelName, numberOfValues, requestedOutputs, measuredOutputs);
            }

            return error;
        }

        /// <summary>
        /// Forwards just the channel name to the residual voltage offset export.
        /// </summary>
        internal static int CalAdjustResidualVoltageOffset(uint vi, string channelName)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_CalAdjustResidualVoltageOffset64(vi, channelName);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_CalAdjustResidualVoltageOffset32(vi, channelName);
            }

            return error;
        }

        /// <summary>
        /// Forwards just the channel name to the residual current offset export.
        /// </summary>
        internal static int CalAdjustResidualCurrentOffset(uint vi, string channelName)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_CalAdjustResidualCurrentOffset64(vi, channelName);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_CalAdjustResidualCurrentOffset32(vi, channelName);
            }

            return error;
        }

        /// <summary>
        /// Forwards the internalReference int; no channel is involved.
        /// </summary>
        internal static int ConnectInternalReference(uint vi, int internalReference)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_ConnectInternalReference64(vi, internalReference);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_ConnectInternalReference32(vi, internalReference);
            }

            return error;
        }

        /// <summary>
        /// Forwards the reference int and its double value in that order.
        /// </summary>
        internal static int CalAdjustInternalReference(uint vi, int internalReference, double internalReferenceValue)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_CalAdjustInternalReference64(vi, internalReference, internalReferenceValue);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_CalAdjustInternalReference32(vi, internalReference, internalReferenceValue);
            }

            return error;
        }

        /// <summary>
        /// Forwards the channel name to the self-calibration export and returns its status.
        /// </summary>
        internal static int CalSelfCalibrate(uint vi, string channelName)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_CalSelfCalibrate64(vi, channelName);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_CalSelfCalibrate32(vi, channelName);
            }

            return error;
        }

        /// <summary>
        /// Forwards old and new passwords in that order. Swapping them at a call site is not
        /// detectable here.
        /// </summary>
        internal static int ChangeExtCalPassword(uint vi, string oldPassword, string newPassword)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_ChangeExtCalPassword64(vi, oldPassword, newPassword);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_ChangeExtCalPassword32(vi, oldPassword, newPassword);
            }

            return error;
        }

        /// <summary>
        /// months is filled by the native call; the wrapper returns only the status.
        /// </summary>
        internal static int GetExtCalRecommendedInterval(uint vi, out int months)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_GetExtCalRecommendedInterval64(vi, out months);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_GetExtCalRecommendedInterval32(vi, out months);
            }

            return error;
        }

        /// <summary>
        /// Forwards all five out ints in the same order as the declaration, so the year slot
        /// receives year and so on.
        /// </summary>
        internal static int GetExtCalLastDateAndTime(uint vi, out int year, out int month, out int day, out int hour, out int minute)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_GetExtCalLastDateAndTime64(vi, out year, out month, out day, out hour, out minute);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_GetExtCalLastDateAndTime32(vi, out year, out month, out day, out hour, out minute);
            }

            return error;
        }

        /// <summary>
        /// infoSize is set by the native call and returned unchanged.
        /// </summary>
        internal static int GetCalUserDefinedInfoMaxSize(uint vi, out int infoSize)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_GetCalUserDefinedInfoMaxSize64(vi, out infoSize);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_GetCalUserDefinedInfoMaxSize32(vi, out infoSize);
            }

            return error;
        }

        /// <summary>
        /// Forwards the info string; ThrowOnUnmappableChar can raise an exception here before any
        /// status exists.
        /// </summary>
        internal static int SetCalUserDefinedInfo(uint vi, string info)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_SetCalUserDefinedInfo64(vi, info);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_SetCalUserDefinedInfo32(vi, info);
            }

            return error;
        }

        /// <summary>
        /// The StringBuilder is the only bound on the text written back. This wrapper neither sets
        /// its Capacity nor passes a size.
        /// </summary>
        internal static int GetCalUserDefinedInfo(uint vi, StringBuilder info)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_GetCalUserDefinedInfo64(vi, info);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_GetCalUserDefinedInfo32(vi, info);
            }

            return error;
        }

        /// <summary>
        /// Returns the temperature out value exactly as the export wrote it.
        /// </summary>
        internal static int ReadCurrentTemperature(uint vi, out double temperature)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_ReadCurrentTemperature64(vi, out temperature);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_ReadCurrentTemperature32(vi, out temperature);
            }

            return error;
        }

        /// <summary>
        /// Returns the temperature out value exactly as the export wrote it.
        /// </summary>
        internal static int GetExtCalLastTemp(uint vi, out double temperature)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_GetExtCalLastTemp64(vi, out temperature);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_GetExtCalLastTemp32(vi, out temperature);
            }

            return error;
        }

        /// <summary>
        /// Forwards the five out ints in declaration order, just as GetExtCalLastDateAndTime does.
        /// </summary>
        internal static int GetSelfCalLastDateAndTime(uint vi, out int year, out int month, out int day, out int hour, out int minute)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_GetSelfCalLastDateAndTime64(vi, out year, out month, out day, out hour, out minute);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_GetSelfCalLastDateAndTime32(vi, out year, out month, out day, out hour, out minute);
            }

            return error;
        }

        /// <summary>
        /// Returns the temperature out value exactly as the export wrote it.
        /// </summary>
        internal static int GetSelfCalLastTemp(uint vi, out double temperature)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_GetSelfCalLastTemp64(vi, out temperature);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_GetSelfCalLastTemp32(vi, out temperature);
            }

            return error;
        }

        /// <summary>
        /// Forwards the terminal string and edge int to the start trigger export.
        /// </summary>
        internal static int ConfigureDigitalEdgeStartTrigger(uint vi, string inputTerminal, int edge)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigureDigitalEdgeStartTrigger64(vi, inputTerminal, edge);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigureDigitalEdgeStartTrigger32(vi, inputTerminal, edge);
            }

            return error;
        }

        /// <summary>
        /// Single-argument wrapper for the software edge start trigger export.
        /// </summary>
        internal static int ConfigureSoftwareEdgeStartTrigger(uint vi)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigureSoftwareEdgeStartTrigger64(vi);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigureSoftwareEdgeStartTrigger32(vi);
            }

            return error;
        }

        /// <summary>
        /// Single-argument wrapper for the disable start trigger export.
        /// </summary>
        internal static int DisableStartTrigger(uint vi)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_DisableStartTrigger64(vi);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_DisableStartTrigger32(vi);
            }

            return error;
        }

        /// <summary>
        /// Forwards the terminal string and edge int to the sequence advance trigger export.
        /// </summary>
        internal static int ConfigureDigitalEdgeSequenceAdvanceTrigger(uint vi, string inputTerminal, int edge)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigureDigitalEdgeSequenceAdvanceTrigger64(vi, inputTerminal, edge);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigureDigitalEdgeSequenceAdvanceTrigger32(vi, inputTerminal, edge);
            }

            return error;
        }

        /// <summary>
        /// Single-argument wrapper for the software edge sequence advance trigger export.
        /// </summary>
        internal static int ConfigureSoftwareEdgeSequenceAdvanceTrigger(uint vi)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigureSoftwareEdgeSequenceAdvanceTrigger64(vi);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigureSoftwareEdgeSequenceAdvanceTrigger32(vi);
            }

            return error;
        }

        /// <summary>
        /// Single-argument wrapper for the disable sequence advance trigger export.
        /// </summary>
        internal static int DisableSequenceAdvanceTrigger(uint vi)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_DisableSequenceAdvanceTrigger64(vi);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_DisableSequenceAdvanceTrigger32(vi);
            }

            return error;
        }

        /// <summary>
        /// Forwards the terminal string and edge int to the source trigger export.
        /// </summary>
        internal static int ConfigureDigitalEdgeSourceTrigger(uint vi, string inputTerminal, int edge)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigureDigitalEdgeSourceTrigger64(vi, inputTerminal, edge);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigureDigitalEdgeSourceTrigger32(vi, inputTerminal, edge);
            }

            return error;
        }

        /// <summary>
        /// Single-argument wrapper for the software edge source trigger export.
        /// </summary>
        internal static int ConfigureSoftwareEdgeSourceTrigger(uint vi)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigureSoftwareEdgeSourceTrigger64(vi);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigureSoftwareEdgeSourceTrigger32(vi);
            }

            return error;
        }

        /// <summary>
        /// Single-argument wrapper for the disable source trigger export.
        /// </summary>
        internal static int DisableSourceTrigger(uint vi)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_DisableSourceTrigger64(vi);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_DisableSourceTrigger32(vi);
            }

            return error;
        }

        /// <summary>
        /// Forwards the terminal string and edge int to the measure trigger export.
        /// </summary>
        internal static int ConfigureDigitalEdgeMeasureTrigger(uint vi, string inputTerminal, int edge)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigureDigitalEdgeMeasureTrigger64(vi, inputTerminal, edge);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigureDigitalEdgeMeasureTrigger32(vi, inputTerminal, edge);
            }

            return error;
        }

        /// <summary>
        /// Single-argument wrapper for the software edge measure trigger export.
        /// </summary>
        internal static int ConfigureSoftwareEdgeMeasureTrigger(uint vi)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigureSoftwareEdgeMeasureTrigger64(vi);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigureSoftwareEdgeMeasureTrigger32(vi);
            }

            return error;
        }

        /// <summary>
        /// Forwards the terminal string and edge int to the pulse trigger export.
        /// </summary>
        internal static int ConfigureDigitalEdgePulseTrigger(uint vi, string inputTerminal, int edge)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigureDigitalEdgePulseTrigger64(vi, inputTerminal, edge);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigureDigitalEdgePulseTrigger32(vi, inputTerminal, edge);
            }

            return error;
        }

        /// <summary>
        /// Single-argument wrapper for the software edge pulse trigger export.
        /// </summary>
        internal static int ConfigureSoftwareEdgePulseTrigger(uint vi)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigureSoftwareEdgePulseTrigger64(vi);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigureSoftwareEdgePulseTrigger32(vi);
            }

            return error;
        }

        /// <summary>
        /// Single-argument wrapper for the disable pulse trigger export.
        /// </summary>
        internal static int DisablePulseTrigger(uint vi)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_DisablePulseTrigger64(vi);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_DisablePulseTrigger32(vi);
            }

            return error;
        }

        /// <summary>
        /// Forwards signal first, then the identifier and the terminal strings, in declaration
        /// order.
        /// </summary>
        internal static int ExportSignal(uint vi, int signal, string signalIdentifier, string outputTerminal)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_ExportSignal64(vi, signal, signalIdentifier, outputTerminal);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_ExportSignal32(vi, signal, signalIdentifier, outputTerminal);
            }

            return error;
        }

        /// <summary>
        /// Forwards the trigger int and returns the status.
        /// </summary>
        internal static int SendSoftwareEdgeTrigger(uint vi, int trigger)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_SendSoftwareEdgeTrigger64(vi, trigger);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_SendSoftwareEdgeTrigger32(vi, trigger);
            }

            return error;
        }

        /// <summary>
        /// Forwards eventId and timeout; any waiting happens inside the native call, on the calling
        /// thread.
        /// </summary>
        internal static int WaitForEvent(uint vi, int eventId, double timeout)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_WaitForEvent64(vi, eventId, timeout);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_WaitForEvent32(vi, eventId, timeout);
            }

            return error;
        }

        /// <summary>
        /// Single-argument wrapper; returns the disable export's status.
        /// </summary>
        internal static int Disable(uint vi)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_Disable64(vi);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_Disable32(vi);
            }

            return error;
        }

        /// <summary>
        /// Maps the managed name Reset to the lowercase zalvaRen_reset export through the
        /// declarations above.
        /// </summary>
        internal static int Reset(uint vi)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_reset64(vi);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_reset32(vi);
            }

            return error;
        }

        /// <summary>
        /// Single-argument wrapper for ResetDevice; it is a separate export from zalvaRen_reset.
        /// </summary>
        internal static int ResetDevice(uint vi)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_ResetDevice64(vi);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_ResetDevice32(vi);
            }

            return error;
        }

        /// <summary>
        /// Maps to zalvaRen_self_test. testResult comes back as a short, and testMessage must
        /// already have enough Capacity.
        /// </summary>
        internal static int SelfTest(uint vi, out short testResult, StringBuilder testMessage)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_self_test64(vi, out testResult, testMessage);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_self_test32(vi, out testResult, testMessage);
            }

            return error;
        }

        /// <summary>
        /// Maps to zalvaRen_revision_query. Each StringBuilder must be pre-sized by the caller,
        /// since no sizes are passed.
        /// </summary>
        internal static int RevisionQuery(uint vi, StringBuilder instrumentDriverRevision, StringBuilder firmwareRevision)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_revision_query64(vi, instrumentDriverRevision, firmwareRevision);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_revision_query32(vi, instrumentDriverRevision, firmwareRevision);
            }

            return error;
        }

        /// <summary>
        /// Single-argument wrapper for the ResetWithDefaults export.
        /// </summary>
        internal static int ResetWithDefaults(uint vi)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_ResetWithDefaults64(vi);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_ResetWithDefaults32(vi);
            }

            return error;
        }

        /// <summary>
        /// Forwards index, bufferSize and the builder. This wrapper does not derive bufferSize from
        /// name.Capacity, so the caller keeps the two consistent.
        /// </summary>
        internal static int GetChannelName(uint vi, int index, int bufferSize, StringBuilder name)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_GetChannelName64(vi, index, bufferSize, name);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_GetChannelName32(vi, index, bufferSize, name);
            }

            return error;
        }

        /// <summary>
        /// Forwards bufferSize and the builder; as in GetChannelName, the caller matches them.
        /// </summary>
        internal static int GetNextCoercionRecord(uint vi, int bufferSize, StringBuilder record)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_GetNextCoercionRecord64(vi, bufferSize, record);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_GetNextCoercionRecord32(vi, bufferSize, record);
            }

            return error;
        }

        /// <summary>
        /// Single-argument wrapper for clearing interchange warnings.
        /// </summary>
        internal static int ClearInterchangeWarnings(uint vi)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_ClearInterchangeWarnings64(vi);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_ClearInterchangeWarnings32(vi);
            }

            return error;
        }

        /// <summary>
        /// Single-argument wrapper for the interchange check reset.
        /// </summary>
        internal static int ResetInterchangeCheck(uint vi)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_ResetInterchangeCheck64(vi);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_ResetInterchangeCheck32(vi);
            }

            return error;
        }

        /// <summary>
        /// Forwards bufferSize and the warning builder; the caller keeps the size and Capacity
        /// aligned.
        /// </summary>
        internal static int GetNextInterchangeWarning(uint vi, int bufferSize, StringBuilder warnString)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_GetNextInterchangeWarning64(vi, bufferSize, warnString);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_GetNextInterchangeWarning32(vi, bufferSize, warnString);
            }

            return error;
        }

        /// <summary>
        /// Single-argument wrapper for InvalidateAllAttributes.
        /// </summary>
        internal static int InvalidateAllAttributes(uint vi)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_InvalidateAllAttributes64(vi);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_InvalidateAllAttributes32(vi);
            }

            return error;
        }

        /// <summary>
        /// Forwards the 16-bit enabled flag and the double limit in that order.
        /// </summary>
        internal static int ConfigureOVP(uint vi, string channelName, ushort enabled, double limit)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigureOVP64(vi, channelName, enabled, limit);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigureOVP32(vi, channelName, enabled, limit);
            }

            return error;
        }

        /// <summary>
        /// errorCode is an out written by the native call. bufferSize and description go in as the
        /// caller set them.
        /// </summary>
        internal static int GetError(uint vi, out int errorCode, int bufferSize, StringBuilder description)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_GetError64(vi, out errorCode, bufferSize, description);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_GetError32(vi, out errorCode, bufferSize, description);
            }

            return error;
        }

        /// <summary>
        /// Single-argument wrapper for ClearError.
        /// </summary>
        internal static int ClearError(uint vi)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_ClearError64(vi);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_ClearError32(vi);
            }

            return error;
        }

        /// <summary>
        /// Maps to zalvaRen_error_message. errorCode goes in by value, and the builder receives
        /// text bounded only by its Capacity.
        /// </summary>
        internal static int ErrorMessage(uint vi, int errorCode, StringBuilder errorMessage)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_error_message64(vi, errorCode, errorMessage);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_error_message32(vi, errorCode, errorMessage);
            }

            return error;
        }

        /// <summary>
        /// Maps to zalvaRen_error_query. Both the code and the message come back from the native
        /// call.
        /// </summary>
        internal static int ErrorQuery(uint vi, out int errorCode, StringBuilder errorMessage)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_error_query64(vi, out errorCode, errorMessage);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_error_query32(vi, out errorCode, errorMessage);
            }

            return error;
        }

        /// <summary>
        /// callerHasLock is the raw ushort the export wrote, with no conversion to bool.
        /// </summary>
        internal static int LockSession(uint vi, out ushort callerHasLock)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_LockSession64(vi, out callerHasLock);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_LockSession32(vi, out callerHasLock);
            }

            return error;
        }

        /// <summary>
        /// Same out ushort handling as LockSession, through the unlock export.
        /// </summary>
        internal static int UnlockSession(uint vi, out ushort callerHasLock)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_UnlockSession64(vi, out callerHasLock);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_UnlockSession32(vi, out callerHasLock);
            }

            return error;
        }

        /// <summary>
        /// The suffixes do not line up with the branch at a glance: the 64-bit branch calls
        /// ...Int3264 and the 32-bit branch ...Int3232.
        /// </summary>
        internal static int SetAttributeViInt32(uint vi, string channelName, DCPowerPropertyId attribute, int value)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                // Trailing 64 names the bitness and the 32 before it the value type, so this call
                // goes to zalvaRen_SetAttributeViInt32 in zalvaren_64.dll.
                error = DCPowerNativeMethods.zalvaRen_SetAttributeViInt3264(vi, channelName, attribute, value);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_SetAttributeViInt3232(vi, channelName, attribute, value);
            }

            return error;
        }

        /// <summary>
        /// The 64-bit branch calls ...Int6464 and the 32-bit branch ...Int6432. The long is 64 bits
        /// in both builds.
        /// </summary>
        internal static int SetAttributeViInt64(uint vi, string channelName, DCPowerPropertyId attribute, long value)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_SetAttributeViInt6464(vi, channelName, attribute, value);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_SetAttributeViInt6432(vi, channelName, attribute, value);
            }

            return error;
        }

        /// <summary>
        /// Forwards the double value for the given attribute and channel.
        /// </summary>
        internal static int SetAttributeViReal64(uint vi, string channelName, DCPowerPropertyId attribute, double value)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_SetAttributeViReal6464(vi, channelName, attribute, value);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_SetAttributeViReal6432(vi, channelName, attribute, value);
            }

            return error;
        }

        /// <summary>
        /// Forwards the string value; it is converted to ANSI with the same unmappable-character
        /// exception.
        /// </summary>
        internal static int SetAttributeViString(uint vi, string channelName, DCPowerPropertyId attribute, string value)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_SetAttributeViString64(vi, channelName, attribute, value);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_SetAttributeViString32(vi, channelName, attribute, value);
            }

            return error;
        }

        /// <summary>
        /// Forwards the uint value for the given attribute and channel.
        /// </summary>
        internal static int SetAttributeViSession(uint vi, string channelName, DCPowerPropertyId attribute, uint value)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_SetAttributeViSession64(vi, channelName, attribute, value);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_SetAttributeViSession32(vi, channelName, attribute, value);
            }

            return error;
        }

        /// <summary>
        /// Forwards the ushort value for the given attribute and channel, unconverted.
        /// </summary>
        internal static int SetAttributeViBoolean(uint vi, string channelName, DCPowerPropertyId attribute, ushort value)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_SetAttributeViBoolean64(vi, channelName, attribute, value);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_SetAttributeViBoolean32(vi, channelName, attribute, value);
            }

            return error;
        }

        /// <summary>
        /// Getter counterpart of SetAttributeViInt32, using the same suffix scheme.
        /// </summary>
        internal static int GetAttributeViInt32(uint vi, string channelName, DCPowerPropertyId attribute, out int value)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_GetAttributeViInt3264(vi, channelName, attribute, out value);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_GetAttributeViInt3232(vi, channelName, attribute, out value);
            }

            return error;
        }

        /// <summary>
        /// value comes back as a long from either build.
        /// </summary>
        internal static int GetAttributeViInt64(uint vi, string channelName, DCPowerPropertyId attribute, out long value)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_GetAttributeViInt6464(vi, channelName, attribute, out value);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_GetAttributeViInt6432(vi, channelName, attribute, out value);
            }

            return error;
        }

        /// <summary>
        /// value comes back as a double from either build.
        /// </summary>
        internal static int GetAttributeViReal64(uint vi, string channelName, DCPowerPropertyId attribute, out double value)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_GetAttributeViReal6464(vi, channelName, attribute, out value);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_GetAttributeViReal6432(vi, channelName, attribute, out value);
            }

            return error;
        }

        /// <summary>
        /// Forwards bufSize and the builder. The caller keeps bufSize consistent with value's
        /// Capacity.
        /// </summary>
        internal static int GetAttributeViString(uint vi, string channelName, DCPowerPropertyId attribute, int bufSize, StringBuilder value)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_GetAttributeViString64(vi, channelName, attribute, bufSize, value);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_GetAttributeViString32(vi, channelName, attribute, bufSize, value);
            }

            return error;
        }

        /// <summary>
        /// value comes back as a uint from either build.
        /// </summary>
        internal static int GetAttributeViSession(uint vi, string channelName, DCPowerPropertyId attribute, out uint value)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_GetAttributeViSession64(vi, channelName, attribute, out value);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_GetAttributeViSession32(vi, channelName, attribute, out value);
            }

            return error;
        }

        /// <summary>
        /// value comes back as the raw ushort, not as a bool.
        /// </summary>
        internal static int GetAttributeViBoolean(uint vi, string channelName, DCPowerPropertyId attribute, out ushort value)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_GetAttributeViBoolean64(vi, channelName, attribute, out value);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_GetAttributeViBoolean32(vi, channelName, attribute, out value);
            }

            return error;
        }

        /// <summary>
        /// Forwards the path string to the import export and returns the status.
        /// </summary>
        internal static int ImportAttributeConfigurationFile(uint vi, string filePath)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_ImportAttributeConfigurationFile64(vi, filePath);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_ImportAttributeConfigurationFile32(vi, filePath);
            }

            return error;
        }

        /// <summary>
        /// Forwards the path string to the export file export and returns the status.
        /// </summary>
        internal static int ExportAttributeConfigurationFile(uint vi, string filePath)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_ExportAttributeConfigurationFile64(vi, filePath);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_ExportAttributeConfigurationFile32(vi, filePath);
            }

            return error;
        }

        /// <summary>
        /// Forwards size and the array separately. The caller keeps size within
        /// configuration.Length.
        /// </summary>
        internal static int ImportAttributeConfigurationBuffer(uint vi, int size, byte[] configuration)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_ImportAttributeConfigurationBuffer64(vi, size, configuration);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_ImportAttributeConfigurationBuffer32(vi, size, configuration);
            }

            return error;
        }

        /// <summary>
        /// Same forwarding as the import buffer call. The pinned array lets the export write into
        /// the caller's bytes directly.
        /// </summary>
        internal static int ExportAttributeConfigurationBuffer(uint vi, int size, byte[] configuration)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_ExportAttributeConfigurationBuffer64(vi, size, configuration);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_ExportAttributeConfigurationBuffer32(vi, size, configuration);
            }

            return error;
        }

        /// <summary>
        /// Maps to the lowercase zalvaRen_init export, forwarding both ushorts and returning the
        /// uint through out.
        /// </summary>
        internal static int Init(string resourceName, ushort IDQuery, ushort resetDevice, out uint vi)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_init64(resourceName, IDQuery, resetDevice, out vi);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_init32(resourceName, IDQuery, resetDevice, out vi);
            }

            return error;
        }

        /// <summary>
        /// Like Init, with optionString forwarded between resetDevice and the out uint.
        /// </summary>
        internal static int InitWithOptions(string resourceName, ushort IDQuery, ushort resetDevice, string optionString, out uint vi)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_InitWithOptions64(resourceName, IDQuery, resetDevice, optionString, out vi);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_InitWithOptions32(resourceName, IDQuery, resetDevice, optionString, out vi);
            }

            return error;
        }

        /// <summary>
        /// Forwards rangeType and range in declaration order.
        /// </summary>
        internal static int ConfigureOutputRange(uint vi, string channelName, int rangeType, double range)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigureOutputRange64(vi, channelName, rangeType, range);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_ConfigureOutputRange32(vi, channelName, rangeType, range);
            }

            return error;
        }

        /// <summary>
        /// Forwards the channel name to the output protection reset export.
        /// </summary>
        internal static int ResetOutputProtection(uint vi, string channelName)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_ResetOutputProtection64(vi, channelName);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_ResetOutputProtection32(vi, channelName);
            }

            return error;
        }

        /// <summary>
        /// Single-argument wrapper for SaveAttributes.
        /// </summary>
        internal static int SaveAttributes(uint vi)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_SaveAttributes64(vi);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_SaveAttributes32(vi);
            }

            return error;
        }

        /// <summary>
        /// Single-argument wrapper for RestoreAttributes.
        /// </summary>
        internal static int RestoreAttributes(uint vi)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_RestoreAttributes64(vi);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_RestoreAttributes32(vi);
            }

            return error;
        }

        /// <summary>
        /// wasSetByUser is the raw ushort the native call wrote.
        /// </summary>
        internal static int AttributeWasSetByUser(uint vi, string channelName, DCPowerPropertyId attributeId, out ushort wasSetByUser)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_AttributeWasSetByUser64(vi, channelName, attributeId, out wasSetByUser);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_AttributeWasSetByUser32(vi, channelName, attributeId, out wasSetByUser);
            }

            return error;
        }

        /// <summary>
        /// Forwards the attribute id with no channel. Two outs come back: an int of flags and a
        /// ushort.
        /// </summary>
        internal static int GetAttributeFlags(uint vi, DCPowerPropertyId attributeId, out int attributeFlags, out ushort attributeSupported)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_GetAttributeFlags64(vi, attributeId, out attributeFlags, out attributeSupported);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_GetAttributeFlags32(vi, attributeId, out attributeFlags, out attributeSupported);
            }

            return error;
        }

        /// <summary>
        /// Forwards three unsized arrays and the trailing retrieveFromCache flag. The caller sizes
        /// each array.
        /// </summary>
        internal static int MeasureMultipleWithCompliance(uint vi, string channelName, double[] voltageMeasurements, double[] currentMeasurements, ushort[] inCompliance, ushort retrieveFromCache)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_MeasureMultipleWithCompliance64(vi, channelName, voltageMeasurements, currentMeasurements, inCompliance, retrieveFromCache);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_MeasureMultipleWithCompliance32(vi, channelName, voltageMeasurements, currentMeasurements, inCompliance, retrieveFromCache);
            }

            return error;
        }

        /// <summary>
        /// Forwards five arrays and reserved unchanged. This layer does not supply a default for
        /// reserved, so the caller chooses what pointer to pass.
        /// </summary>
        internal static int GetLastRetrievedMeasurement(uint vi, string channelName, double[] voltageMeasurements, double[] currentMeasurements, ushort[] inCompliance, ulong[] changeCounter, int[] outputFunction, IntPtr reserved)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_GetLastRetrievedMeasurement64(vi, channelName, voltageMeasurements, currentMeasurements, inCompliance, changeCounter, outputFunction, reserved);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_GetLastRetrievedMeasurement32(vi, channelName, voltageMeasurements, currentMeasurements, inCompliance, changeCounter, outputFunction, reserved);
            }

            return error;
        }

        /// <summary>
        /// Four outs come back from the native call. reserved is forwarded exactly as the caller
        /// gave it.
        /// </summary>
        internal static int GetLiveMeasurements(uint vi, string channelName, out double voltageMeasurement, out double currentMeasurement, out ushort inCompliance, out double apertureTime, IntPtr reserved)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_GetLiveMeasurements64(vi, channelName, out voltageMeasurement, out currentMeasurement, out inCompliance, out apertureTime, reserved);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_GetLiveMeasurements32(vi, channelName, out voltageMeasurement, out currentMeasurement, out inCompliance, out apertureTime, reserved);
            }

            return error;
        }

        /// <summary>
        /// sessionState is the raw int the export wrote.
        /// </summary>
        internal static int GetDeviceSessionState(uint vi, out int sessionState)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_GetDeviceSessionState64(vi, out sessionState);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_GetDeviceSessionState32(vi, out sessionState);
            }

            return error;
        }

        /// <summary>
        /// Calls the bare-named server exports without the class prefix used elsewhere. That
        /// qualifier makes no difference to which declaration is chosen.
        /// </summary>
        internal static int InitializeSessionForServer(string resourceName, ushort idQuery, ushort reset, string optionsString, string additionalOptions, out uint newVi)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = InitializeSessionForServer64(resourceName, idQuery, reset, optionsString, additionalOptions, out newVi);
            }
            else
            {
                error = InitializeSessionForServer32(resourceName, idQuery, reset, optionsString, additionalOptions, out newVi);
            }

            return error;
        }

        /// <summary>
        /// Single-argument wrapper for the bare-named release export.
        /// </summary>
        internal static int ReleaseSessionForServer(uint vi)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = ReleaseSessionForServer64(vi);
            }
            else
            {
                error = ReleaseSessionForServer32(vi);
            }

            return error;
        }

        /// <summary>
        /// Forwards serverName and the uint, in that order, by value.
        /// </summary>
        internal static int AllocateServer(string serverName, uint vi)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_AllocateServer64(serverName, vi);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_AllocateServer32(serverName, vi);
            }

            return error;
        }

        /// <summary>
        /// Single-argument wrapper for FreeServer.
        /// </summary>
        internal static int FreeServer(uint vi)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_FreeServer64(vi);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_FreeServer32(vi);
            }

            return error;
        }

        /// <summary>
        /// Forwards privilegeLevel as an int and returns the status.
        /// </summary>
        internal static int RequestPrivilege(uint vi, int privilegeLevel)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_RequestPrivilege64(vi, privilegeLevel);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_RequestPrivilege32(vi, privilegeLevel);
            }

            return error;
        }

        /// <summary>
        /// All three outs come back raw: two ushorts and an int, with no conversion.
        /// </summary>
        internal static int RevokeControl(uint vi, out ushort clientWasRevoked, out int cachedSessionState, out ushort cachedSessionStateValid)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_RevokeControl64(vi, out clientWasRevoked, out cachedSessionState, out cachedSessionStateValid);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_RevokeControl32(vi, out clientWasRevoked, out cachedSessionState, out cachedSessionStateValid);
            }

            return error;
        }

        /// <summary>
        /// stepNumber and hasSequenceStarted come back raw from the native call.
        /// </summary>
        internal static int GetSequenceStep(uint vi, string channelName, out uint stepNumber, out ushort hasSequenceStarted)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_GetSequenceStep64(vi, channelName, out stepNumber, out hasSequenceStarted);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_GetSequenceStep32(vi, channelName, out stepNumber, out hasSequenceStarted);
            }

            return error;
        }

        /// <summary>
        /// measureEngineState comes back as the raw ushort.
        /// </summary>
        internal static int GetMeasureEngineState(uint vi, string channelName, out ushort measureEngineState)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_GetMeasureEngineState64(vi, channelName, out measureEngineState);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_GetMeasureEngineState32(vi, channelName, out measureEngineState);
            }

            return error;
        }

        /// <summary>
        /// sequencerState comes back as the raw ushort.
        /// </summary>
        internal static int GetSequenceEngineState(uint vi, string channelName, out ushort sequencerState)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_GetSequenceEngineState64(vi, channelName, out sequencerState);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_GetSequenceEngineState32(vi, channelName, out sequencerState);
            }

            return error;
        }

        /// <summary>
        /// Returns the waiting and missed trigger values in that order.
        /// </summary>
        internal static int GetTriggerState(uint vi, string channelName, out ushort waitingTriggerState, out ushort missedTriggerState)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_GetTriggerState64(vi, channelName, out waitingTriggerState, out missedTriggerState);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_GetTriggerState32(vi, channelName, out waitingTriggerState, out missedTriggerState);
            }

            return error;
        }

        /// <summary>
        /// Forwards triggerName as a 16-bit number and returns two raw ushorts.
        /// </summary>
        internal static int GetTriggerStateByName(uint vi, string channelName, ushort triggerName, out ushort waitingTriggerState, out ushort missedTriggerState)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_GetTriggerStateByName64(vi, channelName, triggerName, out waitingTriggerState, out missedTriggerState);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_GetTriggerStateByName32(vi, channelName, triggerName, out waitingTriggerState, out missedTriggerState);
            }

            return error;
        }

        /// <summary>
        /// Forwards the channels string and returns numberOfChannels as the native call wrote it.
        /// </summary>
        internal static int ParseChannelCount(uint vi, string channelsString, out uint numberOfChannels)
        {
            int error = 0;
            if (Is64BitProcess)
            {
                error = DCPowerNativeMethods.zalvaRen_ParseChannelCount64(vi, channelsString, out numberOfChannels);
            }
            else
            {
                error = DCPowerNativeMethods.zalvaRen_ParseChannelCount32(vi, channelsString, out numberOfChannels);
            }

            return error;
        }
    }
}
