/*
 * Requires an unregister request to name a Target, and reports a missing one with an
 * invalid-argument EventError as the failure's custom state.
 */
using FluentValidation;
using NationalInstruments.SystemLink.EventBus;
using NationalInstruments.SystemLink.ServiceBase.ErrorHandling;
using NationalInstruments.SystemsManagementService.WebApi.Communication.V0;
using NationalInstruments.SystemsManagementService.WebApi.Errors;

namespace NationalInstruments.SystemsManagementService.WebApi.Communication.Validators
{
    internal class UnregisterMinionRequestValidator : AbstractValidator<SystemsManagementUnregisterMinionRequest>
    {
        /// <summary>
        /// A constructor of the validator class
        /// </summary>
        public UnregisterMinionRequestValidator()
        {
            // NotEmpty fails when Target is null or holds its empty or default value.
            RuleFor(x => x.Target).NotEmpty()
                        .WithState(r => GetEventError(SaltServiceErrorCodes.InvalidArgument));
        }

        /// <summary>
        /// Builds the EventError from the error code's name and message.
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
