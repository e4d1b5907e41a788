using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.ComponentEditor.CommonModel;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Interface for an OwningComponentInformationProvider.
    /// </summary>
    public interface IOwningComponentInformationProvider
    {
        /// <summary>
        /// Gets the OwningComponentInformation for the specified envoy, which may be the owning component itself.
        /// </summary>
        /// <param name="envoy">The envoy to get the OwningComponentInformation for.</param>
        /// <returns> The associated OwningComponentInformation.</returns>
        OwningComponentInformation GetOwningComponentInformation(Envoy envoy);
    }
}
