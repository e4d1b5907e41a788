namespace NationalInstruments.Restricted.CCode.Design
{
    /// <summary>
    /// Type for a shape selection
    /// </summary>
    public enum ShapeSelection
    {
        /// <summary>
        /// None
        /// </summary>
        None,
        /// <summary>
        /// Scalar
        /// </summary>
        Scalar,
        /// <summary>
        /// Array
        /// </summary>
        Array
    }
}
