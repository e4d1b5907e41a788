using NationalInstruments.Composition;
using NationalInstruments.Linking;
using NationalInstruments.SharedResourceCollections.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel.Envoys;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SharedResourceCollections.SourceModel
{
    /// <summary>
    /// Utility methods and extension methods for the Shared Resource Collection module.
    /// </summary>
    public static class SharedResourceCollectionUtilities
    {
        /// <summary>
        /// Finds the <see cref="ISystemModelContent"/> from Shared Resource Collection that should be mapped from
        /// the given targetProcess. This is determined by collecting the <see cref="IResourceMapping"/>s on the resource
        /// and its ancestors and asking the first one for the mapped content. If that yields nothing, the first
        /// choice of the resource's <see cref="ResourceMappingFilter"/> is used.
        /// </summary>
        public static ISystemModelContent? FindMappedContent(IProcess targetProcess, ISystemModelContent resourceToMap)
        {
            // Content that is not attached to a tree cannot be resolved through ancestors or
            // envoys, so nothing is mapped.
            if (!targetProcess.IsRooted() || !resourceToMap.IsRooted())
            {
                return null;
            }

            // Only the nearest mapping on the resource or its ancestors is consulted; later ones
            // are ignored even if the first one fails.
            IResourceMapping? firstResourceMapping = resourceToMap.SelfAndAncestorContent.SelectMany(x => x.QueryService<IResourceMapping>()).FirstOrDefault();
            if (firstResourceMapping != null)
            {
                IQualifiedScope? conduit = targetProcess
                    .GetAssociatedEnvoy() as IQualifiedScope;
                if (firstResourceMapping.TryGetMappedContent(conduit, resourceToMap, out ISystemModelContent? mappedToContent))
                {
                    return mappedToContent;
                }
            }

            // Fallback applies when there is no mapping or the mapping produced nothing; the
            // filter is looked up on the resource itself, not on its ancestors.
            ResourceMappingFilter? firstResourceMappingFilter = resourceToMap.QueryService<ResourceMappingFilter>().FirstOrDefault();
            if (firstResourceMappingFilter == null)
            {
                return null;
            }

            return firstResourceMappingFilter.FilterMappingChoices(targetProcess, resourceToMap).FirstOrDefault();
        }

        /// <summary>
        /// Gets all SRC resources in the given SRC project item.
        /// </summary>
        public static IEnumerable<ISystemModelContent> GetAllResources(Envoy resourceCollectionEnvoy)
        {
            // The cast throws if the envoy's definition is not a SharedResourceCollection. ToArray
            // materializes the processes so callers get a snapshot.
            return ((SharedResourceCollection)resourceCollectionEnvoy.ReferenceDefinition).SystemModelFacade.RootTree.DescendantProcesses.ToArray();
        }

        /// <summary>
        /// Gets the allowable kinds for adoption into a SRC.
        /// </summary>
        public static IEnumerable<KindInfo> GetSharedResourceAdoptableKinds(this ICompositionHost host)
        {
            var curator = host.GetSharedExportedValue<ICurator>();
            KindInfo kind = curator.GetKind<SharedResourceKind>();
            // Returns the kinds whose catalog metadata matches the shared resource kind.
            return curator.Catalog.GetMetadata(((KindInfo)kind).ToEnumerable()).Select(metadata => metadata.Value.Kind);
        }

        /// <summary>
        /// Gets the associated target process of the resource
        /// </summary>
        public static IProcess? GetAssociatedTargetProcess(ISystemModelContent content)
        {
            Envoy? owningEnvoy = GetOwningSharedResourceCollectionEnvoy(content);
            // Each step propagates null, so a resource outside a collection, or one without a
            // target scope, yields null instead of throwing.
            ITargetScopeService? targetScope = owningEnvoy == null ? null : TargetScopeServiceHelpers.GetOwningTrueTargetScope(owningEnvoy);
            ISystemModelContent? associatedContent = targetScope == null ? null : EnvoyManagementUtilities.GetAssociatedContent(((IQualifiedScopeService)targetScope).Envoy);

            // Null when the associated content is not a process.
            return associatedContent as IProcess;
        }

        /// <summary>
        /// Gets the <see cref="Envoy"/> which represents the SRC that
        /// owns the given <see cref="ISystemModelContent"/>.
        /// </summary>
        private static Envoy? GetOwningSharedResourceCollectionEnvoy(ISystemModelContent content)
        {
            // Null when the content's definition is not a collection, for example a resource on an
            // ordinary diagram.
            return (((Element)content).Definition as SharedResourceCollection)?.ReferencingEnvoy;
        }


        /// <summary>
        /// Gets the relative path in the <see cref="ProjectItem"/> the given <see cref="Envoy"/> represents. This path
        /// should be used as a prefix when merging SRC resources into the system diagram.
        /// </summary>
        public static string GetMergeItemPrefixForSharedResource(Envoy? resourceEnvoy)
        {
            Envoy? sharedResourceCollectionEnvoy = resourceEnvoy?.EnvoyManager.ReferencingEnvoy;

            // A resource with no referencing envoy gets no prefix, so an empty string is returned.
            if (sharedResourceCollectionEnvoy is null)
            {
                return string.Empty;
            }

            if (!IsSharedResourceCollectionDocument(sharedResourceCollectionEnvoy))
            {
                // A referencing envoy of any other document type is a caller error rather than an
                // empty prefix.
                throw new ArgumentException("Envoy must reference a resource own by a shared resource collection.", nameof(resourceEnvoy));
            }

            return sharedResourceCollectionEnvoy.MakeRelativeDependencyName().ToUserVisibleString();
        }

        /// <summary>
        /// Returns whether the given envoy represents a Shared Resource Collection
        /// </summary>
        public static bool IsSharedResourceCollectionDocument(this Envoy envoy)
        {
            // The check compares only the model definition type keyword, not the definition
            // object.
            return envoy.ModelDefinitionType == SharedResourceCollection.ModelDefinitionTypeKeyword;
        }

        /// <summary>
        /// Returns whether the given envoyInformation represents a Shared Resource Collection
        /// </summary>
        public static bool IsSharedResourceCollectionDocument(this EnvoyInformation envoyInformation)
        {
            return envoyInformation.ModelDefinitionType == SharedResourceCollection.ModelDefinitionTypeKeyword;
        }

    }
}
