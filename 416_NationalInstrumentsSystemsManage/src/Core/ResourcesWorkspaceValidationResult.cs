/*
 * Holds resources sorted into three groups by workspace status: valid, disabled or unknown.
 */
using System.Collections.Generic;
using NationalInstruments.SystemLink.Auth;

#nullable enable

namespace NationalInstruments.SystemsManagementService.WebApi.Core
{
    internal class ResourcesWorkspaceValidationResult
    {
        /// <summary>
        /// Every list starts empty, so a result in which nothing was sorted can still be enumerated
        /// without null checks. The setters can replace the lists.
        /// </summary>
        internal ResourcesWorkspaceValidationResult()
        {
            ResourcesWithDisabledWorkspace = new List<ResourceId>();
            ResourcesWithUnknownWorkspace = new List<ResourceId>();
            ValidResources = new List<ResourceId>();
        }

        internal IEnumerable<ResourceId> ResourcesWithDisabledWorkspace
        {
            get;
            set;
        }

        internal IEnumerable<ResourceId> ResourcesWithUnknownWorkspace
        {
            get;
            set;
        }

        internal IEnumerable<ResourceId> ValidResources
        {
            get;
            set;
        }
    }
}
