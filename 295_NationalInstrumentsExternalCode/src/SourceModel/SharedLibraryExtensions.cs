using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.ExternalCode.SourceModel
{
    /// <summary>
    /// Extension methods for <see cref="SharedLibraryDefinition"/>.
    /// </summary>
    internal static class SharedLibraryExtensions 
    {
        /// <summary>
        /// Gets the shared library definition from its envoy.
        /// </summary>
        /// <param name="envoy">The envoy to retrieve the library from.</param>
        /// <returns>The shared library definition instance.</returns>
        public static SharedLibraryDefinition GetLibraryFromEnvoy(this Envoy envoy)
        {
            // The cast is direct, so an envoy whose definition is not a SharedLibraryDefinition
            // throws InvalidCastException.
            return (SharedLibraryDefinition)envoy.ReferenceDefinition;
        }
    }
}
