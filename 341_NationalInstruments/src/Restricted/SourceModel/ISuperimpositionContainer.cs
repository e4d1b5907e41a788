namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// Interface to represent a definition in a superimposition.
    /// </summary>
    internal interface ISuperimpositionContainer
    {
        /// <summary>
        /// Gets the superimposition.
        /// </summary>
        SuperimpositionMapping Superimposition { get; }

        /// <summary>
        /// Gets the child mappings of a parent superimposition mapping.
        /// </summary>
        MappingManager MappingManager { get; }

        /// <summary>
        /// Gets the definition.
        /// </summary>
        NationalInstruments.SourceModel.Definition Definition { get; }
    }
}
