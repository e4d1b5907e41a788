namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Provides the assets (images, templates) of a data type.
    /// </summary>
    public partial interface ITypeAssetProvider
    {
    }
}
