using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Helper methods for the various distribution output types.
    /// </summary>
    public static class DistributionOutputTypeHelpers
    {
        /// <summary>
        /// Gets all the available distribution output types.
        /// </summary>
        /// <remarks>This method requires a composition host and will return nothing because no outputs types will be available if <paramref name="host"/> is <see langword="null"/></remarks>
        /// <param name="host">The composition host.</param>
        /// <returns>An enumerable of the output types.</returns>
        public static IEnumerable<Lazy<IDistributionOutputType, IDistributionOutputTypeInfo>> GetOutputTypes(ICompositionHost host)
        {
            // Starts out empty instead of null, so callers can enumerate without checking for a
            // missing host.
            IEnumerable<Lazy<IDistributionOutputType, IDistributionOutputTypeInfo>> outputTypes = Enumerable.Empty<Lazy<IDistributionOutputType, IDistributionOutputTypeInfo>>();
            if (host != null)
            {
                outputTypes = host.GetExports<IDistributionOutputType, IDistributionOutputTypeInfo>();
            }
            return outputTypes;
        }

        /// <summary>
        /// Gets the specified distribution output type.
        /// </summary>
        /// <param name="host">The composition host.</param>
        /// <param name="distributionOutputTypeIdentifier">The identifier of the distribution output type.</param>
        /// <returns>Returns an exported instance of <see cref="IDistributionOutputType"/> with the specified identifier.</returns>
        public static IDistributionOutputType GetOutputType(ICompositionHost host, string distributionOutputTypeIdentifier)
        {
            // Takes the first match in catalog order if several exports share an identifier.
            // Returns null if none match. Value creates the export instance.
            return GetOutputTypes(host).FirstOrDefault(d =>d.Metadata.OutputTypeIdentifier == distributionOutputTypeIdentifier)?.Value;
        }

        /// <summary>
        /// Gets the core information about the distribution output type.
        /// </summary>
        /// <param name="host">The host from which to get the type information.</param>
        /// <returns>Returns an enumerable of all of the distribution output types.</returns>
        public static IEnumerable<IDistributionOutputTypeInfo> GetOutputTypeInfos(ICompositionHost host)
        {
            // GetOutputTypes never returns null, so with no host this yields an empty sequence.
            return GetOutputTypes(host)?.Select(d => d.Metadata);
        }

        /// <summary>
        /// Gets the specific <see cref="IDistributionOutputTypeInfo"/> for the <paramref name="distributionOutputTypeIdentifier"/>.
        /// </summary>
        /// <param name="host">The host from which to get the <see cref="IDistributionOutputTypeInfo"/>. If this is null then this method will return a null value</param>
        /// <param name="distributionOutputTypeIdentifier">The identifier of the type to look for.</param>
        /// <returns>Returns the specified distribution output type information.</returns>
        public static IDistributionOutputTypeInfo GetOutputTypeInfo(ICompositionHost host, string distributionOutputTypeIdentifier)
        {
            // Yields null when there is no host as well as when the identifier is not registered.
            return GetOutputTypeInfos(host)?.FirstOrDefault(d => d.OutputTypeIdentifier == distributionOutputTypeIdentifier);
        }

        /// <summary>
        /// Gets the human-readable name of the specified distribution output type. If this method returns <c>null</c>,
        /// it indicates that the <paramref name="host"/> is <c>null</c> or the composition catalog cannot be found.
        /// </summary>
        /// <param name="host">The host from which to get the display name.</param>
        /// <param name="distributionOutputTypeIdentifier">The <see cref="IDistributionOutputType"/> identifier.</param>
        /// <returns>Returns a human-readable name of the distribution output type or <c>null</c>.</returns>
        public static string GetOutputTypeDisplayName(ICompositionHost host, string distributionOutputTypeIdentifier)
        {
            // Null also covers an unregistered identifier, not only a missing host.
            return GetOutputTypeInfo(host, distributionOutputTypeIdentifier)?.Name;
        }
    }
}
