namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// What a model element's parameterless constructor, kept only for the persistence layer to make elements while
    /// it reads a document, says when code calls it: <c>[Obsolete(Serialization.ConstructorObsoleteMessage,
    /// Serialization.ConstructorObsoleteError)]</c>.
    /// </summary>
    public static class Serialization
    {
        /// <summary>The warning a caller of such a constructor gets.</summary>
        public const string ConstructorObsoleteMessage = "This constructor is for the persistence layer only; use the element's Create method.";

        /// <summary>A warning, not an error: derived elements' own persistence constructors chain to it.</summary>
        public const bool ConstructorObsoleteError = false;
    }
}
