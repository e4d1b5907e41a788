namespace NationalInstruments.SourceModel.DataTypes
{
    /// <summary>
    /// The result of comparing two data types for copying.
    /// </summary>
    public enum CopyCompareResult
    {
        /// <summary>
        /// The types are identical.
        /// </summary>
        Identical = 0,

        /// <summary>
        /// An upcast is required.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Upcast", Justification = "TODO")]
        UpcastRequired = 1,

        /// <summary>
        /// A conversion is required.
        /// </summary>
        ConversionRequired = 2,

        /// <summary>
        /// The classes conflict.
        /// </summary>
        ClassConflict = 3,

        /// <summary>
        /// The enumerations conflict.
        /// </summary>
        EnumerationConflict = 4,

        /// <summary>
        /// The types conflict.
        /// </summary>
        TypeConflict = 5,

        /// <summary>
        /// The dimensions conflict.
        /// </summary>
        DimensionConflict = 6,

        /// <summary>
        /// The units conflict.
        /// </summary>
        UnitConflict = 7,

        /// <summary>
        /// The cluster elements conflict.
        /// </summary>
        ClusterElementsConflict = 8,

        /// <summary>
        /// The functions conflict.
        /// </summary>
        FunctionConflict = 9,

        /// <summary>
        /// The references conflict.
        /// </summary>
        ReferenceConflict = 10,

        /// <summary>
        /// The names conflict.
        /// </summary>
        NameConflict = 11,
    }
}
