/*
 * Validates a job-creation request: target and function must be present, and supplied arguments
 * must pair one-to-one with functions; each failure carries an InvalidArgument error as its state.
 */
using System;
using FluentValidation;
using NationalInstruments.SystemLink.ServiceBase.ErrorHandling;
using NationalInstruments.SystemsManagementService.Model.API;
using NationalInstruments.SystemsManagementService.WebApi.Errors;

namespace NationalInstruments.SystemsManagementService.WebApi.Validators
{
    internal class CreateJobRequestValidator : AbstractValidator<CreateJobRequest>
    {
        public CreateJobRequestValidator()
        {
            RuleFor(x => x.Tgt).NotEmpty().WithState(r => GetSkylineError(SaltServiceErrorCodes.InvalidArgument));
            RuleFor(x => x.Fun).NotEmpty().WithState(r => GetSkylineError(SaltServiceErrorCodes.InvalidArgument));
            // Arg may be omitted; otherwise its count must equal Fun's, with a null Fun counted as
            // zero, so two functions with one argument list fail.
            RuleFor(x => x)
                .Must(r => r.Arg == null || (r.Fun?.Count ?? 0) == r.Arg.Count)
                .WithState(r => ErrorBuilder.From(SaltServiceErrorCodes.InvalidArgument).WithArgs("arguments").Build());
        }

        private NationalInstruments.SystemLink.ServiceBase.HttpError GetSkylineError(ErrorCode errorCode)
        {
            return ErrorBuilder.From(errorCode).Build();
        }
    }
}
