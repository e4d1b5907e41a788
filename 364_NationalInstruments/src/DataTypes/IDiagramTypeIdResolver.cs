namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// The contract of the parts that resolve a custom diagram type id (<see cref="NationalInstruments.DataValues.ExportDiagramTypeIdResolverAttribute"/>).
    /// </summary>
    public interface IDiagramTypeIdResolver
    {
    }
}
