namespace NationalInstruments.UsageDataLogging
{
    /// <summary>
    /// The keys of the user action metadata; their names are those of the logging service.
    /// </summary>
    public enum UserActionKey
    {
        ActiveDocumentType,
        ActiveDocumentName,
        ActiveDocumentPath,
        FileId,
        Count,
        Custom,
        Source,
        Value,
        AdditionalData,
        Type,
        SchemaVersion,
    }
}
