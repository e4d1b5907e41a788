/*
 * Defines the message descriptors that UDR compilation reports, each naming a message key inside
 * the UDR resource dictionary served by UdrUserMessageProvider.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Compiler
{
    internal static class UdrUserMessages
    {
        /// <summary>
        /// Declared const so it can be used in the ExportMetadata attribute on
        /// UdrUserMessageProvider.
        /// </summary>
        public const string ResourceDictionaryName = "UDR";
        /// <summary>
        /// Every descriptor below is built here, and all of them share ResourceDictionaryName.
        /// </summary>
        private static MessageDescriptor CreateMessageDescriptor(string messageKey)
        {
            return new MessageDescriptor(ResourceDictionaryName, messageKey);
        }

        public static readonly MessageDescriptor NoCloseFunctionSpecified = CreateMessageDescriptor("NoCloseFunctionSpecified");
        
        public static readonly MessageDescriptor ActiveItemIsNotString = CreateMessageDescriptor("ActiveItemIsNotString");
        public static readonly MessageDescriptor CannotLoadLibrary = CreateMessageDescriptor("CannotLoadLibrary");

        public static readonly MessageDescriptor InvalidInheritanceCycle = CreateMessageDescriptor("InvalidInheritanceCycle");
        public static readonly MessageDescriptor InvalidRecursiveCycle = CreateMessageDescriptor("InvalidRecursiveCycle");

        public static readonly MessageDescriptor InvalidCleanupMode = CreateMessageDescriptor("InvalidCleanupMode");
    }
}
