/*
 * Serves HTTP endpoints under nisysmgmt/v1 that list, create and remove system groups and add or
 * remove systems in groups. Each endpoint is scoped to the caller's organization through
 * AuthResult and gated by an API-key permission. Each action validates the request body where a
 * validator is given, then passes the work to the injected groups facade. The facade's flags and
 * id lists are turned into HttpError entries through GetError. Batch failures are reported as
 * inner errors under one top-level error. RemoveGroups and the two system-change actions answer
 * 204 when nothing went wrong.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FluentValidation;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using NationalInstruments.SystemLink.ServiceBase;
using NationalInstruments.SystemLink.ServiceBase.ErrorHandling;
using NationalInstruments.SystemsManagementService.WebApi.AppServices;
using NationalInstruments.SystemsManagementService.WebApi.Errors;
using NationalInstruments.SystemsManagementService.Model.API;
using NationalInstruments.SystemsManagementService.WebApi.Validators;
using System.Linq;
using NationalInstruments.SystemsManagementService.Infrastructure.Groups;

namespace NationalInstruments.SystemsManagementService.WebApi.Controllers
{
    [ApiController]
    [Route("nisysmgmt")]
    public class GroupsController : BaseController
    {
        /// <summary>
        /// Every action delegates to this facade. The constructor rejects null, so a missing
        /// registration fails when the controller is built rather than on the first request.
        /// </summary>
        private readonly IGroupsFacade _groupsFacade;

        public GroupsController(IGroupsFacade groupsFacade)
        {
            _groupsFacade = groupsFacade ?? throw new ArgumentNullException(nameof(groupsFacade));
        }

        [HttpGet]
        [Route("v1/groups")]
        [NIApiKeyAuthorize("system-group:Read", false)]
        public async Task<IActionResult> GetGroups(string gid = null)
        {
            // Only GroupNotFoundException is mapped to an error response here; any other exception
            // propagates out of the action.
            try
            {
                // The caller's organization id and the optional gid are passed unchanged; a null
                // gid is forwarded as null.
                var groupEntries =
                    await _groupsFacade.GetGroups(AuthResult.Org.Id, gid);
                var response = groupEntries.Select(ConvertToGroup).ToList();
                return Ok(response);

            }
            catch (GroupNotFoundException ex)
            {
                // The name carried by the exception becomes the message argument of the not-found
                // error.
                var error =
                    ErrorBuilder.From(SaltServiceErrorCodes.GroupNotFound)
                        .WithArgs(ex.GroupName).Build();

                return CreateResponse(error);
            }
        }

        /// <summary>
        /// Copies only id, timestamp and name. CreateGroups repeats this mapping inline, so a field
        /// added here must also be added there.
        /// </summary>
        private GroupInfo ConvertToGroup(GroupEntry group)
        {
            return new GroupInfo
            {
                Gid = group.Id,
                LastUpdatedTimestamp = group.LastUpdatedTimestamp,
                Name = group.Name,
            };
        }

        [HttpPost]
        [Route("v1/create-groups")]
        [NIApiKeyAuthorize("system-group:Create", false)]
        public async Task<IActionResult> CreateGroups(List<CreateGroupRequest> createGroupsRequest)
        {
            // The whole list is validated before any group is created; on failure nothing is
            // attempted and a 400 is returned.
            if (!Validate(createGroupsRequest, new CreateGroupsRequestValidator(), out var validationError))
            {
                return CreateBadRequestResponse(validationError);
            }

            var createdGroups = new List<GroupEntry>();
            var innerErrors = new List<HttpError>();
            // Requests are handled one at a time, so a failure for one entry does not stop later
            // ones. A created group can still add inner errors, for example for listed systems
            // that were not found.
            foreach (var createRequest in createGroupsRequest)
            {
                if (createRequest != null)
                {
                    var result = await _groupsFacade.CreateGroup(AuthResult,
                        createRequest.Name,
                        createRequest.Systems);

                    if (result.Group != null)
                    {
                        createdGroups.Add(result.Group);
                    }

                    PopulateInnerErrorsFromCreateGroupResult(innerErrors,
                        createRequest, result);
                }
                else
                {
                    // A null entry gets an InvalidArgument error with no resource id and no
                    // message arguments.
                    innerErrors.Add(GetError("Group", SaltServiceErrorCodes.InvalidArgument));
                }
            }

            // The response is 200 whether or not errors occurred, so callers must inspect Error.
            // For example, two entries where one is null yield at most one listed group and
            // exactly one inner InvalidArgument error.
            var topLevelError = innerErrors.Any()
                ? CreateOneOrMoreErrorsOccurredHttpError(innerErrors)
                : null;
            var response = new CreateGroupsResponse
            {
                Groups = createdGroups.Select(group => new GroupInfo
                {
                    Gid = group.Id,
                    LastUpdatedTimestamp = group.LastUpdatedTimestamp,
                    Name = group.Name,
                }).ToList(),
                Error = topLevelError
            };

            return Ok(response);
        }

        [HttpPost]
        [Route("v1/remove-groups")]
        [NIApiKeyAuthorize("system-group:Delete", false)]
        public async Task<IActionResult> RemoveGroups(IEnumerable <string> groups = null)
        {
            // A missing or empty id list is rejected before the facade is called.
            if (groups == null || !groups.Any())
            {
                return CreateResponse(SaltServiceErrorCodes.InvalidArgument);
            }
            try
            {
                await _groupsFacade.RemoveGroups(AuthResult.Org.Id, groups);
            }
            catch (SkylinePartialSuccessException <Core.Groups.RemoveGroupsResult> exception)
            {
                // Partial success arrives as an exception carrying the result. Not-found ids are
                // listed before invalid ones, and each id serves as both resource id and message
                // argument.
                var innerErrors = new List<HttpError>();
                foreach (var notFound in exception.Result.NotFoundGroupIds)
                {
                    innerErrors.Add(GetError("Group", SaltServiceErrorCodes.GroupNotFound, notFound, notFound));
                }
                foreach (var invalid in exception.Result.InvalidGroupIds)
                {
                    innerErrors.Add(GetError("Group", SaltServiceErrorCodes.InvalidArgument, invalid, invalid));
                }

                return CreateResponse(CreateOneOrMoreErrorsOccurredHttpError(innerErrors));
            }
            // Reached only when the facade returned without raising the partial-success exception.
            return NoContent();
        }

        /// <summary>
        /// Appends to the caller's list without clearing it. Group-level flags use the requested
        /// name as both resource id and argument. Each system-level entry passes the system id only
        /// as resource id, with no message arguments.
        /// </summary>
        private void PopulateInnerErrorsFromCreateGroupResult(List<HttpError> innerErrors,
            CreateGroupRequest createRequest, CreateGroupResult result)
        {
            if (result.GroupAlreadyExists)
            {
                innerErrors.Add(GetError("Group", SaltServiceErrorCodes.GroupAlreadyExist, createRequest.Name,
                    createRequest.Name));
            }

            if (result.UnauthorizedToAddMinions)
            {
                innerErrors.Add(GetError("Group", WebServicesErrorCodes.Unauthorized, createRequest.Name,
                    createRequest.Name));
            }

            foreach (var notFoundMinionId in result.NotFoundMinions)
            {
                innerErrors.Add(GetError("Minion", SaltServiceErrorCodes.SystemNotFound, notFoundMinionId));
            }

            foreach (var invalidRequest in result.InvalidSystems)
            {
                innerErrors.Add(GetError("Minion", SaltServiceErrorCodes.InvalidArgument, invalidRequest));
            }
        }

        /// <summary>
        /// args fill the message template through WithArgs. resourceId stays null when omitted, as
        /// for null request entries.
        /// </summary>
        private HttpError GetError(string type, ErrorCode errorCode, string resourceId = null, params string[] args)
        {
            return ErrorBuilder.From(errorCode).WithArgs(args)
                .WithResourceType(type)
                .WithResourceId(resourceId)
                .Build();
        }

        [HttpPost]
        [Route("v1/add-systems-to-groups")]
        [NIApiKeyAuthorize("system-group:Update", false)]
        public async Task<IActionResult> AddSystemsToGroups(List<SystemGroupPair> addSystemsToGroupsRequest)
        {
            // Validation failure returns 400 before the facade is reached.
            if (!Validate(addSystemsToGroupsRequest, new SystemGroupPairsRequestValidator(), out var validationError))
            {
                return CreateBadRequestResponse(validationError);
            }

            // The facade reports problems in a result object instead of throwing; HasErrors
            // chooses between 200 with an error body and 204.
            var result = await _groupsFacade.AddMinionsToGroups(AuthResult.Org.Id,
                addSystemsToGroupsRequest);

            return result.HasErrors() ? Ok(PopulateInnerErrorsFromSystemGroupChangesResult(result)) : NoContent();
        }

        /// <summary>
        /// Shared by the add and remove system actions. Missing groups come first, then missing
        /// systems, then a single null-request entry. Unlike the create path, system ids here are
        /// also passed as message arguments.
        /// </summary>
        private BaseResponse PopulateInnerErrorsFromSystemGroupChangesResult(MinionGroupChangesResult result)
        {
            var innerErrors = new List<HttpError>();
            foreach (var groupId in result.NotFoundGroups)
            {
                innerErrors.Add(GetError("Group", SaltServiceErrorCodes.GroupNotFound,
                    groupId,
                    groupId));
            }

            foreach (var notFoundMinionId in result.NotFoundMinions)
            {
                innerErrors.Add(GetError("Minion", SaltServiceErrorCodes.SystemNotFound,
                    notFoundMinionId,
                    notFoundMinionId));
            }

            if (result.NullRequest)
            {
                innerErrors.Add(GetError("Group", SaltServiceErrorCodes.InvalidArgument));
            }

            return new BaseResponse
            {
                Error = CreateOneOrMoreErrorsOccurredHttpError(innerErrors)
            };
        }

        [HttpPost]
        [Route("v1/remove-systems-from-groups")]
        [NIApiKeyAuthorize("system-group:Update", false)]
        public async Task<IActionResult> RemoveSystemsFromGroups(
            List<SystemGroupPair> removeSystemsFromGroupsRequest)
        {
            if (!Validate(removeSystemsFromGroupsRequest, new SystemGroupPairsRequestValidator(),
                out var validationError))
            {
                return CreateBadRequestResponse(validationError);
            }

            // Follows the same validate, delegate and HasErrors flow as AddSystemsToGroups and
            // reuses its error mapping.
            var result =
                await _groupsFacade.RemoveMinionsFromGroups(AuthResult.Org.Id,
                    removeSystemsFromGroupsRequest);

            return result.HasErrors()
                ? Ok(PopulateInnerErrorsFromSystemGroupChangesResult(result))
                : NoContent();
        }
    }
}
