/*
 * Rejects a system removal request whose Tgt value is null or empty, and attaches to either
 * failure an HTTP error built from the invalid-argument code.
 */
using FluentValidation;
using NationalInstruments.SystemLink.ServiceBase.ErrorHandling;
using NationalInstruments.SystemsManagementService.Model.API;
using NationalInstruments.SystemsManagementService.WebApi.Errors;

namespace NationalInstruments.SystemsManagementService.WebApi.Validators
{
    internal class RemoveSystemsRequestValidator : AbstractValidator<RemoveSystemsRequest>
    {
        public RemoveSystemsRequestValidator()
        {
            // NotNull and NotEmpty each get their own WithState, because a state applies only to
            // the check right before it.
            RuleFor(x => x.Tgt)
                .NotNull()
                    .WithState(r => GetSkylineError(SaltServiceErrorCodes.InvalidArgument))
                .NotEmpty()
                .WithState(r => GetSkylineError(SaltServiceErrorCodes.InvalidArgument));
        }

        private NationalInstruments.SystemLink.ServiceBase.HttpError GetSkylineError(ErrorCode errorCode)
        {
            return ErrorBuilder.From(errorCode).Build();
        }
    }
}
