namespace NationalInstruments.SourceModel.SilverlightSupport
{
    /// <summary>
    /// Provides additional support for the string class.
    /// </summary>
    public static class StringHelpers
    {
        /// <summary>
        /// Returns a copy of the string provided.
        /// </summary>
        /// <param name="str">The string to clone.</param>
        /// <returns>A copy of the string.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "str", Justification = "TODO")]
        public static string Clone(this string str)
        {
            // ToCharArray copies the characters, so the result is a separate string instance. A
            // null str throws NullReferenceException.
            return new string(str.ToCharArray());
        }
    }
}
