/*
 * Defines the message descriptors for UDR diagnostics, each pairing the UDR resource dictionary
 * name with a message key; the string resource provider is exported under the same dictionary
 * name.
 */
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Contains messages for diagnostics related to UDRs.
    /// </summary>
    internal static class UdrUserMessages
    {
        /// <summary>
        /// Resource dictionary name.
        /// </summary>
        public const string ResourceDictionaryName = "UDR";

        /// <summary>
        /// Callers pass the field's own name through nameof, so renaming a descriptor field also
        /// changes the resource key it looks up.
        /// </summary>
        private static MessageDescriptor CreateMessageDescriptor(string messageKey)
        {
            return new MessageDescriptor(ResourceDictionaryName, messageKey);
        }

        public static readonly MessageDescriptor NoCloseFunctionSpecified = CreateMessageDescriptor(nameof(NoCloseFunctionSpecified));
        public static readonly MessageDescriptor ActiveItemIsNotString = CreateMessageDescriptor(nameof(ActiveItemIsNotString));
        public static readonly MessageDescriptor CannotLoadLibrary = CreateMessageDescriptor(nameof(CannotLoadLibrary));
        public static readonly MessageDescriptor InvalidInheritanceCycle = CreateMessageDescriptor(nameof(InvalidInheritanceCycle));
        public static readonly MessageDescriptor InvalidRecursiveCycle = CreateMessageDescriptor(nameof(InvalidRecursiveCycle));
    }
}
