namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// The result of validating a member name.
    /// </summary>
    public enum MemberNameValidationResult
    {
        /// <summary>
        /// Only NoError accepts the name.
        /// </summary>
        NoError = 0,
        InvalidCharacters = 1,
        NameAlreadyExists = 2,
    }
}
