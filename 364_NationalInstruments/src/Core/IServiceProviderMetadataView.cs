namespace NationalInstruments.Core
{
    /// <summary>
    /// Metadata of an exported service provider.
    /// </summary>
    public interface IServiceProviderMetadataView
    {
    }
}
