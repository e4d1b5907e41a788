using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SystemLink.Auth
{
    /// <summary>
    /// Outcome of authenticating a request. OK is the status of a caller authenticated in an
    /// organization, the only one whose user, organization, workspaces and policies are set.
    /// </summary>
    public enum AuthStatus
    {
        UNAUTHENTICATED,
        AUTHENTICATED,
        AUTHENTICATED_WITH_ORG,
        OK = AUTHENTICATED_WITH_ORG
    }

    public class User
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string Login { get; set; }

        /// <summary>
        /// The user's id in the maker's user accounts, for accounts that have no login here.
        /// </summary>
        public string NiuaId { get; set; }
    }

    public class Org
    {
        public string Id { get; set; }

        public string Name { get; set; }
    }

    public class WorkspaceDefinition
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public bool Enabled { get; set; }

        /// <summary>
        /// The organization's default workspace, where resources go when a request names none.
        /// </summary>
        public bool Default { get; set; }
    }

    /// <summary>
    /// An organization with its workspaces, as the user services return it.
    /// </summary>
    public class OrgResponse : Org
    {
        public List<WorkspaceDefinition> Workspaces { get; set; } = new List<WorkspaceDefinition>();
    }

    public class AuthResult
    {
        private AuthResult(AuthStatus status, User user, Org org, IEnumerable<WorkspaceDefinition> workspaces, IEnumerable<AuthPolicy> policies)
        {
            Status = status;
            User = user;
            Org = org;
            Workspaces = workspaces?.ToList() ?? new List<WorkspaceDefinition>();
            Policies = policies?.ToList() ?? new List<AuthPolicy>();
        }

        public AuthStatus Status { get; }

        public User User { get; }

        public Org Org { get; }

        public IReadOnlyList<WorkspaceDefinition> Workspaces { get; }

        public IReadOnlyList<AuthPolicy> Policies { get; }

        public WorkspaceDefinition DefaultWorkspace => Workspaces.FirstOrDefault(w => w.Default);

        /// <summary>
        /// The caller's workspace with this id, or null when the caller has none such.
        /// </summary>
        public WorkspaceDefinition GetWorkspace(string workspaceId) => Workspaces.FirstOrDefault(w => w.Id == workspaceId);

        public static AuthResult CreateSuccess(User user, Org org, IEnumerable<WorkspaceDefinition> workspaces, IEnumerable<AuthPolicy> policies)
            => new AuthResult(AuthStatus.OK, user, org, workspaces, policies);

        /// <summary>
        /// A caller the user services know, acting in no organization.
        /// </summary>
        public static AuthResult CreateAuthenticated(User user) => new AuthResult(AuthStatus.AUTHENTICATED, user, null, null, null);

        public static AuthResult CreateUnauthenticated() => new AuthResult(AuthStatus.UNAUTHENTICATED, null, null, null, null);
    }
}
