/*
 * Checks a single job cancellation request, requiring both the job identifier and the system
 * identifier to be non-empty; each failing rule carries an HTTP invalid-argument error as its
 * state.
 */
using FluentValidation;
using NationalInstruments.SystemLink.ServiceBase;
using NationalInstruments.SystemLink.ServiceBase.ErrorHandling;
using NationalInstruments.SystemsManagementService.Model.API;
using NationalInstruments.SystemsManagementService.WebApi.Errors;

namespace NationalInstruments.SystemsManagementService.WebApi.Validators
{
    /// <summary>
    /// Used to validate requests used for cancelling jobs.
    /// </summary>
    internal class CancelJobRequestValidator : AbstractValidator<CancelJobRequest>
    {
        public CancelJobRequestValidator()
        {
            // The two rules run independently, so a request missing both values produces two
            // failures.
            RuleFor(x => x.Jid)
                .NotEmpty()
                .WithState((r, o) => GetSkylineError(SaltServiceErrorCodes.InvalidArgument));
            RuleFor(x => x.SystemId)
                .NotEmpty()
                .WithState((r, o) => GetSkylineError(SaltServiceErrorCodes.InvalidArgument));
        }

        /// <summary>
        /// The state lambdas call this only when a rule fails, building a new error each time.
        /// </summary>
        private HttpError GetSkylineError(ErrorCode errorCode)
        {
            return ErrorBuilder.From(errorCode).Build();
        }
    }
}
