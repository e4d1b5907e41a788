/*
 * Decides which target systems a user may run jobs on, and which resources sit in usable
 * workspaces. SplitTargetsByJobAuthorization first splits systems by ManagedSystem.ExecuteJob
 * permission. It then hands only the allowed ones to SplitTargetsByAuthorizedJobs, which checks
 * SystemJob.Execute against the job functions in each system's workspace, and merges the rejects
 * of both stages. ValidateWorkspace throws for a single unknown or disabled workspace.
 * ValidateResourcesWorkspace sorts many resources into valid, unknown-workspace and
 * disabled-workspace lists without throwing. No state is kept between calls.
 */
using NationalInstruments.SystemsManagementService.Infrastructure.Auth;
using NationalInstruments.SystemsManagementService.Infrastructure.Errors;
using NationalInstruments.SystemsManagementService.WebApi.Errors;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SystemLink.Auth;
using static NationalInstruments.SystemsManagementService.Infrastructure.Auth.AuthorizationActions;

namespace NationalInstruments.SystemsManagementService.WebApi.Core
{
    public static class AuthorizationUtilities
    {
        /// <summary>
        /// Split the resourceIds into authorized and unauthorized collection based on their functions and the user's policies.
        /// </summary>
        /// <param name="minionResourceIds">List of minions to filter</param>
        /// <param name="jobFunctions">List of functions to check for each minion.</param>
        /// <param name="policies">Current user's policies</param>
        public static ResourceAuthorizationResponse SplitTargetsByAuthorizedJobs(IEnumerable<ResourceId> minionResourceIds, IEnumerable<string> jobFunctions,
                                                                                 IEnumerable<AuthPolicy> policies)
        {
            var authorizedResourceIds = new List<ResourceId>();

            foreach (var minionResourceId in minionResourceIds)
            {
                // Builds one resource per job function in the minion's workspace, so permission is
                // judged per workspace. For example, functions ["a","b"] for a minion in workspace
                // W give (a,W) and (b,W).
                var neededResources = jobFunctions.Select(fun => new ResourceId(fun, minionResourceId.Workspace));

                if (PolicyEvaluator.IsAllowed(neededResources, Infrastructure.Auth.AuthorizationActions.SystemJob.Execute, policies))
                {
                    authorizedResourceIds.Add(minionResourceId);
                }
            }

            // Except yields distinct elements, so a repeated unauthorized id is listed once, while
            // the authorized list keeps repeats. minionResourceIds is enumerated a second time
            // here.
            var splitResult = new ResourceAuthorizationResponse(authorizedResourceIds, minionResourceIds.Except(authorizedResourceIds));

            return splitResult;
        }

        /// <summary>
        /// Gets the tuple with authorized and unauthorized system's for the jobs execution, based on current user's policies.
        /// </summary>
        public static ResourceAuthorizationResponse SplitTargetsByJobAuthorization(IEnumerable<AuthPolicy> policies, IEnumerable<string> functions, 
                                                                                   IEnumerable<ResourceId> systemResources)
        {
            var managedSystemsAuthorization = PolicyEvaluator.SplitResources(systemResources, ManagedSystem.ExecuteJob, policies);
            // Order matters: systems rejected by the ManagedSystem.ExecuteJob check never reach
            // the per-function check.
            var jobPermissionsAuthorization = SplitTargetsByAuthorizedJobs(managedSystemsAuthorization.AuthorizedResourceIds, functions, policies);

            var authorized = jobPermissionsAuthorization.AuthorizedResourceIds;
            // Job-stage rejects come first, followed by systems rejected in the first stage.
            // Concat is lazy, so nothing is combined until the result is enumerated.
            var unauthorized = jobPermissionsAuthorization.UnauthorizedResourceIds.Concat(managedSystemsAuthorization.UnauthorizedResourceIds);

            return new ResourceAuthorizationResponse(authorized, unauthorized);
        }

        internal static void ValidateWorkspace(AuthResult authResult, string workspaceId)
        {
            var workspace = authResult.GetWorkspace(workspaceId);
            // The unknown workspace is checked before Enabled, because a null workspace has no
            // Enabled to read.
            if (workspace is null)
            {
                throw new UnknownWorkspaceException(workspaceId);
            }
            else if (!workspace.Enabled)
            {
                throw new WorkspaceDisabledException(workspaceId);
            }
        }

        internal static ResourcesWorkspaceValidationResult ValidateResourcesWorkspace(AuthResult authResult, IEnumerable<ResourceId> resources)
        {
            // A null collection throws InvalidArgumentException. An empty one returns three empty
            // lists.
            if (resources is null)
            {
                throw new InvalidArgumentException();
            }

            var resourcesWithDisabledWorkspace = new List<ResourceId>();
            var resourcesWithUnknownWorkspace = new List<ResourceId>();
            var validResources = new List<ResourceId>();

            // Each resource lands in exactly one of the three lists, and input order is kept
            // within each list.
            foreach (var resource in resources)
            {
                var workspace = authResult.GetWorkspace(resource.Workspace);
                if (workspace is null)
                {
                    resourcesWithUnknownWorkspace.Add(resource);
                }
                else if (!workspace.Enabled)
                {
                    resourcesWithDisabledWorkspace.Add(resource);
                }
                else
                {
                    validResources.Add(resource);
                }
            }

            return new ResourcesWorkspaceValidationResult { ResourcesWithDisabledWorkspace = resourcesWithDisabledWorkspace, ResourcesWithUnknownWorkspace = resourcesWithUnknownWorkspace, ValidResources = validResources };
        }
    }
}
