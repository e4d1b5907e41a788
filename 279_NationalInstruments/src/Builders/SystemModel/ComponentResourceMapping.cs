using NationalInstruments.SharedResourceCollections.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Collections.Immutable;
using System.Linq;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.SystemModel.Envoys;
using NationalInstruments.MocCommon.Components.SourceModel;

namespace NationalInstruments.Builders.SystemModel
{
	/// <summary>
	/// Represents a collection of mapped content added to the scope of a component.
	/// </summary>
	public class ComponentResourceMapping : IResourceMapping
	{
		/// <summary>
		/// Try to resolve the content that should be shared in context from the specified target scope.
		/// </summary>
		/// <param name="targetScope">from which a resource should be determined</param>
		/// <param name="resourceToCheck">content existing in our scope that should be compared</param>
		/// <param name="mappedContent">cross scope mapped content</param>
		/// <returns><c>True</c> if the resource mapping contained an entry for the specific envoy and there was content mapped</returns>
		public bool TryGetMappedContent(IQualifiedScope targetScope, ISystemModelContent resourceToCheck, out ISystemModelContent mappedContent)
		{
			// Cleared first so every early false return leaves the out value null.
			mappedContent = null;

			// Either of these can be null; the fallback below then looks for the component in the
			// mirrored scope.
			var envoy = resourceToCheck.GetAssociatedEnvoy();
			var componentEnvoy = envoy?.GetOwningComponentDefinitionEnvoy();
			var componentContent = componentEnvoy?.GetAssociatedContent();

			// We need to check the component hierarchy for a resource mapping. First, follow the hierarchy upwards
			// on the origin scope.
			if (componentContent == null)
			{
				// Try to find an instance of the envoy from the origin scope in the proper scope
				var localScope = componentEnvoy?.GetOwningBuildSpecificationScope().MirroredScope;
				// Without a mirrored build specification scope there is nowhere else to look for
				// the component, so no mapping can apply.
				if (localScope == null)
				{
					return false;
				}

				// Picks the first linked envoy whose build specification scope is the mirrored
				// scope; any later matches are ignored.
				var candidateEnvoy = componentEnvoy?.LinkedEnvoys.FirstOrDefault(
					envoy => envoy.GetOwningBuildSpecificationScope() == localScope);
				if (candidateEnvoy != null)
				{
					componentContent = candidateEnvoy.GetAssociatedContent();
				}
				else
				{
					return false;
				}
			}

			// A component with no stored mappings has nothing to resolve, which is not treated as
			// an error.
			if (!componentContent.TryGetValue(ComponentSymbols.ResourceMappings,
				out IImmutableDictionary<QualifiedName, QualifiedName> resourceNameMapping))
			{
				return false;
			}

			// Generate the key for the resource mapping from the local envoy
			var resourceMappingName =
				envoy.MakeRelativeQualifiedName(envoy.GetOwningTrueTargetScope().Scope);

			// Use the resource mapping to obtain the mapped name of the resource
			// (relative to the component, within the owner target inheritor).
			if (!resourceNameMapping.TryGetValue(resourceMappingName, out QualifiedName mappedResourceName))
			{
				// Resources with no mapping entry are reported as unmapped rather than falling
				// back to their own name.
				return false;
			}

			// Now find the resource envoy that has the resolved mapping name
			var resourceEnvoy = targetScope.Resolve(mappedResourceName).FirstOrDefault();

			// The target scope may resolve the name to nothing, or to an envoy without content;
			// both count as failure.
			mappedContent = resourceEnvoy?.GetAssociatedContent();

			return mappedContent != null;
		}
	}
}
