/*
 * Rejects a missing or empty list of system identifiers for activation, and attaches an HTTP error
 * built from the invalid-argument code as the failure's custom state.
 */
using FluentValidation;
using NationalInstruments.SystemLink.ServiceBase;
using NationalInstruments.SystemLink.ServiceBase.ErrorHandling;
using NationalInstruments.SystemsManagementService.WebApi.Errors;
using System.Collections.Generic;

namespace NationalInstruments.SystemsManagementService.WebApi.Validators
{
    /// <summary>
    /// Used to validate requests used for system activation.
    /// </summary>
    internal class ActivateSystemsValidator : AbstractValidator<IEnumerable<string>>
    {
        public ActivateSystemsValidator()
        {
            // The rule targets the whole collection itself, so the individual identifiers inside
            // it are not checked.
            RuleFor(x => x)
                .NotNull()
                .NotEmpty()
                .WithState((r, o) => GetSkylineError(SaltServiceErrorCodes.InvalidArgument));
        }

        private HttpError GetSkylineError(ErrorCode errorCode)
        {
            return ErrorBuilder.From(errorCode).Build();
        }
    }
}
