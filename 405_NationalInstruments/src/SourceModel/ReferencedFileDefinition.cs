namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A definition kept in a file of its own that an envoy of the project references (written new: its one caller,
    /// 029's package dependencies definition, derives from it and needs nothing beyond <see cref="Definition"/>).
    /// </summary>
    public abstract class ReferencedFileDefinition : Definition
    {
    }
}
