using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SystemLink.Auth
{
    /// <summary>
    /// A set of grants: each statement allows its actions on its resources in its workspace.
    /// Actions, resources and workspaces may hold '*' wildcards ("feed:*", "*").
    /// </summary>
    public class AuthPolicy
    {
        /// <summary>
        /// Every action on every resource in every workspace; the service's own jobs use it to
        /// read what they have already authorized.
        /// </summary>
        public static readonly AuthPolicy AdminPolicyInfo = new AuthPolicy
        {
            Statements = { new AuthStatement { Actions = { "*" }, Resource = { "*" }, Workspace = "*" } }
        };

        public AuthPolicy()
        {
        }

        public AuthPolicy(IEnumerable<AuthStatement> statements)
        {
            Statements = statements.ToList();
        }

        public List<AuthStatement> Statements { get; set; } = new List<AuthStatement>();
    }

    public class AuthStatement
    {
        public AuthStatement()
        {
        }

        public AuthStatement(IEnumerable<string> actions, IEnumerable<string> resource, string workspace)
        {
            Actions = actions.ToList();
            Resource = resource.ToList();
            Workspace = workspace;
        }

        public List<string> Actions { get; set; } = new List<string>();

        public List<string> Resource { get; set; } = new List<string>();

        public string Workspace { get; set; }
    }

    /// <summary>
    /// A resource by name in a workspace, or a pattern of them; equal when both are.
    /// </summary>
    public class ResourceId : IEquatable<ResourceId>
    {
        public ResourceId(string resource, string workspace)
        {
            Resource = resource;
            Workspace = workspace;
        }

        public string Resource { get; }

        public string Workspace { get; }

        public bool Equals(ResourceId other) => other is not null && Resource == other.Resource && Workspace == other.Workspace;

        public override bool Equals(object obj) => Equals(obj as ResourceId);

        public override int GetHashCode() => HashCode.Combine(Resource, Workspace);
    }

    public class ResourceAuthorizationResponse
    {
        public ResourceAuthorizationResponse()
        {
        }

        public ResourceAuthorizationResponse(IEnumerable<ResourceId> authorizedResourceIds, IEnumerable<ResourceId> unauthorizedResourceIds)
        {
            AuthorizedResourceIds.AddRange(authorizedResourceIds);
            UnauthorizedResourceIds.AddRange(unauthorizedResourceIds);
        }

        public List<ResourceId> AuthorizedResourceIds { get; } = new List<ResourceId>();

        public List<ResourceId> UnauthorizedResourceIds { get; } = new List<ResourceId>();
    }
}
