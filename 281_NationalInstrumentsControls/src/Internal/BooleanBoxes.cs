namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Boxed Boolean values, so property metadata and converters do not box true and false each time.
    /// </summary>
    internal static class BooleanBoxes
    {
        /// <summary>The boxed value true.</summary>
        public static readonly object True = true;

        /// <summary>The boxed value false.</summary>
        public static readonly object False = false;
    }
}
