/*
 * Keeps a two-way association between discovered resources and system model content, plus a list
 * of resources that currently have no content. A content maps to one (back end, resource) pair,
 * while a resource maps to a list of contents. AddNewAssociation, UpdateExistingAssociation and
 * RemoveAssociation keep both dictionaries in step, and move a resource into or out of the
 * unassociated list as its content list fills or empties. The Get and TryGet lookups return null
 * or an empty sequence instead of throwing when content is null or not found.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemManagement
{
    internal sealed class ResourceAssociationMap : IReadOnlyResourceAssociationMap
    {
        /// <summary>
        /// A resource key exists here only while its list holds at least one content, because
        /// RemoveAssociation drops the key when the list empties. IsResourceAssociated depends on
        /// that.
        /// </summary>
        private readonly IDictionary<IDiscoveryResource, List<ISystemModelContent>> _resourceToContentsMap = new Dictionary<IDiscoveryResource, List<ISystemModelContent>>();

        /// <summary>
        /// Inverse of the map above. It also stores the back end, so that lookups and
        /// re-association can check that a content belongs to a given back end.
        /// </summary>
        private readonly IDictionary<ISystemModelContent, (IDiscoveryBackEnd backEnd, IDiscoveryResource resource)> _contentToResourceMap = new Dictionary<ISystemModelContent, (IDiscoveryBackEnd backEnd, IDiscoveryResource resource)>();

        /// <summary>
        /// A list rather than a dictionary, so entries keep their insertion order.
        /// AddUnassociatedResource keeps at most one entry per resource.
        /// </summary>
        private readonly List<(IDiscoveryBackEnd backEnd, IDiscoveryResource resource, UnassociatedResourceReason reason)>
            _unassociatedResources = new List<(IDiscoveryBackEnd backEnd, IDiscoveryResource resource, UnassociatedResourceReason reason)>();

        public IReadOnlyList<(IDiscoveryBackEnd backEnd, IDiscoveryResource resource, UnassociatedResourceReason reason)>
            UnassociatedResources => _unassociatedResources;

        public bool IsResourceAssociated(IDiscoveryResource resource)
        {
            return _resourceToContentsMap.ContainsKey(resource);
        }

        public bool IsContentAssociated(ISystemModelContent content)
        {
            return _contentToResourceMap.ContainsKey(content);
        }

        public IEnumerable<ISystemModelContent> GetAssociatedContents(IDiscoveryResource resource)
        {
            if (resource == null || !_resourceToContentsMap.TryGetValue(resource, out var value))
            {
                return Enumerable.Empty<ISystemModelContent>();
            }

            // The stored list itself is handed out, not a copy, so the caller sees later additions
            // and removals for this resource.
            IEnumerable<ISystemModelContent> result = value;
            return result;
        }

        public IDiscoveryResource GetAssociatedResource(ISystemModelContent content)
        {
            TryGetAssociatedResource(content, out _, out var resource);
            return resource;
        }

        public IDiscoveryResource GetAssociatedResourceForBackEnd(ISystemModelContent content, IDiscoveryBackEnd backEnd)
        {
            // Compares references. For example, if content is associated with back end A and B is
            // passed, the result is null even though a resource exists.
            if (TryGetAssociatedResource(content, out var actualBackEnd, out var resource) && (object)backEnd == actualBackEnd)
            {
                return resource;
            }

            return null;
        }

        public bool TryGetAssociatedResource(ISystemModelContent content, out IDiscoveryBackEnd backEnd, out IDiscoveryResource resource)
        {
            if (content == null)
            {
                backEnd = null;
                resource = null;
                return false;
            }

            var result = _contentToResourceMap.TryGetValue(content, out var value);
            (backEnd, resource) = value;
            return result;
        }

        public void MarkNewResourcesAsUnassociated(IDiscoveryBackEnd backEnd, IEnumerable<IDiscoveryResource> resources)
        {
            // Skips resources that already have content. A resource already in the unassociated
            // list has its entry replaced with this back end and ConnectedNoContent.
            foreach (var item in resources.Where((IDiscoveryResource r) => !IsResourceAssociated(r)))
            {
                AddUnassociatedResource(backEnd, item, UnassociatedResourceReason.ConnectedNoContent);
            }
        }

        public void AddUnassociatedResource(IDiscoveryBackEnd backEnd, IDiscoveryResource resource, UnassociatedResourceReason reason)
        {
            // Matches by resource reference. Replacing in place keeps the entry's position in the
            // list and avoids a duplicate.
            var num = _unassociatedResources.FindIndex(((IDiscoveryBackEnd backEnd, IDiscoveryResource resource, UnassociatedResourceReason reason) x) => x.resource == resource);
            if (num >= 0)
            {
                _unassociatedResources[num] = (backEnd, resource, reason);
            }
            else
            {
                _unassociatedResources.Add((backEnd, resource, reason));
            }
        }

        public void RemoveUnassociatedResource(IDiscoveryResource resource)
        {
            _unassociatedResources.RemoveAll(((IDiscoveryBackEnd backEnd, IDiscoveryResource resource, UnassociatedResourceReason reason) x) => x.resource == resource);
        }

        public void AddNewAssociation(ISystemModelContent content, IDiscoveryBackEnd backEnd, IDiscoveryResource resource)
        {
            // Dictionary.Add throws if the content is already associated. Because this runs first,
            // such a failure leaves both maps unchanged.
            _contentToResourceMap.Add(content, (backEnd, resource));
            if (!_resourceToContentsMap.TryGetValue(resource, out var value))
            {
                value = new List<ISystemModelContent>();
                _resourceToContentsMap[resource] = value;
            }

            value.Add(content);
            // The resource now has content, so it must no longer be listed as unassociated.
            RemoveUnassociatedResource(resource);
        }

        public void UpdateExistingAssociation(ISystemModelContent existingContent, IDiscoveryBackEnd backEnd, IDiscoveryResource newResource)
        {
            if (!TryGetAssociatedResource(existingContent, out var actualBackEnd, out var existingResource))
            {
                throw new ArgumentException("Existing content association not found.");
            }

            if (!((object)backEnd == actualBackEnd))
            {
                throw new ArgumentException("Cannot re-associate content with a resource from a different back end.");
            }

            if ((object)newResource == existingResource)
            {
                return;
            }

            // Moves every content on the old resource, not only existingContent. For example, if A
            // and B both target R1, updating A to R2 moves both to R2. The entries are removed
            // from the content map first because AddNewAssociation uses Add, which would throw on
            // the existing keys.
            var list = _resourceToContentsMap[existingResource];
            _resourceToContentsMap.Remove(existingResource);
            foreach (var item in list)
            {
                _contentToResourceMap.Remove(item);
            }

            // The old resource is left with no content, so it becomes unassociated.
            AddUnassociatedResource(backEnd, existingResource, UnassociatedResourceReason.ConnectedNoContent);
            foreach (var item2 in list)
            {
                AddNewAssociation(item2, backEnd, newResource);
            }
        }

        public bool RemoveAssociation(ISystemModelContent content)
        {
            if (!TryGetAssociatedResource(content, out var backEnd, out var resource))
            {
                return false;
            }

            var flag = _resourceToContentsMap.TryGetValue(resource, out var value);
            Log.Assert(662975119u, flag, "Content was associated with the resource but the resource was not associated with the content.");
            _contentToResourceMap.Remove(content);
            value.Remove(content);
            // Only when the last content is gone does the resource key go away. This keeps the
            // rule that a present key means a non-empty list, and marks the resource as
            // unassociated.
            if (!value.Any())
            {
                _resourceToContentsMap.Remove(resource);
                AddUnassociatedResource(backEnd, resource, UnassociatedResourceReason.ConnectedNoContent);
            }

            return true;
        }

        public void Clear()
        {
            _contentToResourceMap.Clear();
            _resourceToContentsMap.Clear();
            _unassociatedResources.Clear();
        }
    }
}
