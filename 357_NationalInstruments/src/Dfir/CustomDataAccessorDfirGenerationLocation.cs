namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Options to indicate the location to generate Dfir after the data accessor generation.
    /// </summary>
    public enum CustomDataAccessorDfirGenerationLocation
    {
        /// <summary>
        /// Requests the data accessor to be generated before the data accessor. This location is typically used
        /// for encoding the data for property SETs.
        /// </summary>
        BeforeDataAccessor,

        /// <summary>
        /// Requests that the data accessor already contain the code and don't have to generate any additional
        /// code, just return itself.
        /// </summary>
        NoCodeGenerated
    }
}
