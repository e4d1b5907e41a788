/*
 * Checks the paging values of a jobs query and attaches an InvalidArgument error to any failure.
 */
using FluentValidation;
using NationalInstruments.SystemLink.ServiceBase.ErrorHandling;
using NationalInstruments.SystemsManagementService.Model.API;
using NationalInstruments.SystemsManagementService.WebApi.Errors;

namespace NationalInstruments.SystemsManagementService.WebApi.Validators
{
    internal class GetJobsRequestValidator : AbstractValidator<GetJobsRequest>
    {
        public GetJobsRequestValidator()
        {
            RuleFor(x => x.Skip).GreaterThanOrEqualTo(0).WithState(r => GetSkylineError(SaltServiceErrorCodes.InvalidArgument));
            // Take is bounded to 1 through 1000, and each bound has its own error state; a Take of
            // 0 fails the lower bound, 1001 fails the upper one, and no value can fail both.
            RuleFor(x => x.Take).GreaterThan(0)
                .WithState(r => GetSkylineError(SaltServiceErrorCodes.InvalidArgument))
                .LessThanOrEqualTo(1000)
                .WithState(r => GetSkylineError(SaltServiceErrorCodes.InvalidArgument));
        }

        private NationalInstruments.SystemLink.ServiceBase.HttpError GetSkylineError(ErrorCode errorCode)
        {
            return ErrorBuilder.From(errorCode).Build();
        }
    }
}
