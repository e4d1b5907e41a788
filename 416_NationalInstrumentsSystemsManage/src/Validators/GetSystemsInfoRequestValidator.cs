/*
 * Validates a list of system credentials: the list must exist and hold at least one entry, and
 * every entry must identify a host by hostname or IP address; each failure carries an
 * InvalidArgument error.
 */
using System.Collections.Generic;
using System.Linq;
using FluentValidation;
using NationalInstruments.SystemLink.ServiceBase.ErrorHandling;
using NationalInstruments.SystemsManagementService.Model.API;
using NationalInstruments.SystemsManagementService.WebApi.Errors;

namespace NationalInstruments.SystemsManagementService.WebApi.Validators
{
    internal class GetSystemsInfoRequestValidator : AbstractValidator<List<SystemCredentials>>
    {
        public GetSystemsInfoRequestValidator()
        {
            RuleFor(x => x).NotNull().WithState(r => GetSkylineError(SaltServiceErrorCodes.InvalidArgument))
                .NotEmpty().WithState(r => GetSkylineError(SaltServiceErrorCodes.InvalidArgument));
            // All is true on an empty list, so only the rule above catches emptiness; When skips
            // this check for a null list.
            RuleFor(x => x)
                .Must(r => r.All(cred => cred != null && (!string.IsNullOrEmpty(cred.Hostname) || !string.IsNullOrEmpty(cred.IpAddress))))
                .When(x => x != null)
                .WithState(r => GetSkylineError(SaltServiceErrorCodes.InvalidArgument));
        }

        private NationalInstruments.SystemLink.ServiceBase.HttpError GetSkylineError(ErrorCode errorCode)
        {
            return ErrorBuilder.From(errorCode).Build();
        }
    }
}
