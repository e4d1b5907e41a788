namespace NationalInstruments.X3.Model
{
    /// <summary>
    /// Strings that identify document types by name; they must match the identifiers used when
    /// documents are registered.
    /// </summary>
    public static class DocumentTypeStrings
    {
        /// <summary>
        /// X3VIDocument document type string
        /// </summary>
        public const string X3VIDocument = "X3VIDocument";
        /// <summary>
        /// DatalogExperiment document type string
        /// </summary>
        public const string DatalogExperiment = "NationalInstruments.X3.DataLogExperiment.DataServices.DataLogExperiment";
    }
}
