using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Utilities for use with GLL Interface elements.
    /// </summary>
    public static class GllInterfaceUtilities
    {
        /// <summary>
        /// Get the Envoy containing the defining <see cref="BinaryComponentDefinition"/>,
        /// if the <paramref name="element"/> is configured to be included in a GLL interface definition.
        /// </summary>
        public static Envoy GetOwningGllInterfaceDefinitionEnvoy(this Element element)
        {
            // The search starts above the element itself and returns the first matching Envoy in
            // GetAncestors order. It returns null for a null element or when nothing matches.
            return element?.GetAncestors().OfType<Envoy>().FirstOrDefault(ReferencesGllInterfaceDefinition);
        }

        /// <summary>
        /// Returns the <paramref name="element"/> passed, if it is configured as a GLL interface definition.
        /// Otherwise, gets the Envoy containing the defining <see cref="BinaryComponentDefinition"/>,
        /// if the <paramref name="element"/> is configured to be included in a GLL interface definition.
        /// </summary>
        public static Envoy GetSelfOrOwningGllInterfaceDefinitionEnvoy(this Element element)
        {
            // Same search as above, except that the element itself is considered too.
            return element?.GetSelfAndAncestors().OfType<Envoy>().FirstOrDefault(ReferencesGllInterfaceDefinition);
        }

        /// <summary>
        /// Indicates whether this envoy refers to a GLL interface definition.
        /// </summary>
        internal static bool ReferencesGllInterfaceDefinition(this Envoy envoy)
        {
            // The match on the definition type name is exact and case-sensitive. A null envoy
            // yields false.
            return envoy != null &&
                   envoy.ModelDefinitionType == "BinaryComponentDefinition";
        }
    }
}
