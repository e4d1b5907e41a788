namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The descriptors of the messages about items edited in more than one linked context.
    /// </summary>
    public static class MultiContextMessages
    {
        /// <summary>The name of the string table that holds the messages' texts.</summary>
        public const string ResourceDictionaryName = "NationalInstruments.Resources.LocalizedStrings";

        /// <summary>An item is out of sync with a linked context that has unapplied changes.</summary>
        public static readonly MessageDescriptor OutOfSyncWithLinkedContextError = new MessageDescriptor(ResourceDictionaryName, nameof(OutOfSyncWithLinkedContextError));
    }
}
