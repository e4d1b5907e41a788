using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The add-on locations of a host and the copy of a host that builds apart from it. Written new (declared in no
    /// part): 259/390's package locator and package references look for installed add-ons, and their distribution build
    /// scripts a temporary project in a clone of the host.
    /// </summary>
    public static class CompositionHostAddonExtensions
    {
        /// <summary>
        /// Gets the folders add-ons are installed in: the root folders of the host's component locations (the package
        /// locator indexes each by its root path).
        /// </summary>
        /// <param name="host">The host.</param>
        /// <returns>The folders, each once.</returns>
        public static IEnumerable<string> GetAddonLocations(this ICompositionHost host)
        {
            return host.ComponentDirectories
                .Select(location => location.RootPath)
                .Where(path => !string.IsNullOrEmpty(path))
                .Distinct(System.StringComparer.OrdinalIgnoreCase)
                .ToList();
        }

        /// <summary>
        /// Makes a clone of the host (<see cref="ICompositionHost.CreateClone"/>) that has the host's application feature
        /// set: a clone composes the same components, but the feature set is composed into a host by its application, so
        /// it is handed on to the clone when the clone has none.
        /// </summary>
        /// <param name="host">The host.</param>
        /// <returns>The clone; the caller disposes it.</returns>
        public static ICompositionHost CreateCloneWithFeatureSet(this ICompositionHost host)
        {
            var clone = host.CreateClone();
            var featureSet = host.GetSharedExportedValueOrDefault<IApplicationFeatureSet>();
            if (featureSet != null && clone.GetSharedExportedValueOrDefault<IApplicationFeatureSet>() == null)
            {
                var batch = new CompositionBatch();
                batch.AddExportedValue(featureSet);
                clone.Compose(batch);
            }
            return clone;
        }
    }
}
