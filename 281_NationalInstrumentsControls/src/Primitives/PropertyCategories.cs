namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// The property grid categories of the controls' properties.
    /// </summary>
    internal static class PropertyCategories
    {
        /// <summary>The category of properties that change how an element looks.</summary>
        public const string Appearance = "Appearance";

        /// <summary>The category of properties that change where an element is placed.</summary>
        public const string Layout = "Layout";
    }
}
