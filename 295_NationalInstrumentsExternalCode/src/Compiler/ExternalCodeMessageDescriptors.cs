using NationalInstruments.CommonModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.ExternalCode.Compiler
{
    /// <summary>
    /// Utility methods to create message based on message dictionary External Code Entry Point.
    /// </summary>
    public static class ExternalCodeMessageDescriptors
    {
        /// <summary>The resource dictionary name that contains messages.</summary>
        public const string ResourceDictionaryName = "ExternalLibrary";

        /// <summary>
        /// Every descriptor here is resolved in the "ExternalLibrary" resource dictionary.
        /// </summary>
        private static MessageDescriptor CreateMessageDescriptor(string messageKey)
        {
            return new MessageDescriptor(ResourceDictionaryName, messageKey);
        }

        /// <summary>
        /// MessageDescriptor for DuplicateEntryPointName
        /// </summary>
        public static readonly MessageDescriptor DuplicateEntryPointName = CreateMessageDescriptor("DuplicateEntryPointName");

        /// <summary>
        /// MessageDescriptor for Invalid minimum size (not positive).
        /// </summary>
        public static readonly MessageDescriptor InvalidMinimumSize = CreateMessageDescriptor("InvalidMinimumSize");
        
        /// <summary>
        /// MessageDescriptor for more than one parameter.
        /// </summary>
        public static readonly MessageDescriptor TooManyParameters = CreateMessageDescriptor("TooManyParameters");
        
        /// <summary>
        /// MessageDescriptor for duplicate parameter name.
        /// </summary>
        public static readonly MessageDescriptor DuplicateParameterName = CreateMessageDescriptor("DuplicateParameterName");
        
        /// <summary>
        /// MessageDescriptor for Void parameter type.
        /// </summary>
        public static readonly MessageDescriptor VoidParameterType = CreateMessageDescriptor("VoidParameterType");

        /// <summary>
        /// MessageDescriptor for invalid Entry point names.
        /// </summary>
        public static readonly MessageDescriptor InvalidEntryPointName = CreateMessageDescriptor("InvalidEntryPointName");
        /// <summary>
        /// MessageDescriptor for AbortCallback on UI entry points
        /// </summary>
        public static readonly MessageDescriptor AbortCallbackOnUIThreadEntryPoint = CreateMessageDescriptor("AbortCallbackOnUIThreadEntryPoint");
        /// <summary>
        /// MessageDescriptor for optional (pass and returned parameter with operating system data type).
        /// </summary>
        public static readonly MessageDescriptor ParameterInvalidPassingMode = CreateMessageDescriptor("ParameterInvalidPassingMode");

        /// <summary>
        /// MessageDescriptor for entry points with no return type.
        /// </summary>
        public static readonly MessageDescriptor EntryPointHasNoReturnType = CreateMessageDescriptor("EntryPointHasNoReturnType");

        /// <summary>
        /// MessageDescriptor for entry points with multiple return type.
        /// </summary>
        public static readonly MessageDescriptor EntryPointHasMultipleReturnTypes = CreateMessageDescriptor("EntryPointHasMultipleReturnTypes");

        /// <summary>
        /// MessageDescriptor for invalid transfer type.
        /// </summary>
        public static readonly MessageDescriptor ParameterCannotBeConstant= CreateMessageDescriptor("ParameterCannotBeConst");
        /// <summary>
        /// MessageDescriptor for empty parameter name.
        /// </summary>
        public static readonly MessageDescriptor ParameterNameCannotBeEmpty= CreateMessageDescriptor("ParameterNameCannotBeEmpty");
    }
}
