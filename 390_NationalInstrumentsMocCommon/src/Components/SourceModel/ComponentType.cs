namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// The kinds of components.
    /// </summary>
    public enum ComponentType
    {
        /// <summary>
        /// A library component.
        /// </summary>
        Library = 0,

        /// <summary>
        /// An application component.
        /// </summary>
        Application = 1
    }
}
