using JetBrains.Annotations;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Extension methods related to <see cref="Component.SourceModel.Component"/> have been added
    /// to support APIs in .NET Frameworks that are within the scope of the Components Editor feature.
    /// </summary>
    public static class ComponentElementExtensions
    {
        /// <summary>
        /// Get the envoy to the component definition that is owning the component element.
        /// If none exists (for instance, when the element is part of an inactive alternative),
        /// it returns <see langword="null"/>.
        /// </summary>
        /// <returns>The envoy to the owning component definition.</returns>
        public static Envoy GetOwningComponentDefinitionEnvoy(this Element element)
        {
            // Starts from the referencing envoy, so an element that is itself a component
            // definition envoy is not returned as its own owner unless its referencing envoy is
            // one.
            return element?.ElementServices.ReferencingEnvoy.GetSelfOrOwningComponentDefinitionEnvoy();
        }

        /// <summary>
        /// Gets the envoy to the component definition that is the context of the specified element (self),
        /// or owning the component element. If none exists (for instance,
        /// when the element is part of an inactive alternative), it returns <see langword="null"/>.
        /// </summary>
        /// <returns>The envoy to the component definition.</returns>
        public static Envoy GetSelfOrOwningComponentDefinitionEnvoy(this Element element)
        {
            // A null element gives null instead of throwing.
            return element == null ? null : GetSelfOrOwningComponentDefinitionEnvoyCore(element);
        }

        /// <summary>
        /// Get the component definition that is either the context of the specified element (self),
        /// or owning the component element. If none exists (for instance,
        /// when the element is part of an inactive alternative), it returns <see langword="null"/>.
        /// </summary>
        /// <returns>The owning component definition.</returns>
        public static ComponentDefinition GetSelfOrOwningComponentDefinition(this Element element)
        {
            var envoy = element.GetSelfOrOwningComponentDefinitionEnvoy();
            // Null comes back when no owning envoy is found, as for an element in an inactive
            // alternative.
            return envoy?.GetAssociatedComponentDefinition();
        }

        /// <summary>
        /// Searches the element and its ancestors for the owning component definition envoy.
        /// </summary>
        /// <returns>The envoy to the owning component definition.</returns>
        private static Envoy GetSelfOrOwningComponentDefinitionEnvoyCore(Element element)
        {
            // An envoy starts the search with itself; any other element starts from its
            // referencing envoy, so a definition envoy passed in is its own answer.
            var envoy = element as Envoy ?? element?.ElementServices?.ReferencingEnvoy;

            // The walk ends at the first component definition envoy, or at null when the chain
            // runs out, which is how the public methods return null.
            while (envoy != null && !envoy.IsComponentDefinitionEnvoy())
            {
                // Since we're dealing with an incomplete item, we can't assume the element is directly owned by the
                // component (it could be member of an incomplete item). Search up the ancestral chain instead.
                envoy = envoy.ElementServices.ReferencingEnvoy;
            }

            return envoy;
        }
    }
}
