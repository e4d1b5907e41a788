/*
 * Rejects a system registration request that is missing, has no system credentials, or whose
 * credential and workspace lists differ in length. Every failure carries an HTTP error built from
 * the invalid-argument code.
 */
using FluentValidation;
using NationalInstruments.SystemLink.ServiceBase.ErrorHandling;
using NationalInstruments.SystemsManagementService.Model.API;
using NationalInstruments.SystemsManagementService.WebApi.Errors;

namespace NationalInstruments.SystemsManagementService.WebApi.Validators
{
    internal class RegisterSystemsRequestValidator : AbstractValidator<RegisterSystemsRequest>
    {
        public RegisterSystemsRequestValidator()
        {
            RuleFor(x => x)
                .NotNull()
                .WithState(r => GetSkylineError(SaltServiceErrorCodes.InvalidArgument));

            RuleFor(x => x.SystemsCredentials)
                .NotNull()
                    .WithState(r => GetSkylineError(SaltServiceErrorCodes.InvalidArgument))
                .NotEmpty()
                .WithState(r => GetSkylineError(SaltServiceErrorCodes.InvalidArgument));

            // Lengths are compared only when both lists exist, so a request with no workspaces
            // list skips this check. Three credentials with two workspaces fails, and the failure
            // is reported under the name workspaces.
            RuleFor(x => x)
                .Must(x => x.SystemsCredentials.Count == x.Workspaces.Count)
                .When(x => x.SystemsCredentials != null && x.Workspaces != null)
                .WithName("workspaces")
                .WithState(r => GetSkylineError(SaltServiceErrorCodes.InvalidArgument));
        }

        private NationalInstruments.SystemLink.ServiceBase.HttpError GetSkylineError(ErrorCode errorCode)
        {
            return ErrorBuilder.From(errorCode).Build();
        }
    }
}
