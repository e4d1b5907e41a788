namespace NationalInstruments.Internal.Uixml.ObjectModel
{
    /// <summary>
    /// The available text value property model validation types.
    /// </summary>
    public enum TextValidationType
    {
        /// <summary>
        /// Only unsigned integers are allowed.
        /// </summary>
        UnsignedInteger,

        /// <summary>
        /// Any integer is valid.
        /// </summary>
        Integer,
        
        /// <summary>
        /// Any double is valid.
        /// </summary>
        Double
    }
}
