using System.ComponentModel.Composition;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Metadata of an exported service provider.
    /// </summary>
    [MetadataViewImplementation(typeof(ServiceProviderMetadataView))]
    public interface IServiceProviderMetadataView : IBindableService
    {
        /// <summary>
        /// The weight of the service against others of its kind.
        /// </summary>
        double Weight { get; }
    }
}
