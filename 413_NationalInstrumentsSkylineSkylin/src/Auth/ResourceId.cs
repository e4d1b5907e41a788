using System;
using System.Collections.Generic;

namespace NationalInstruments.Skyline.SkylineUtilities.Auth
{
    /// <summary>
    /// A resource by name in a workspace, or a pattern of them ('*' wildcards); equal when both
    /// parts are.
    /// </summary>
    public sealed class ResourceId : IEquatable<ResourceId>
    {
        public ResourceId(string resource, string workspace)
        {
            Resource = resource;
            Workspace = workspace;
        }

        public string Resource { get; }

        public string Workspace { get; }

        public bool Equals(ResourceId other) => other != null && Resource == other.Resource && Workspace == other.Workspace;

        public override bool Equals(object obj) => Equals(obj as ResourceId);

        public override int GetHashCode() => ((Resource?.GetHashCode() ?? 0) * 397) ^ (Workspace?.GetHashCode() ?? 0);
    }

    /// <summary>
    /// The resources of a request split into those the caller's policies allow and those they
    /// refuse.
    /// </summary>
    public sealed class ResourceAuthorizationResponse
    {
        public ResourceAuthorizationResponse(IEnumerable<ResourceId> authorizedResourceIds, IEnumerable<ResourceId> unauthorizedResourceIds)
        {
            AuthorizedResourceIds = new List<ResourceId>(authorizedResourceIds);
            UnauthorizedResourceIds = new List<ResourceId>(unauthorizedResourceIds);
        }

        public List<ResourceId> AuthorizedResourceIds { get; }

        public List<ResourceId> UnauthorizedResourceIds { get; }
    }
}
