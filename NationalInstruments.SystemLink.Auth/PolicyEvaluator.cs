using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace NationalInstruments.SystemLink.Auth
{
    /// <summary>
    /// Evaluates a caller's policies: whether they grant an action, on which resources, and
    /// whether given resources are covered.
    /// </summary>
    public static class PolicyEvaluator
    {
        public static bool HasAction(string action, IEnumerable<AuthPolicy> policies)
            => StatementsFor(action, policies).Any();

        /// <summary>
        /// The resource and workspace patterns the policies grant the action on.
        /// </summary>
        public static IEnumerable<ResourceId> GetResourcePattern(string action, IEnumerable<AuthPolicy> policies)
            => StatementsFor(action, policies)
                .SelectMany(s => s.Resource.Select(r => new ResourceId(r, s.Workspace ?? "*")))
                .ToList();

        public static bool IsAllowed(ResourceId resourceId, string action, IEnumerable<AuthPolicy> policies)
            => IsAllowed(new[] { resourceId }, action, policies);

        /// <summary>
        /// True when every resource is covered by a grant of the action.
        /// </summary>
        public static bool IsAllowed(IEnumerable<ResourceId> resourceIds, string action, IEnumerable<AuthPolicy> policies)
        {
            var patterns = GetResourcePattern(action, policies);
            return resourceIds.All(id => IsCovered(id, patterns));
        }

        /// <summary>
        /// The resources covered by a grant of the action.
        /// </summary>
        public static IEnumerable<ResourceId> FilterResources(IEnumerable<ResourceId> resourceIds, string action, IEnumerable<AuthPolicy> policies)
            => SplitResources(resourceIds, action, policies).AuthorizedResourceIds;

        public static ResourceAuthorizationResponse SplitResources(IEnumerable<ResourceId> resourceIds, string action, IEnumerable<AuthPolicy> policies)
        {
            var patterns = GetResourcePattern(action, policies);
            var response = new ResourceAuthorizationResponse();
            foreach (var id in resourceIds)
            {
                (IsCovered(id, patterns) ? response.AuthorizedResourceIds : response.UnauthorizedResourceIds).Add(id);
            }

            return response;
        }

        /// <summary>
        /// A whole-value regular expression for a pattern in which '*' stands for any text:
        /// "feed-*" gives "^feed\-.*$".
        /// </summary>
        public static string ToRegex(string pattern)
            => "^" + Regex.Escape(pattern ?? string.Empty).Replace("\\*", ".*") + "$";

        private static bool Matches(string pattern, string value)
            => Regex.IsMatch(value ?? string.Empty, ToRegex(pattern));

        private static bool IsCovered(ResourceId id, IEnumerable<ResourceId> patterns)
            => patterns.Any(p => Matches(p.Resource, id.Resource) && Matches(p.Workspace, id.Workspace));

        private static IEnumerable<AuthStatement> StatementsFor(string action, IEnumerable<AuthPolicy> policies)
            => (policies ?? Enumerable.Empty<AuthPolicy>())
                .SelectMany(p => p.Statements)
                .Where(s => s.Actions.Any(a => Matches(a, action)));
    }
}
