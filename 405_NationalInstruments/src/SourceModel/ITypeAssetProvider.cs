namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Provides the assets (images, templates) of a data type.
    /// </summary>
    public interface ITypeAssetProvider
    {
    }
}
