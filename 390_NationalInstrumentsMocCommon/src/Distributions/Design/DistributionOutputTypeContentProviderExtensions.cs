using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.MocCommon.Distributions.Design
{
    /// <summary>
    /// Extension methods for the exported <see cref="IDistributionOutputTypeContentProvider"/>s.
    /// </summary>
    public static class DistributionOutputTypeContentProviderExtensions
    {
        /// <summary>
        /// Gets the metadata of the first exported content provider of the given distribution output type.
        /// </summary>
        /// <param name="host">The composition host.</param>
        /// <param name="outputTypeIdentifier">The distribution output type's identifier.</param>
        /// <returns>The metadata, or null when no content provider is exported for the output type.</returns>
        public static IDistributionOutputTypeContentProviderInfo GetDistributionOutputTypeContentProviderInfo(this ICompositionHost host, string outputTypeIdentifier)
        {
            Verifier.VerifyArgumentIsNotNull(host, nameof(host));
            return host.GetExports<IDistributionOutputTypeContentProvider, IDistributionOutputTypeContentProviderInfo>()
                .Select(provider => provider.Metadata)
                .FirstOrDefault(metadata => metadata.DistributionOutputTypeIdentifier == outputTypeIdentifier);
        }
    }
}
