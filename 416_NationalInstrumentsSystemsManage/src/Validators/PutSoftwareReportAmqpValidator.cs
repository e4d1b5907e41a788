/*
 * Validates software report requests from the event bus by requiring a non-empty Ids value; a
 * failure carries an event error holding the invalid-argument code's name and message.
 */
using FluentValidation;
using NationalInstruments.SystemLink.EventBus;
using NationalInstruments.SystemLink.ServiceBase.ErrorHandling;
using NationalInstruments.SystemsManagementService.Infrastructure.Communication.Requests;
using NationalInstruments.SystemsManagementService.WebApi.Communication;
using NationalInstruments.SystemsManagementService.WebApi.Communication.AmqpUtilities;
using NationalInstruments.SystemsManagementService.WebApi.Errors;

namespace NationalInstruments.SystemsManagementService.WebApi.Validators
{
    internal class PutSoftwareReportAmqpValidator : AbstractValidator<SystemsManagementPutSoftwareReportRequest>
    {
        public PutSoftwareReportAmqpValidator()
        {
            RuleFor(x => x.Ids)
                .NotEmpty()
                .WithState((r, o) => GetEventError(SaltServiceErrorCodes.InvalidArgument));
        }

        /// <summary>
        /// Unlike the other event-bus validators, this builder takes no args, so the error does not
        /// name the failing field.
        /// </summary>
        private EventError GetEventError(ErrorCode error)
        {
            return new EventError.Builder()
                .WithName(error.Name)
                .WithInfo(error.Message)
                .Build();
        }
    }
}
