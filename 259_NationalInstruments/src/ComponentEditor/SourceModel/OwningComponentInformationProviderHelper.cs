using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.ComponentEditor.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Defines extension methods for the <see cref="IOwningComponentInformationProvider"/>.
    /// </summary>
    public static class OwningComponentInformationProviderHelper
    {
        #region extension methods

        /// <summary>
        /// Gets information about the element that owns the exported resource represented by the envoy.
        /// </summary>
        /// <param name="envoy">The envoy that acts as a descriptor for an exported resource (or service) being imported.</param>
        /// <returns>An object containing component information.</returns>
        public static OwningComponentInformation GetOwningComponentInformation(this Envoy envoy)
        {
            IOwningComponentInformationProvider provider = null;
            // An envoy without a host cannot reach the provider, so it gets the Invalid result.
            if (envoy != null && envoy.Host != null)
            {
                // The OrDefault lookup makes a missing provider return null instead of throwing.
                provider = envoy.Host.GetSharedExportedValueOrDefault<IOwningComponentInformationProvider>();
            }

            if (provider == null)
            {
                // Return the invalid static object as this indicates to the Envoy that there is no component Information.
                return OwningComponentInformation.Invalid;
            }
            // The provider is only reached when both an envoy and its host exist, so it never gets
            // a null envoy from here.
            return provider.GetOwningComponentInformation(envoy);
        }
        #endregion
    }
}
