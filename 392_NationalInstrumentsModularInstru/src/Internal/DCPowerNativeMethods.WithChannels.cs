/*
 * Exposes each per-output native entry point as one internal static method that the rest of the
 * library calls. Each function is declared twice as a private extern with the same EntryPoint,
 * once against NativeDll32Bit and once against NativeDll64Bit. The internal wrapper picks one of
 * the two at run time by testing Is64BitProcess, and it returns the native int unchanged without
 * checking it. P/Invoke binds an extern only on its first call, so the library of the other
 * bitness is never loaded through these declarations. No state is held here and arguments flow
 * straight through, so callers must do any range checking, status handling and conversion of enums
 * to int.
 */
namespace NationalInstruments.ModularInstruments.ZalvaRen.Internal
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The per-output entry points of the native driver that the per-output API (DCPowerOutput* and the LCR
    /// compensation) calls: the "WithChannels" forms of the session-wide trigger and event functions, which take the
    /// channel list first, and the LCR compensation functions. Each branches on Is64BitProcess like the rest.
    /// </summary>
    internal static partial class DCPowerNativeMethods
    {
        /// <summary>
        /// ExactSpelling stops the runtime from probing for A- or W-suffixed export names.
        /// CharSet.Ansi passes channelName as a narrow null-terminated string. With BestFitMapping
        /// off and ThrowOnUnmappableChar on, a character that has no ANSI equivalent raises an
        /// exception before the call, instead of being silently swapped for a look-alike.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureSoftwareEdgeStartTriggerWithChannels", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureSoftwareEdgeStartTriggerWithChannels32(uint vi, string channelName);

        /// <summary>
        /// Differs from the declaration above only in the library it names. The 32 and 64 suffixes
        /// exist because C# cannot hold two methods with the same name and parameters, while
        /// EntryPoint keeps the exported symbol identical in both.
        /// </summary>
        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureSoftwareEdgeStartTriggerWithChannels", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureSoftwareEdgeStartTriggerWithChannels64(uint vi, string channelName);

        /// <summary>
        /// Forwards to the export of the same name for the outputs listed in channelName. vi is
        /// passed through untouched.
        /// </summary>
        internal static int ConfigureSoftwareEdgeStartTriggerWithChannels(uint vi, string channelName)
        {
            // Only one branch runs per process, so only one library is bound here. Loading a
            // library built for the other bitness would fail with BadImageFormatException.
            return Is64BitProcess ? zalvaRen_ConfigureSoftwareEdgeStartTriggerWithChannels64(vi, channelName) : zalvaRen_ConfigureSoftwareEdgeStartTriggerWithChannels32(vi, channelName);
        }

        /// <summary>
        /// Same attribute set as every other declaration in this class. If the export is missing
        /// from the named library, the first call throws EntryPointNotFoundException rather than
        /// returning a status.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureSoftwareEdgeSourceTriggerWithChannels", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureSoftwareEdgeSourceTriggerWithChannels32(uint vi, string channelName);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureSoftwareEdgeSourceTriggerWithChannels", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureSoftwareEdgeSourceTriggerWithChannels64(uint vi, string channelName);

        /// <summary>
        /// Same pass-through shape as the start-trigger wrapper. The status comes back unchecked,
        /// so a failure only shows if the caller tests the returned int.
        /// </summary>
        internal static int ConfigureSoftwareEdgeSourceTriggerWithChannels(uint vi, string channelName)
        {
            // The ternary evaluates Is64BitProcess on every call; the extern it selects was bound
            // on its first use.
            return Is64BitProcess ? zalvaRen_ConfigureSoftwareEdgeSourceTriggerWithChannels64(vi, channelName) : zalvaRen_ConfigureSoftwareEdgeSourceTriggerWithChannels32(vi, channelName);
        }

        /// <summary>
        /// StdCall must match the export's convention. In a 32-bit process a mismatch unbalances
        /// the stack. On x64 the setting is ignored because that platform has a single convention.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureSoftwareEdgeSequenceAdvanceTriggerWithChannels", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureSoftwareEdgeSequenceAdvanceTriggerWithChannels32(uint vi, string channelName);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureSoftwareEdgeSequenceAdvanceTriggerWithChannels", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureSoftwareEdgeSequenceAdvanceTriggerWithChannels64(uint vi, string channelName);

        /// <summary>
        /// Passes channelName as given. Parsing the list and rejecting unknown names happen in the
        /// native export, not here.
        /// </summary>
        internal static int ConfigureSoftwareEdgeSequenceAdvanceTriggerWithChannels(uint vi, string channelName)
        {
            // Arguments are handed on in declaration order, and the 32-bit and 64-bit externs
            // share one signature, so both branches are written identically.
            return Is64BitProcess ? zalvaRen_ConfigureSoftwareEdgeSequenceAdvanceTriggerWithChannels64(vi, channelName) : zalvaRen_ConfigureSoftwareEdgeSequenceAdvanceTriggerWithChannels32(vi, channelName);
        }

        /// <summary>
        /// A null channelName is marshalled as a null pointer. What that selects is decided by the
        /// native export.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureSoftwareEdgePulseTriggerWithChannels", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureSoftwareEdgePulseTriggerWithChannels32(uint vi, string channelName);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureSoftwareEdgePulseTriggerWithChannels", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureSoftwareEdgePulseTriggerWithChannels64(uint vi, string channelName);

        /// <summary>
        /// Like the other software-edge Configure wrappers, this one takes only the session and the
        /// channel list and has no further parameters.
        /// </summary>
        internal static int ConfigureSoftwareEdgePulseTriggerWithChannels(uint vi, string channelName)
        {
            // The int result is returned as is. The native call runs synchronously on the calling
            // thread, so the wrapper returns only after the export does.
            return Is64BitProcess ? zalvaRen_ConfigureSoftwareEdgePulseTriggerWithChannels64(vi, channelName) : zalvaRen_ConfigureSoftwareEdgePulseTriggerWithChannels32(vi, channelName);
        }

        /// <summary>
        /// The 64-bit counterpart below must keep this exact parameter list, or the two branches in
        /// the wrapper would no longer share one call form.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureSoftwareEdgeMeasureTriggerWithChannels", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureSoftwareEdgeMeasureTriggerWithChannels32(uint vi, string channelName);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureSoftwareEdgeMeasureTriggerWithChannels", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureSoftwareEdgeMeasureTriggerWithChannels64(uint vi, string channelName);

        /// <summary>
        /// Forwards to the measure-trigger export of the same name for the listed outputs.
        /// </summary>
        internal static int ConfigureSoftwareEdgeMeasureTriggerWithChannels(uint vi, string channelName)
        {
            // Nothing is cached between calls, so concurrent callers only share whatever the
            // native session holds.
            return Is64BitProcess ? zalvaRen_ConfigureSoftwareEdgeMeasureTriggerWithChannels64(vi, channelName) : zalvaRen_ConfigureSoftwareEdgeMeasureTriggerWithChannels32(vi, channelName);
        }

        /// <summary>
        /// Adding a new per-output function means repeating this trio: a 32-bit extern, a 64-bit
        /// extern and an internal wrapper choosing between them.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureSoftwareEdgeShutdownTriggerWithChannels", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureSoftwareEdgeShutdownTriggerWithChannels32(uint vi, string channelName);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureSoftwareEdgeShutdownTriggerWithChannels", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureSoftwareEdgeShutdownTriggerWithChannels64(uint vi, string channelName);

        /// <summary>
        /// Forwards the shutdown-trigger configuration for the outputs named in channelName and
        /// returns the native status.
        /// </summary>
        internal static int ConfigureSoftwareEdgeShutdownTriggerWithChannels(uint vi, string channelName)
        {
            return Is64BitProcess ? zalvaRen_ConfigureSoftwareEdgeShutdownTriggerWithChannels64(vi, channelName) : zalvaRen_ConfigureSoftwareEdgeShutdownTriggerWithChannels32(vi, channelName);
        }

        /// <summary>
        /// The Disable externs take the same two parameters as the software-edge Configure externs.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_DisableStartTriggerWithChannels", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_DisableStartTriggerWithChannels32(uint vi, string channelName);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_DisableStartTriggerWithChannels", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_DisableStartTriggerWithChannels64(uint vi, string channelName);

        /// <summary>
        /// Paired with ConfigureSoftwareEdgeStartTriggerWithChannels and
        /// ConfigureDigitalEdgeStartTriggerWithChannels. Each reaches a separate export; this
        /// wrapper does not consult the others.
        /// </summary>
        internal static int DisableStartTriggerWithChannels(uint vi, string channelName)
        {
            // The returned int is the native status, untouched.
            return Is64BitProcess ? zalvaRen_DisableStartTriggerWithChannels64(vi, channelName) : zalvaRen_DisableStartTriggerWithChannels32(vi, channelName);
        }

        /// <summary>
        /// ANSI marshalling with ThrowOnUnmappableChar applies to channelName here as well. A
        /// channel name containing a character the system code page cannot represent fails before
        /// the native code runs.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_DisableSourceTriggerWithChannels", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_DisableSourceTriggerWithChannels32(uint vi, string channelName);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_DisableSourceTriggerWithChannels", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_DisableSourceTriggerWithChannels64(uint vi, string channelName);

        /// <summary>
        /// Forwards to the source-trigger disable export of the same name.
        /// </summary>
        internal static int DisableSourceTriggerWithChannels(uint vi, string channelName)
        {
            return Is64BitProcess ? zalvaRen_DisableSourceTriggerWithChannels64(vi, channelName) : zalvaRen_DisableSourceTriggerWithChannels32(vi, channelName);
        }

        /// <summary>
        /// Same library split as the Configure forms; the EntryPoint string must match the export
        /// exactly because ExactSpelling is set.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_DisableSequenceAdvanceTriggerWithChannels", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_DisableSequenceAdvanceTriggerWithChannels32(uint vi, string channelName);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_DisableSequenceAdvanceTriggerWithChannels", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_DisableSequenceAdvanceTriggerWithChannels64(uint vi, string channelName);

        /// <summary>
        /// Forwards to the sequence-advance disable export; the result is passed back without
        /// interpretation.
        /// </summary>
        internal static int DisableSequenceAdvanceTriggerWithChannels(uint vi, string channelName)
        {
            return Is64BitProcess ? zalvaRen_DisableSequenceAdvanceTriggerWithChannels64(vi, channelName) : zalvaRen_DisableSequenceAdvanceTriggerWithChannels32(vi, channelName);
        }

        /// <summary>
        /// Declared in the same two-parameter form as the other Disable externs.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_DisablePulseTriggerWithChannels", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_DisablePulseTriggerWithChannels32(uint vi, string channelName);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_DisablePulseTriggerWithChannels", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_DisablePulseTriggerWithChannels64(uint vi, string channelName);

        /// <summary>
        /// Forwards to the pulse-trigger disable export for the listed outputs.
        /// </summary>
        internal static int DisablePulseTriggerWithChannels(uint vi, string channelName)
        {
            return Is64BitProcess ? zalvaRen_DisablePulseTriggerWithChannels64(vi, channelName) : zalvaRen_DisablePulseTriggerWithChannels32(vi, channelName);
        }

        /// <summary>
        /// The Disable externs here cover the start, source, sequence advance, pulse and shutdown
        /// triggers. No measure-trigger disable is declared in this file.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_DisableShutdownTriggerWithChannels", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_DisableShutdownTriggerWithChannels32(uint vi, string channelName);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_DisableShutdownTriggerWithChannels", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_DisableShutdownTriggerWithChannels64(uint vi, string channelName);

        /// <summary>
        /// Forwards to the shutdown-trigger disable export and returns its int.
        /// </summary>
        internal static int DisableShutdownTriggerWithChannels(uint vi, string channelName)
        {
            return Is64BitProcess ? zalvaRen_DisableShutdownTriggerWithChannels64(vi, channelName) : zalvaRen_DisableShutdownTriggerWithChannels32(vi, channelName);
        }

        /// <summary>
        /// Two strings are marshalled here, both under the same ANSI rules. An unmappable character
        /// in inputTerminal therefore fails the call just as one in channelName does. edge travels
        /// as a plain 32-bit int.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureDigitalEdgeStartTriggerWithChannels", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureDigitalEdgeStartTriggerWithChannels32(uint vi, string channelName, string inputTerminal, int edge);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureDigitalEdgeStartTriggerWithChannels", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureDigitalEdgeStartTriggerWithChannels64(uint vi, string channelName, string inputTerminal, int edge);

        /// <summary>
        /// Callers pass edge already converted to int. Nothing here checks that it is a value the
        /// native export accepts.
        /// </summary>
        internal static int ConfigureDigitalEdgeStartTriggerWithChannels(uint vi, string channelName, string inputTerminal, int edge)
        {
            // inputTerminal is forwarded as given, and the native side resolves the terminal name.
            return Is64BitProcess ? zalvaRen_ConfigureDigitalEdgeStartTriggerWithChannels64(vi, channelName, inputTerminal, edge) : zalvaRen_ConfigureDigitalEdgeStartTriggerWithChannels32(vi, channelName, inputTerminal, edge);
        }

        /// <summary>
        /// Same four-parameter shape as the start-trigger digital-edge extern above, with only the
        /// entry point changed.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureDigitalEdgeSourceTriggerWithChannels", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureDigitalEdgeSourceTriggerWithChannels32(uint vi, string channelName, string inputTerminal, int edge);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureDigitalEdgeSourceTriggerWithChannels", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureDigitalEdgeSourceTriggerWithChannels64(uint vi, string channelName, string inputTerminal, int edge);

        /// <summary>
        /// Forwards the source-trigger digital-edge configuration, with inputTerminal and edge
        /// passed through unchanged.
        /// </summary>
        internal static int ConfigureDigitalEdgeSourceTriggerWithChannels(uint vi, string channelName, string inputTerminal, int edge)
        {
            return Is64BitProcess ? zalvaRen_ConfigureDigitalEdgeSourceTriggerWithChannels64(vi, channelName, inputTerminal, edge) : zalvaRen_ConfigureDigitalEdgeSourceTriggerWithChannels32(vi, channelName, inputTerminal, edge);
        }

        /// <summary>
        /// The parameter order (session, channel list, terminal, edge) must match the native
        /// prototype, because P/Invoke matches arguments by position, not by name.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureDigitalEdgeSequenceAdvanceTriggerWithChannels", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureDigitalEdgeSequenceAdvanceTriggerWithChannels32(uint vi, string channelName, string inputTerminal, int edge);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureDigitalEdgeSequenceAdvanceTriggerWithChannels", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureDigitalEdgeSequenceAdvanceTriggerWithChannels64(uint vi, string channelName, string inputTerminal, int edge);

        /// <summary>
        /// Forwards to the sequence-advance digital-edge export.
        /// </summary>
        internal static int ConfigureDigitalEdgeSequenceAdvanceTriggerWithChannels(uint vi, string channelName, string inputTerminal, int edge)
        {
            return Is64BitProcess ? zalvaRen_ConfigureDigitalEdgeSequenceAdvanceTriggerWithChannels64(vi, channelName, inputTerminal, edge) : zalvaRen_ConfigureDigitalEdgeSequenceAdvanceTriggerWithChannels32(vi, channelName, inputTerminal, edge);
        }

        /// <summary>
        /// A null inputTerminal would be marshalled as a null pointer, like a null channelName.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureDigitalEdgePulseTriggerWithChannels", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureDigitalEdgePulseTriggerWithChannels32(uint vi, string channelName, string inputTerminal, int edge);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureDigitalEdgePulseTriggerWithChannels", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureDigitalEdgePulseTriggerWithChannels64(uint vi, string channelName, string inputTerminal, int edge);

        /// <summary>
        /// Forwards to the pulse-trigger digital-edge export and returns its status.
        /// </summary>
        internal static int ConfigureDigitalEdgePulseTriggerWithChannels(uint vi, string channelName, string inputTerminal, int edge)
        {
            return Is64BitProcess ? zalvaRen_ConfigureDigitalEdgePulseTriggerWithChannels64(vi, channelName, inputTerminal, edge) : zalvaRen_ConfigureDigitalEdgePulseTriggerWithChannels32(vi, channelName, inputTerminal, edge);
        }

        /// <summary>
        /// The last of the five digital-edge externs; the set has no shutdown form, unlike the
        /// software-edge set.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureDigitalEdgeMeasureTriggerWithChannels", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureDigitalEdgeMeasureTriggerWithChannels32(uint vi, string channelName, string inputTerminal, int edge);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureDigitalEdgeMeasureTriggerWithChannels", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureDigitalEdgeMeasureTriggerWithChannels64(uint vi, string channelName, string inputTerminal, int edge);

        /// <summary>
        /// Forwards to the measure-trigger digital-edge export for the listed outputs.
        /// </summary>
        internal static int ConfigureDigitalEdgeMeasureTriggerWithChannels(uint vi, string channelName, string inputTerminal, int edge)
        {
            return Is64BitProcess ? zalvaRen_ConfigureDigitalEdgeMeasureTriggerWithChannels64(vi, channelName, inputTerminal, edge) : zalvaRen_ConfigureDigitalEdgeMeasureTriggerWithChannels32(vi, channelName, inputTerminal, edge);
        }

        /// <summary>
        /// Unlike the per-trigger Configure and Disable pairs, one export serves every trigger
        /// kind. The kind is passed as the int trigger rather than chosen by the entry point.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_SendSoftwareEdgeTriggerWithChannels", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_SendSoftwareEdgeTriggerWithChannels32(uint vi, string channelName, int trigger);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_SendSoftwareEdgeTriggerWithChannels", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_SendSoftwareEdgeTriggerWithChannels64(uint vi, string channelName, int trigger);

        /// <summary>
        /// trigger is forwarded as an int. Mapping an enum to it, and checking that it is in range,
        /// is left to the caller.
        /// </summary>
        internal static int SendSoftwareEdgeTriggerWithChannels(uint vi, string channelName, int trigger)
        {
            return Is64BitProcess ? zalvaRen_SendSoftwareEdgeTriggerWithChannels64(vi, channelName, trigger) : zalvaRen_SendSoftwareEdgeTriggerWithChannels32(vi, channelName, trigger);
        }

        /// <summary>
        /// timeout is a double passed by value. Its unit and the meaning of eventId are defined by
        /// the native export, not by this declaration.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_WaitForEventWithChannels", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_WaitForEventWithChannels32(uint vi, string channelName, int eventId, double timeout);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_WaitForEventWithChannels", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_WaitForEventWithChannels64(uint vi, string channelName, int eventId, double timeout);

        /// <summary>
        /// The call blocks the calling thread until the native wait returns. A caller on a UI
        /// thread stalls for as long as the wait lasts.
        /// </summary>
        internal static int WaitForEventWithChannels(uint vi, string channelName, int eventId, double timeout)
        {
            // The native status, including any wait failure, comes back as the return value; no
            // exception is raised here for it.
            return Is64BitProcess ? zalvaRen_WaitForEventWithChannels64(vi, channelName, eventId, timeout) : zalvaRen_WaitForEventWithChannels32(vi, channelName, eventId, timeout);
        }

        /// <summary>
        /// double is blittable, so the marshaller pins frequencies and passes a pointer to its
        /// first element. It does not compare numFrequencies with frequencies.Length, so the count
        /// must not exceed the array's length. A three-element array goes with numFrequencies 3.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_PerformLCRShortCompensation", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_PerformLCRShortCompensation32(uint vi, string channelName, int numFrequencies, double[] frequencies);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_PerformLCRShortCompensation", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_PerformLCRShortCompensation64(uint vi, string channelName, int numFrequencies, double[] frequencies);

        /// <summary>
        /// Forwards the count and the array as a pair. The caller is responsible for keeping them
        /// consistent.
        /// </summary>
        internal static int PerformLCRShortCompensation(uint vi, string channelName, int numFrequencies, double[] frequencies)
        {
            // The array stays pinned only for the duration of the native call, so the export must
            // not keep the pointer after it returns.
            return Is64BitProcess ? zalvaRen_PerformLCRShortCompensation64(vi, channelName, numFrequencies, frequencies) : zalvaRen_PerformLCRShortCompensation32(vi, channelName, numFrequencies, frequencies);
        }

        /// <summary>
        /// Same count-plus-array layout as the short compensation extern. A null frequencies is
        /// passed as a null pointer.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_PerformLCROpenCompensation", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_PerformLCROpenCompensation32(uint vi, string channelName, int numFrequencies, double[] frequencies);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_PerformLCROpenCompensation", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_PerformLCROpenCompensation64(uint vi, string channelName, int numFrequencies, double[] frequencies);

        /// <summary>
        /// Forwards the open compensation request with its frequency list and returns the native
        /// status.
        /// </summary>
        internal static int PerformLCROpenCompensation(uint vi, string channelName, int numFrequencies, double[] frequencies)
        {
            return Is64BitProcess ? zalvaRen_PerformLCROpenCompensation64(vi, channelName, numFrequencies, frequencies) : zalvaRen_PerformLCROpenCompensation32(vi, channelName, numFrequencies, frequencies);
        }

        /// <summary>
        /// Takes no frequency list: only the session and channel list reach the export.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_PerformLCRShortCustomCableCompensation", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_PerformLCRShortCustomCableCompensation32(uint vi, string channelName);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_PerformLCRShortCustomCableCompensation", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_PerformLCRShortCustomCableCompensation64(uint vi, string channelName);

        /// <summary>
        /// Forwards to the short custom-cable compensation export of the same name.
        /// </summary>
        internal static int PerformLCRShortCustomCableCompensation(uint vi, string channelName)
        {
            return Is64BitProcess ? zalvaRen_PerformLCRShortCustomCableCompensation64(vi, channelName) : zalvaRen_PerformLCRShortCustomCableCompensation32(vi, channelName);
        }

        /// <summary>
        /// Two-parameter form, matching the short custom-cable extern above.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_PerformLCROpenCustomCableCompensation", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_PerformLCROpenCustomCableCompensation32(uint vi, string channelName);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_PerformLCROpenCustomCableCompensation", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_PerformLCROpenCustomCableCompensation64(uint vi, string channelName);

        /// <summary>
        /// Forwards to the open custom-cable compensation export and returns its int.
        /// </summary>
        internal static int PerformLCROpenCustomCableCompensation(uint vi, string channelName)
        {
            return Is64BitProcess ? zalvaRen_PerformLCROpenCustomCableCompensation64(vi, channelName) : zalvaRen_PerformLCROpenCustomCableCompensation32(vi, channelName);
        }

        /// <summary>
        /// byte is blittable, so compensationData is pinned and passed as a pointer, with
        /// compensationDataSize sent alongside as a separate int. The size must not exceed the
        /// array's length, since the marshaller does not check it.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureLCRCompensation", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureLCRCompensation32(uint vi, string channelName, int compensationDataSize, byte[] compensationData);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureLCRCompensation", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureLCRCompensation64(uint vi, string channelName, int compensationDataSize, byte[] compensationData);

        /// <summary>
        /// Hands a caller-held buffer to the native export. No copy or validation of its contents
        /// happens here.
        /// </summary>
        internal static int ConfigureLCRCompensation(uint vi, string channelName, int compensationDataSize, byte[] compensationData)
        {
            return Is64BitProcess ? zalvaRen_ConfigureLCRCompensation64(vi, channelName, compensationDataSize, compensationData) : zalvaRen_ConfigureLCRCompensation32(vi, channelName, compensationDataSize, compensationData);
        }

        /// <summary>
        /// Same size-plus-buffer layout as ConfigureLCRCompensation, bound to the custom-cable
        /// export.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureLCRCustomCableCompensation", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureLCRCustomCableCompensation32(uint vi, string channelName, int compensationDataSize, byte[] compensationData);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_ConfigureLCRCustomCableCompensation", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_ConfigureLCRCustomCableCompensation64(uint vi, string channelName, int compensationDataSize, byte[] compensationData);

        /// <summary>
        /// Forwards the custom-cable compensation buffer with its size to the native export.
        /// </summary>
        internal static int ConfigureLCRCustomCableCompensation(uint vi, string channelName, int compensationDataSize, byte[] compensationData)
        {
            return Is64BitProcess ? zalvaRen_ConfigureLCRCustomCableCompensation64(vi, channelName, compensationDataSize, compensationData) : zalvaRen_ConfigureLCRCustomCableCompensation32(vi, channelName, compensationDataSize, compensationData);
        }

        /// <summary>
        /// Same signature as ConfigureLCRCompensation, but here the buffer receives data. Because
        /// the array is pinned rather than copied, bytes the native function writes appear in the
        /// caller's array after the call.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_GetLCRCompensationData", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_GetLCRCompensationData32(uint vi, string channelName, int compensationDataSize, byte[] compensationData);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_GetLCRCompensationData", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_GetLCRCompensationData64(uint vi, string channelName, int compensationDataSize, byte[] compensationData);

        /// <summary>
        /// The caller allocates compensationData and passes its size. The wrapper neither sizes nor
        /// trims the buffer, and the returned int is the only status.
        /// </summary>
        internal static int GetLCRCompensationData(uint vi, string channelName, int compensationDataSize, byte[] compensationData)
        {
            return Is64BitProcess ? zalvaRen_GetLCRCompensationData64(vi, channelName, compensationDataSize, compensationData) : zalvaRen_GetLCRCompensationData32(vi, channelName, compensationDataSize, compensationData);
        }

        /// <summary>
        /// Reads into the caller's buffer like GetLCRCompensationData, but for custom-cable data.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_GetLCRCustomCableCompensationData", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_GetLCRCustomCableCompensationData32(uint vi, string channelName, int compensationDataSize, byte[] compensationData);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_GetLCRCustomCableCompensationData", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_GetLCRCustomCableCompensationData64(uint vi, string channelName, int compensationDataSize, byte[] compensationData);

        /// <summary>
        /// Forwards the buffer and its size; a size larger than the array would let the native side
        /// write past its end.
        /// </summary>
        internal static int GetLCRCustomCableCompensationData(uint vi, string channelName, int compensationDataSize, byte[] compensationData)
        {
            return Is64BitProcess ? zalvaRen_GetLCRCustomCableCompensationData64(vi, channelName, compensationDataSize, compensationData) : zalvaRen_GetLCRCustomCableCompensationData32(vi, channelName, compensationDataSize, compensationData);
        }

        /// <summary>
        /// Each out int is marshalled as a pointer to a four-byte slot that the native function
        /// fills. compensationType is passed by value as an int.
        /// </summary>
        [DllImport(NativeDll32Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_GetLCRCompensationLastDateAndTime", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_GetLCRCompensationLastDateAndTime32(uint vi, string channelName, int compensationType, out int year, out int month, out int day, out int hour, out int minute);

        [DllImport(NativeDll64Bit, CallingConvention = CallingConvention.StdCall, EntryPoint = "zalvaRen_GetLCRCompensationLastDateAndTime", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        private static extern int zalvaRen_GetLCRCompensationLastDateAndTime64(uint vi, string channelName, int compensationType, out int year, out int month, out int day, out int hour, out int minute);

        /// <summary>
        /// C# requires every out parameter to be assigned before return. Forwarding all five with
        /// out to whichever branch runs satisfies that, because the extern call counts as assigning
        /// them.
        /// </summary>
        internal static int GetLCRCompensationLastDateAndTime(uint vi, string channelName, int compensationType, out int year, out int month, out int day, out int hour, out int minute)
        {
            // The five values are returned separately and not combined into a DateTime here, so
            // any date validation is left to the caller.
            return Is64BitProcess ? zalvaRen_GetLCRCompensationLastDateAndTime64(vi, channelName, compensationType, out year, out month, out day, out hour, out minute) : zalvaRen_GetLCRCompensationLastDateAndTime32(vi, channelName, compensationType, out year, out month, out day, out hour, out minute);
        }
    }
}
