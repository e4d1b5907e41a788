using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Execution
{
    /// <summary>
    /// Message descriptors for FunctionExecutionService errors and warnings.
    /// </summary>
    public static class FunctionExecutionServiceMessage
    {
        /// <summary>
        /// Resource dictionary name for messages in the FextExecutionService.
        /// Should still be localized, this just holds the NotLocalized stuff.
        /// </summary>
        public const string ResourceDictionaryName = "NationalInstruments.MocCommon.Resources.LocalizedStrings";

        /// <summary>
        /// Every descriptor reads from the same resource dictionary, so a message key must exist
        /// there.
        /// </summary>
        private static MessageDescriptor CreateMessageDescriptor(string messageKey)
        {
            return new MessageDescriptor(ResourceDictionaryName, messageKey);
        }

        /// <summary>The VI was not able to execute due to an unexpected error.</summary>
        public static readonly MessageDescriptor CaughtOtherException = CreateMessageDescriptor("CaughtOtherException");
        /// <summary>Deployment failed</summary>
        public static readonly MessageDescriptor CaughtDeployFailedException = CreateMessageDescriptor("CaughtDeployFailedException");
    }
}
