using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Compiler.SemanticAnalysis;
using MessageDescriptor = NationalInstruments.SourceModel.MessageDescriptor;

namespace NationalInstruments.NativeTarget.Compiler
{
    /// <summary>
    /// Error messages for Native Target UI resources.
    /// </summary>
    public static class NativeTargetCompilerErrorMessage
    {
        /// <summary>
        /// The resource dictionary name for this set of messages.
        /// </summary>
        public const string ResourceDictionaryName = "NativeTargetErrors";

        /// <summary>
        /// Every descriptor below resolves its key in the same resource dictionary, so each key
        /// must exist there under exactly this spelling.
        /// </summary>
        private static MessageDescriptor CreateMessageDescriptor(string messageKey) =>
            new MessageDescriptor(ResourceDictionaryName, messageKey);

        /// <summary>
        /// Internal error indicating unsatisfied invalidation requests
        /// </summary>
        public static readonly MessageDescriptor UnresolvableOrBrokenDependency
            = CreateMessageDescriptor("UnresolvableOrBrokenDependency");

        /// <summary>
        /// Nonnative method call in code procedure
        /// </summary>
        public static readonly MessageDescriptor NonnativeMethodCallInCodeProcedure
            = CreateMessageDescriptor("NonnativeMethodCallInCodeProcedure");

        /// <summary>
        /// Native method call outside of container in code procedure
        /// </summary>
        public static readonly MessageDescriptor NativeMethodCallPathOnDiagramInCodeProcedure
            = CreateMessageDescriptor("NativeMethodCallPathOnDiagramInCodeProcedure");

        /// <summary>
        /// Unsupported native method call callbvack in code procedure
        /// </summary>
        public static readonly MessageDescriptor UnsupportedNativeMethodCallCallbackInCodeProcedure
            = CreateMessageDescriptor("UnsupportedNativeMethodCallCallbackInCodeProcedure");

        /// <summary>
        /// Message for when a method call can not be created due to an unknown target compile error.
        /// </summary>
        public static readonly MessageDescriptor UnsupportedMethodCall
            = CreateMessageDescriptor("UnsupportedMethodCall");

        /// <summary>
        /// Message for when an input or output tunnel in a code procedure is not supported.
        /// </summary>
        public static readonly MessageDescriptor InputOutputUnsupported
            = CreateMessageDescriptor("InputOutputUnsupported");

        /// <summary>
        /// Message for when the Default Full Feature Runtime Engine is not used.
        /// </summary>
        public static readonly MessageDescriptor NonDefaultFullFeatureRuntimeEngine
            = CreateMessageDescriptor("NonDefaultFullFeatureRuntimeEngine");

        /// <summary>
        /// Message for when a history buffer in a loop tuennel is above the allowed size.
        /// </summary>
        public static readonly MessageDescriptor HistoryBufferTooLarge
            = CreateMessageDescriptor("HistoryBufferTooLarge");

        /// <summary>
        /// Unsupported native method call parameter in code procedure
        /// </summary>
        public static readonly MessageDescriptor UnsupportedNativeMethodCallParameterInCodeProcedure
            = CreateMessageDescriptor("UnsupportedNativeMethodCallParameterInCodeProcedure");

        /// <summary>
        /// Unsupported node type in a code procedure
        /// </summary>
        public static readonly MessageDescriptor UnsupportedNodeInCodeProcedure
            = CreateMessageDescriptor("UnsupportedNodeInCodeProcedure");

        /// <summary>
        /// Unsupported tunnel type in a code procedure.
        /// </summary>
        public static readonly MessageDescriptor UnsupportedTunnelInCodeProcedures
            = CreateMessageDescriptor("UnsupportedTunnelInCodeProcedures");

        /// <summary>
        /// Unsupported function error message used by RT, Windows and ARM syntax check rules when a function is not supported on respective targets.
        /// </summary>
        public static readonly MessageDescriptor UnsupportedFunction
            = CreateMessageDescriptor("UnsupportedFunction");

        /// <summary>
        /// Unsupported library error message used by RT, Windows and ARM syntax check rules when a library is not supported on respective targets.
        /// </summary>
        public static readonly MessageDescriptor UnsupportedLibrary
            = CreateMessageDescriptor("UnsupportedLibrary");

        /// <summary>
        /// Message for when a runtime name was not provided for an XNode
        /// </summary>
        public static readonly MessageDescriptor MissingRuntimeName
            = CreateMessageDescriptor("MissingRuntimeName");
    }
}
