/*
 * Defines the execution service's message descriptors, each pairing the localized strings resource
 * dictionary with one message key, so callers can refer to those messages through static fields.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Execution
{
    /// <summary>
    /// MessageDescriptors for ExecutionService related messages.
    /// </summary>
    public static class ExecutionServiceMessage
    {
        /// <summary>
        /// Name of the dictionary which stores the messages.
        /// </summary>
        public const string ResourceDictionaryName = "NationalInstruments.MocCommon.Resources.LocalizedStrings";

        /// <summary>
        /// Keeps the dictionary name in one place, so every descriptor here looks up its key in the
        /// same resource dictionary.
        /// </summary>
        private static MessageDescriptor CreateMessageDescriptor(string messageKey)
        {
            return new MessageDescriptor(ResourceDictionaryName, messageKey);
        }

        /// <summary>
        /// Each key matches its field name, and each descriptor is built once, when the class is
        /// first initialized.
        /// </summary>
        public static readonly MessageDescriptor CaughtOtherException = CreateMessageDescriptor("CaughtOtherException");
        public static readonly MessageDescriptor CaughtDeployFailedException = CreateMessageDescriptor("CaughtDeployFailedException");
    }
}
