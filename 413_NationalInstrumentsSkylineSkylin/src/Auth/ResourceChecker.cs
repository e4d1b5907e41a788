using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Auth;

namespace NationalInstruments.Skyline.SkylineUtilities.Auth
{
    /// <summary>
    /// Checks resources against the policies a signed-in caller holds in its enabled workspaces,
    /// for one action.
    /// </summary>
    internal sealed class ResourceChecker : IResourceChecker
    {
        private readonly List<AuthPolicy> _policies;
        private readonly string _requiredAction;

        private ResourceChecker(IEnumerable<AuthPolicy> policies, string requiredAction)
        {
            _policies = policies.ToList();
            _requiredAction = requiredAction;
        }

        /// <summary>
        /// A checker for the caller, or the Unauthorized error when the caller isn't signed in.
        /// </summary>
        public static ResultTuple<IResourceChecker> FromAuthResult(AuthResult authResult, string requiredAction)
        {
            if (authResult == null || authResult.Status != AuthStatus.Authorized)
            {
                return new ResultTuple<IResourceChecker>(new Error(WebServicesErrorCodes.Unauthorized));
            }

            return new ResultTuple<IResourceChecker>(new ResourceChecker(authResult.FilterPoliciesByDisabledWorkspaces(), requiredAction));
        }

        public bool AnyAllowed => PolicyEvaluator.GetResourcePattern(_requiredAction, _policies).Any();

        public bool IsAllowed(ResourceId resource) => PolicyEvaluator.IsAllowed(resource, _requiredAction, _policies);

        public bool IsAllowed(string resource, string workspace) => IsAllowed(new ResourceId(resource, workspace));
    }
}
