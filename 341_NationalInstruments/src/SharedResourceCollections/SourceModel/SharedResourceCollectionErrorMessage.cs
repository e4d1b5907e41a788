using NationalInstruments.CommonModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SharedResourceCollections.SourceModel
{
    /// <summary>
    /// Common definition for shared resource collection error messages.
    /// </summary>
    public static class SharedResourceCollectionErrorMessage
    {
        /// <summary>
        /// Dictionary name for errors.
        /// </summary>
        public const string ResourceDictionaryName = "SharedResourceCollectionErrors";

        private static MessageDescriptor CreateMessageDescriptor(string messageKey)
        {
            // Every message is looked up in the same resource dictionary under its own key.
            return new MessageDescriptor(ResourceDictionaryName, messageKey);
        }

        /// <summary>
        /// Message that says the initial value is not defined in a resource.
        /// </summary>
        public static readonly MessageDescriptor InitialValueNotConfiguredInResource = CreateMessageDescriptor("InitialValueNotConfiguredInResource");

        /// <summary>
        /// Message that says an unsupported value has been configured on a resource.
        /// </summary>
        public static readonly MessageDescriptor UnsupportedDataType = CreateMessageDescriptor("UnsupportedDataType");

        /// <summary>
        /// Message that says a resource rename is in progress.
        /// </summary>
        public static readonly MessageDescriptor ResourceRenameInProgress = CreateMessageDescriptor("ResourceRenameInProgress");
    }
}
