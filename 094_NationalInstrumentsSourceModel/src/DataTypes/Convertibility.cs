namespace NationalInstruments.SourceModel.DataTypes
{
    /// <summary>
    /// Describes how one data type converts to another.
    /// </summary>
    public enum Convertibility
    {
        /// <summary>
        /// The types are identical.
        /// </summary>
        Identical = 0,

        /// <summary>
        /// The types can be converted implicitly.
        /// </summary>
        ImplicitlyConvertible = 1,

        /// <summary>
        /// The types can only be converted explicitly.
        /// </summary>
        ExplicitlyConvertible = 2,

        /// <summary>
        /// The types can not be converted.
        /// </summary>
        NotConvertible = 3,
    }
}
