/*
 * Validates a batch of job cancellation requests: the batch must be non-empty, and each element is
 * then checked by the single-request validator, so the identifier rules are shared rather than
 * repeated here.
 */
using FluentValidation;
using NationalInstruments.SystemLink.ServiceBase;
using NationalInstruments.SystemLink.ServiceBase.ErrorHandling;
using NationalInstruments.SystemsManagementService.Model.API;
using NationalInstruments.SystemsManagementService.WebApi.Errors;
using System.Collections.Generic;

namespace NationalInstruments.SystemsManagementService.WebApi.Validators
{
    /// <summary>
    /// Used to validate requests used for job cancellation.
    /// </summary>
    internal class CancelJobsRequestValidator : AbstractValidator<IEnumerable<CancelJobRequest>>
    {
        public CancelJobsRequestValidator()
        {
            RuleFor(x => x)
                .NotEmpty()
                .WithState((r, o) => GetSkylineError(SaltServiceErrorCodes.InvalidArgument));
            // Element failures come from the nested validator and carry that validator's own
            // invalid-argument state, not the state set in this class.
            RuleForEach(request => request)
                .SetValidator(new CancelJobRequestValidator());
        }

        private HttpError GetSkylineError(ErrorCode errorCode)
        {
            return ErrorBuilder.From(errorCode).Build();
        }
    }
}
