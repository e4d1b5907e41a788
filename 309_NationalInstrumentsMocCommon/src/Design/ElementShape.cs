namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Names of the shapes an element can have.
    /// </summary>
    public static class ElementShape
    {
        /// <summary>
        /// The shape is inferred automatically.
        /// </summary>
        public static readonly string Auto = "Auto";

        /// <summary>
        /// The element is a scalar.
        /// </summary>
        public static readonly string Scalar = "Scalar";

        /// <summary>
        /// The element is an array.
        /// </summary>
        public static readonly string Array = "Array";
    }
}
