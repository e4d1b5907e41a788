namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A definition kept in a file of its own that an envoy of the project references; it owns its components (written
    /// new: its one caller, 029's package dependencies definition, derives from it and keeps its dependencies as
    /// components).
    /// </summary>
    public abstract class ReferencedFileDefinition : Definition
    {
        private OwnerComponentCollection _components;

        /// <inheritdoc />
        public override System.Collections.Generic.IEnumerable<Element> Components => _components ?? (_components = new OwnerComponentCollection(this));
    }
}
