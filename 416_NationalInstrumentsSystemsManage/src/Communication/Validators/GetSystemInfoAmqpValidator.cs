/*
 * Defines FluentValidation rules for a GetSystemInfoRequest, and every failing rule carries an
 * EventError built from the invalid-argument code as its custom state. The rules check the request
 * itself, that its credentials collection is present and has entries, and that each entry is
 * non-null and gives a hostname or an IP address.
 */
using FluentValidation;
using NationalInstruments.SystemLink.EventBus;
using NationalInstruments.SystemLink.ServiceBase.ErrorHandling;
using NationalInstruments.SystemsManagementService.Model.API.Amqp;
using NationalInstruments.SystemsManagementService.WebApi.Errors;

namespace NationalInstruments.SystemsManagementService.WebApi.Communication.Validators
{
    internal class GetSystemInfoAmqpValidator : AbstractValidator<GetSystemInfoRequest>
    {
        /// <summary>
        /// A constructor of the validator class
        /// </summary>
        public GetSystemInfoAmqpValidator()
        {
            // NotEmpty on the request object fails when the request is null.
            RuleFor(x => x).NotEmpty()
                .WithState(r => GetEventError(SaltServiceErrorCodes.InvalidArgument));
            // Each check has its own state. Under FluentValidation's default cascade, the chain
            // keeps going after a failure, so a null collection fails both NotNull and NotEmpty.
            RuleFor(x => x.SystemsCredentials).NotNull()
                .WithState(r => GetEventError(SaltServiceErrorCodes.InvalidArgument)).NotEmpty()
                .WithState(r => GetEventError(SaltServiceErrorCodes.InvalidArgument));
            RuleForEach(x => x.SystemsCredentials).NotNull()
                .WithState(r => GetEventError(SaltServiceErrorCodes.InvalidArgument));
            // Null entries pass here so that the rule above reports them only once. An entry with
            // an empty Hostname but a set IpAddress passes, and it fails only when both are null
            // or empty.
            RuleForEach(x => x.SystemsCredentials)
                .Must(credential => credential == null || !string.IsNullOrEmpty(credential.Hostname) || !string.IsNullOrEmpty(credential.IpAddress))
                .WithState(r => GetEventError(SaltServiceErrorCodes.InvalidArgument));
        }

        /// <summary>
        /// Copies the error code's name and message into a new EventError. The WithState lambdas
        /// call this only when their rule fails.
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
