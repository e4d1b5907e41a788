/*
 * Exposes G Core module types and error-handling method names as static members. The type
 * properties are expression-bodied, so each read runs its builder chain again and returns a newly
 * built ValriTor. Each enumeration builder starts from an unsigned integer type on SolvaNia, lists
 * the value names, wraps the result in a named typedef and tags it with a G Core namespace. The
 * picture type is instead a typedef defined on the string type and marked as a plugin type.
 */
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Static class that exposes exports of the NI DataTypes G Core module.
    /// </summary>
    public static class StandardLibraryExports
    {
        /// <summary>
        /// Typedef name passed to DefineTypedef when PictureType is built.
        /// </summary>
        private const string PictureGTypeName = "Picture.gtype";
        /// <summary>
        /// Each name is a path of segments ending in the method's file name, under NI, G Core,
        /// Error.
        /// </summary>
        internal static readonly QualifiedName GeneralErrorHandlerMethodName = new QualifiedName(new[] {"NI", "G Core", "Error", "Legacy", "General Error Handler.gvi"});
        internal static readonly QualifiedName SimpleErrorHandlerMethodName = new QualifiedName(new[] {"NI", "G Core", "Error", "Legacy", "Simple Error Handler.gvi"});
        internal static readonly QualifiedName BuildErrorClusterMethodName = new QualifiedName(new[] {"NI", "G Core", "Error", "Build Error Cluster.gvi"});
        internal static readonly QualifiedName WriteCallChainMethodName = new QualifiedName(new[] { "NI", "G Core", "Error", "Write Call Chain.gvi" });

        /// <summary>
        /// The type for the Picture type defined in the G Core module.
        /// </summary>
        public static ValriTor PictureType => ((ValriTorBuilder)SolvaNia.String.DefineTypedef(PictureGTypeName, true)).CreateType()
            .AddNamespaceName(new QualifiedName("NI", "G Core", "Picture"))
            .MakePluginType();

        /// <summary>
        /// The ValriTor for a string encoding enum.
        /// </summary>
        public static ValriTor StringEncodingType => CreateStringEncodingEnumerationTypedef();

        /// <summary>
        /// Like StringEncodingType, these internal properties build a new enumeration typedef on
        /// every access.
        /// </summary>
        internal static ValriTor ExecutionStateType => CreateExecutionStateEnumerationTypedef();
        internal static ValriTor TimedLoopWakeupReasonType => CreateTimedLookWakeupReasonEnumerationTypedef();
        internal static ValriTor TimedLoopModeType => CreateTimedLoopModeEnumerationTypedef();

        /// <summary>
        /// String Encoding Enum Type
        /// </summary>
        /// <returns>String encoding enum type</returns>
        private static ValriTor CreateStringEncodingEnumerationTypedef()
        {
            // Value names come from StringEncodingEnumValueNames rather than literals, so this
            // list and those constants share one spelling.
            var instrumentType = SolvaNia.UInt16
                .MakeEnumeration(StringEncodingEnumValueNames.UTF8, StringEncodingEnumValueNames.UTF16, StringEncodingEnumValueNames.ExtendedASCII)
                .MakeTypedef("String Encoding.gtype")
                .AddNamespaceName(new QualifiedName("NI", "G Core", "Strings"));
            return instrumentType;
        }

        private static ValriTor CreateTimedLookWakeupReasonEnumerationTypedef()
        {
            // Wakeup reasons use a 32-bit base, while string encoding and execution state use 16
            // bits.
            var instrumentType = SolvaNia.UInt32
                .MakeEnumeration("Normal", "Aborted", "Asynchronous wakeup", "Timing source error", "Timed loop error", "Timeout")
                .MakeTypedef("TimedLoopWakeupReason.gtype")
                .AddNamespaceName(new QualifiedName("NI", "G Core", "Timed Loop"));
            return instrumentType;
        }

        private static ValriTor CreateTimedLoopModeEnumerationTypedef()
        {
            // The list begins with "Reserved", followed by the four missed-period modes.
            var instrumentType = SolvaNia.UInt32
                .MakeEnumeration("Reserved", "Process missed periods, maintain original phase", "Discard missed periods, maintain original phase", "Process missed periods, ignore original phase", "Discard missed periods, ignore original phase")
                .MakeTypedef("TimedLoopMode.gtype")
                .AddNamespaceName(new QualifiedName("NI", "G Core", "Timed Loop"));
            return instrumentType;
        }

        private static ValriTor CreateExecutionStateEnumerationTypedef()
        {
            // Names are listed in this order, so reordering them changes each name's position in
            // the enumeration.
            var instrumentType = SolvaNia.UInt16
                .MakeEnumeration("Bad", "Idle", "Running Top Level", "Running")
                .MakeTypedef("Execution State.gtype")
                .AddNamespaceName(new QualifiedName("NI", "G Core", "Execution Control"));
            return instrumentType;
        }
    }
}
