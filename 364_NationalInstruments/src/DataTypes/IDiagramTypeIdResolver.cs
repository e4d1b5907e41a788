namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// The contract of the parts that resolve a custom diagram type id (<see cref="NationalInstruments.DataValues.ExportDiagramTypeIdResolverAttribute"/>).
    /// </summary>
    public interface IDiagramTypeIdResolver
    {
        /// <summary>
        /// Gets the type the custom type id names (<see cref="CustomDiagramTypeIdAttribute"/>); Unset when the resolver
        /// doesn't know the id.
        /// </summary>
        ValriTor ResolveType(string typeId);
    }
}
