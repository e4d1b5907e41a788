using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.Design
{
    /// <summary>
    /// Helper methods for <see cref="ITargetConfigurationOptions"/> which will be comosed for each product if present
    /// </summary>
    public static class TargetConfigurationOptionsExtensions
    {
        /// <summary>
        /// Returns True if target configuration is allowed for this product
        /// </summary>
        /// <param name="host">Composition Host.</param>
        /// <returns>True if target configuration is enabled or no options are configured; false otherwise.</returns>
        public static bool IsTargetConfigurationAllowed(this ICompositionHost host)
        {
            // The feature set is required; only the target configuration options are optional.
            var features = host.GetSharedExportedValue<IApplicationFeatureSet>();
            var options = features.QueryService<ITargetConfigurationOptions>().FirstOrDefault();

            // With no options exported, configuration stays allowed, so products opt out rather
            // than opt in.
            return options?.TargetConfigurationEnabled ?? true;
        }
    }
}
