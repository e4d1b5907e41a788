namespace NationalInstruments.DynamicProperties
{
    /// <summary>
    /// The reason a parsable is created.
    /// </summary>
    public enum ParsableCreationReason
    {
        /// <summary>
        /// Created as a new object.
        /// </summary>
        ForNew = 0,
        /// <summary>
        /// Created as a new object (the same as <see cref="ForNew"/>).
        /// </summary>
        New = ForNew,
        /// <summary>
        /// Created while parsing.
        /// </summary>
        ForParse = 1,
    }
}
