/*
 * Validates a batch of group creation requests: the batch must be non-empty and every non-null
 * request must have a name, and both failures carry an HTTP invalid-argument error.
 */
using FluentValidation;
using NationalInstruments.SystemLink.ServiceBase;
using NationalInstruments.SystemLink.ServiceBase.ErrorHandling;
using NationalInstruments.SystemsManagementService.Model.API;
using NationalInstruments.SystemsManagementService.WebApi.Errors;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SystemsManagementService.WebApi.Validators
{
    /// <summary>
    /// Used to validate requests used for group creation.
    /// </summary>
    internal class CreateGroupsRequestValidator : AbstractValidator<IEnumerable<CreateGroupRequest>>
    {
        public CreateGroupsRequestValidator()
        {
            RuleFor(x => x)
                .NotEmpty()
                .WithState((r, o) => GetSkylineError(SaltServiceErrorCodes.InvalidArgument));

            // Null entries pass and only a null Name fails, so an empty-string name is accepted; a
            // list holding a null entry and a request named "lab" passes.
            RuleFor(x => x)
                .Must(requestList => requestList.All(request => request == null || request.Name != null))
                .WithState((r, o) => GetSkylineError(SaltServiceErrorCodes.InvalidArgument));
        }

        private HttpError GetSkylineError(ErrorCode errorCode)
        {
            return ErrorBuilder.From(errorCode).Build();
        }
    }
}
