/*
 * Validates job creation requests from the event bus: a target must be given, the function list
 * must be non-empty with no blank names, and there must be as many arguments as functions;
 * failures carry an event error whose args name the offending field.
 */
using FluentValidation;
using FluentValidation.Results;
using NationalInstruments.SystemLink.EventBus;
using NationalInstruments.SystemLink.ServiceBase.ErrorHandling;
using NationalInstruments.SystemsManagementService.WebApi.Communication;
using NationalInstruments.SystemsManagementService.WebApi.Communication.AmqpUtilities;
using NationalInstruments.SystemsManagementService.WebApi.Errors;

namespace NationalInstruments.SystemsManagementService.WebApi.Validators
{
    internal class CreateJobAmqpValidator : AbstractValidator<SystemsManagementCreateJobRequest>
    {
        public CreateJobAmqpValidator()
        {
            RuleFor(x => x.Target)
                .NotEmpty()
                .WithState((r, o) => GetEventError(SaltServiceErrorCodes.InvalidArgument));

            RuleFor(x => x.GetFunctions())
                .Must(functions => functions != null && functions.Count > 0 && functions.TrueForAll(function => !string.IsNullOrEmpty(function)))
                .WithState((r, o) => GetEventError(SaltServiceErrorCodes.InvalidArgument, "functions"));

            // Missing lists count as zero, so two functions with no arguments fail here with
            // "arguments" (2 versus 0), while no functions and no arguments pass this rule and are
            // caught by the functions rule instead.
            RuleFor(x => x)
                .Must(r => (r.GetFunctions()?.Count ?? 0) == (r.GetArguments()?.Count ?? 0))
                .WithState((r, o) => GetEventError(SaltServiceErrorCodes.InvalidArgument, "arguments"));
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
