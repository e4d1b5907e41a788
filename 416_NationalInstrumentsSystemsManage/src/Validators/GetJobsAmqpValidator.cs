/*
 * Validates paging for job queries from the event bus: Skip must be zero or more and Take must lie
 * between 1 and 1000 inclusive, and each breach produces an invalid-argument event error.
 */
using FluentValidation;
using NationalInstruments.SystemLink.EventBus;
using NationalInstruments.SystemLink.ServiceBase.ErrorHandling;
using NationalInstruments.SystemsManagementService.WebApi.Communication;
using NationalInstruments.SystemsManagementService.WebApi.Errors;

namespace NationalInstruments.SystemsManagementService.WebApi.Validators
{
    internal class GetJobsAmqpValidator : AbstractValidator<SystemsManagementGetJobsRequest>
    {
        public GetJobsAmqpValidator()
        {
            RuleFor(x => x.Skip)
                .GreaterThanOrEqualTo(0)
                .WithState((r, o) => GetEventError(SaltServiceErrorCodes.InvalidArgument));

            // Each WithState attaches to the comparison just before it, so both bounds report the
            // same state; Take 0 fails the first check, 1001 fails the second, and 1000 passes.
            RuleFor(x => x.Take)
                .GreaterThan(0)
                .WithState((r, o) => GetEventError(SaltServiceErrorCodes.InvalidArgument))
                .LessThanOrEqualTo(1000)
                .WithState((r, o) => GetEventError(SaltServiceErrorCodes.InvalidArgument));
        }

        private EventError GetEventError(ErrorCode error, string args = null)
        {
            return new EventError.Builder()
                .WithName(error.Name)
                .WithInfo(error.Message)
                .WithArgs(args)
                .Build();
        }
    }
}
