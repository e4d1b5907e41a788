/*
 * Describes the outcome of authenticating a token: a status, plus the user, org, workspaces and
 * policies on success, or a reason on failure. Instances are built only through three factory
 * methods, which fix the status and fill the unused parts with nulls or empty arrays. The private
 * constructor copies both sequences into lists, so later changes to the caller's collections don't
 * show through. Equality and hashing cover every field, with workspaces and policies compared in
 * order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Skyline.MessageBus.Auth
{
    public class AuthResult
    {
        public string FailureReason { get; }

        public IEnumerable<AuthPolicy> Policies { get; }

        public AuthStatus Status { get; }

        public AuthUser User { get; }

        public AuthOrg Org { get; }

        public IEnumerable<AuthWorkspace> Workspaces { get; }

        /// <summary>
        /// Null when no workspace is flagged as default. If several are flagged, the first in
        /// stored order wins.
        /// </summary>
        public AuthWorkspace DefaultWorkspace => Workspaces.FirstOrDefault(w => w.IsDefault);

        private AuthResult(
            AuthStatus status,
            AuthUser user,
            AuthOrg org,
            IEnumerable<AuthWorkspace> workspaces,
            IEnumerable<AuthPolicy> policies,
            string failureReason)
        {
            Status = status;
            User = user;
            Org = org;
            // ToList throws on a null source, so every factory passes either a checked argument or
            // an empty array here.
            Workspaces = workspaces.ToList();
            Policies = policies.ToList();
            FailureReason = failureReason;
        }

        public static AuthResult CreateEmpty()
        {
            // An empty result reports Authorized while carrying no user or org, so Status alone
            // cannot tell it apart from a real success.
            return new AuthResult(AuthStatus.Authorized, null, null, Array.Empty<AuthWorkspace>(), Array.Empty<AuthPolicy>(), null);
        }

        public static AuthResult CreateSuccess(AuthUser user, AuthOrg org, IEnumerable<AuthWorkspace> workspaces, IEnumerable<AuthPolicy> policies)
        {
            if (user == null) { throw new ArgumentNullException(nameof(user)); }
            if (org == null) { throw new ArgumentNullException(nameof(org)); }
            if (workspaces == null) { throw new ArgumentNullException(nameof(workspaces)); }
            if (policies == null) { throw new ArgumentNullException(nameof(policies)); }

            return new AuthResult(AuthStatus.Authorized, user, org, workspaces, policies, null);
        }

        public static AuthResult CreateFailure(string reason)
        {
            // An empty reason is rejected as well, still with ArgumentNullException.
            if (string.IsNullOrEmpty(reason)) { throw new ArgumentNullException(nameof(reason)); }

            return new AuthResult(AuthStatus.UnAuth, null, null, Array.Empty<AuthWorkspace>(), Array.Empty<AuthPolicy>(), reason);
        }

        /// <summary>
        /// Matches ids exactly and case-sensitively. It returns null when no workspace matches, and
        /// the first match if ids repeat.
        /// </summary>
        public AuthWorkspace GetWorkspace(string id) => Workspaces.FirstOrDefault(w => w.Id == id);

        public override bool Equals(object obj)
        {
            // Identical workspaces or policies in a different order make two results unequal.
            return obj is AuthResult result &&
                   Status == result.Status &&
                   EqualityComparer<AuthUser>.Default.Equals(User, result.User) &&
                   EqualityComparer<AuthOrg>.Default.Equals(Org, result.Org) &&
                   Workspaces.SequenceEqual(result.Workspaces) &&
                   Policies.SequenceEqual(result.Policies) &&
                   FailureReason == result.FailureReason;
        }

        public override int GetHashCode()
        {
            // Folds each field with multiply-and-add. Every field that Equals compares feeds in,
            // so equal results hash alike, and sequence order affects the hash just as it affects
            // Equals.
            var hashCode = -1784974699;
            hashCode = hashCode * -1521134295 + Status.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<AuthUser>.Default.GetHashCode(User);
            hashCode = hashCode * -1521134295 + EqualityComparer<AuthOrg>.Default.GetHashCode(Org);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(FailureReason);
            foreach (var workspace in Workspaces)
            {
                hashCode = hashCode * -1521134295 + EqualityComparer<AuthWorkspace>.Default.GetHashCode(workspace);
            }
            foreach (var policy in Policies)
            {
                hashCode = hashCode * -1521134295 + EqualityComparer<AuthPolicy>.Default.GetHashCode(policy);
            }
            return hashCode;
        }
    }
}
