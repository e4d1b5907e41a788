using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Utilities for gll interface.
    /// </summary>
    public static class GllInterfaceUtilities
    {
        /// <summary>
        /// Gets the nearest ancestor envoy to provide a binary interface definition; null if the element is shared source or has no parents.
        /// </summary>
        public static Envoy? GetOwningGllInterfaceDefinitionEnvoy(this Element element)
            => element?
            .GetAncestors()
            .OfType<Envoy>()
            .FirstOrDefault(ReferencesGllInterfaceDefinition);

        /// <summary>
        /// Gets the closest owner of the element (includeing ifself) to provide a binary interface definition; null if the element is shared source or has no parents.
        /// </summary>
        public static Envoy? GetSelfOrOwningGllInterfaceDefinitionEnvoy(this Element element)
        {
            // Unlike GetOwningGllInterfaceDefinitionEnvoy, this tests the element itself first, so
            // an element that is itself a binary definition envoy returns itself. A null element
            // returns null.
            return element?
                .GetSelfAndAncestors()
                .OfType<Envoy>()
                .FirstOrDefault(ReferencesGllInterfaceDefinition);
        }

        /// <summary>
        /// Both lookups above use this test, so only envoys whose model definition type matches
        /// BinaryComponentDefinition count as owners.
        /// </summary>
        internal static bool ReferencesGllInterfaceDefinition(this Envoy envoy) => envoy?.ModelDefinitionType == "BinaryComponentDefinition";
    }
}
