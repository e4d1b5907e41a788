namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// The type of a component.
    /// </summary>
    public enum ComponentType
    {
        /// <summary>
        /// A library.
        /// </summary>
        Library = 0,
        /// <summary>
        /// An application.
        /// </summary>
        Application = 1
    }
}
