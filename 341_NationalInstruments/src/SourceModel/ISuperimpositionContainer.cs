namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Holds a superimposition and the objects it relates to.
    /// </summary>
    internal interface ISuperimpositionContainer
    {
        /// <summary>
        /// Gets the superimposition mapping.
        /// </summary>
        SuperimpositionMapping Superimposition { get; }

        /// <summary>
        /// Gets the mapping manager.
        /// </summary>
        MappingManager MappingManager { get; }

        /// <summary>
        /// Gets the definition.
        /// </summary>
        Definition Definition { get; }
    }
}
