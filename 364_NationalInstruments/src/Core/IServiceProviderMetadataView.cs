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
        /// The weight of the service against others of its kind (0 for an export that gives none: the metadata view
        /// takes every export, whatever metadata it gives).
        /// </summary>
        [System.ComponentModel.DefaultValue(0.0)]
        double Weight { get; }
    }
}
