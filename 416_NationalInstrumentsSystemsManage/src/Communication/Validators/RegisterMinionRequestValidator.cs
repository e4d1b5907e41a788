/*
 * Validates a RegisterMinionRequest, and every failure carries an EventError built from the
 * invalid-argument code. The credentials list must have entries, and when both lists are present
 * it must match the workspaces list in length. Each credential must be non-null and give a
 * hostname or an IP address.
 */
using FluentValidation;
using NationalInstruments.SystemLink.EventBus;
using NationalInstruments.SystemLink.ServiceBase.ErrorHandling;
using NationalInstruments.SystemsManagementService.Model.API.Amqp;
using NationalInstruments.SystemsManagementService.WebApi.Errors;
using System.Linq;

namespace NationalInstruments.SystemsManagementService.WebApi.Communication.Validators
{
    internal class RegisterMinionRequestValidator : AbstractValidator<RegisterMinionRequest>
    {
        /// <summary>
        /// A constructor of the validator class
        /// </summary>
        public RegisterMinionRequestValidator()
        {
            // NotEmpty fails when SystemsCredentials is null or has no entries.
            RuleFor(x => x.SystemsCredentials).NotEmpty()
                .WithState(r => GetEventError(SaltServiceErrorCodes.InvalidArgument));
            // The When guard skips this rule if either list is null, so Count is never read on
            // null. With 3 credentials and 2 workspaces the rule fails, and with 2 and 2 it
            // passes.
            RuleFor(x => x)
                .Must(x => x.SystemsCredentials.Count == x.Workspaces.Count)
                .When(x =>
                    x.SystemsCredentials != null
                    && x.Workspaces != null)
                .WithState(r => GetEventError(SaltServiceErrorCodes.InvalidArgument));
            // Unlike the system-info validator, this rule rejects null entries itself.
            RuleForEach(x => x.SystemsCredentials)
                .Must(credential => credential != null && (!string.IsNullOrEmpty(credential.Hostname) || !string.IsNullOrEmpty(credential.IpAddress)))
                .WithState(r => GetEventError(SaltServiceErrorCodes.InvalidArgument));
        }

        private EventError GetEventError(ErrorCode error)
        {
            return new EventError.Builder()
                .WithName(error.Name)
                .WithInfo(error.Message)
                .Build();
        }
    }
}
