/*
 * Static message descriptors for this build stage, each built once when the class initializes.
 * Every descriptor pairs the shared resource dictionary name with a key string that matches its
 * own field name.
 */
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.CCode.Build.Dfir
{
    internal static class DfirMessageIds
    {
        /// <summary>
        /// Every descriptor below names this dictionary, so changing it changes where all of their
        /// keys are looked up.
        /// </summary>
        public const string ResourceDictionaryName = "NationalInstruments.Restricted.CCode.Build.Dfir";

        /// <summary>
        /// Lets each field supply only its key, which this method always pairs with
        /// ResourceDictionaryName.
        /// </summary>
        private static MessageDescriptor CreateMessageDescriptor(string messageKey)
        {
            return new MessageDescriptor(ResourceDictionaryName, messageKey);
        }

        public static readonly MessageDescriptor UnsupportedInputTypeError =
            CreateMessageDescriptor("UnsupportedInputTypeError");

        public static readonly MessageDescriptor LibraryNotBuiltError =
            CreateMessageDescriptor("LibraryNotBuiltError");

        public static readonly MessageDescriptor FunctionCallTargetIsStaleError =
            CreateMessageDescriptor("FunctionCallTargetIsStaleError");
        
        public static readonly MessageDescriptor LibraryBuildError =
            CreateMessageDescriptor("LibraryBuildError");
        
        public static readonly MessageDescriptor SourceFileSemanticAnalysisError =
            CreateMessageDescriptor("SourceFileSemanticAnalysisError");
        
        /// <summary>
        /// Unlike the Error and Warning keys around it, this key and the next one carry no severity
        /// suffix in their names.
        /// </summary>
        public static readonly MessageDescriptor LoadCNodeDependencies =
            CreateMessageDescriptor("LoadCNodeDependencies");

        public static readonly MessageDescriptor CNodeSemanticAnalysisComplete =
            CreateMessageDescriptor("CNodeSemanticAnalysisComplete");
        
        public static readonly MessageDescriptor SourceFileSemanticAnalysisWarning =
            CreateMessageDescriptor("SourceFileSemanticAnalysisWarning");
        
        public static readonly MessageDescriptor LibraryBuildWarning =
            CreateMessageDescriptor("LibraryBuildWarning");
    }
}
