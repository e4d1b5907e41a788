namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// A service for maintaining the various mappings for mapping sources to their mappings that are held at the <see cref="NationalInstruments.Restricted.SystemModel.Envoys.IEnvoySuperimpositionContainer"/> level.
    /// </summary>
    internal interface IMappingManager
    {
        /// <summary>
        /// Adds a source to a mapping, only called from within a mapping to facilitate a bidirectional link.
        /// </summary>
        /// <param name="source">The source tree being mapped, this will be the root of a system model tree instance or a kind.</param>
        /// <param name="mapping">The mapping that is being added to the tree.</param>
        void AddSource(Tree source, Mapping mapping);

        /// <summary>
        /// Removes a source from a mapping, only called from within a mapping to facilitate a bidirectional link.
        /// </summary>
        /// <param name="source">The source tree being removed from a mapping.</param>
        /// <param name="mapping">The mapping that is being removed from the tree.</param>
        void RemoveSource(Tree source, Mapping mapping);

        /// <summary>
        /// Adds a mapping to this instance of the mapping manager.
        /// </summary>
        /// <param name="mapping">The mapping to be added.</param>
        void AddMapping(Mapping mapping);
    }

    /// <summary>
    /// Represents a member of a container who facilitates mapping.
    /// </summary>
    internal interface IParsedMappings
    {
        /// <summary>
        /// Adds a mapping from the parsed ContainerDefinition.
        /// </summary>
        /// <param name="id">The mapping Id (the attribute from the serialization).</param>
        /// <param name="mapping">The mapping.</param>
        void AddParsedMapping(string id, Mapping mapping);

        /// <summary>
        /// Finds the mapping from the parsed ContainerDefinition.
        /// </summary>
        /// <param name="id">The id of the mapping to find.</param>
        Mapping FindParsedMapping(string id);

        /// <summary>
        /// Clear the parsed mappings, this is called when a source is unlinked.
        /// </summary>
        void ClearParsedMappings();

        /// <summary>
        /// Finds the root superimposition id from the parsed ContainerDefinition.
        /// </summary>
        string FindParsedRootSuperimpositionId();
    }
}
