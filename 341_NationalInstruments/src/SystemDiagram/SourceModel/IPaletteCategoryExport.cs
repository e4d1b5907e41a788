namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// The contract a palette category is exported under (written new: ExportPaletteCategoryAttribute exports its classes
    /// as this type; the categories declare no members, their metadata describes them).
    /// </summary>
    public interface IPaletteCategoryExport
    {
    }
}
