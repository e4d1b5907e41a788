/*
 * Checks the paging values of a GetSystemsByQueryRequest, Skip and Take, and reports any
 * out-of-range value with an EventError built from the invalid-query-syntax code as the failure's
 * custom state.
 */
using FluentValidation;
using NationalInstruments.SystemLink.EventBus;
using NationalInstruments.SystemLink.ServiceBase.ErrorHandling;
using NationalInstruments.SystemsManagementService.Model.API.Amqp;
using NationalInstruments.SystemsManagementService.WebApi.Errors;

namespace NationalInstruments.SystemsManagementService.WebApi.Communication.Validators
{
    internal class GetSystemsByQueryRequestValidator : AbstractValidator<GetSystemsByQueryRequest>
    {
        /// <summary>
        /// This is the inclusive upper limit for Take.
        /// </summary>
        const long MaxTakeValue = 1000;

        /// <summary>
        /// A constructor of the validator class
        /// </summary>
        public GetSystemsByQueryRequestValidator()
        {
            // Skip may be 0 or any larger value.
            RuleFor(x => x.RequestData.Skip).GreaterThanOrEqualTo(0)
                .WithState(r => GetEventError(SaltServiceErrorCodes.InvalidQuerySyntax));
            // Take must fall in 0..1000 inclusive, and each bound reports on its own. A Take of
            // 1000 passes, while 1001 fails only the upper check.
            RuleFor(x => x.RequestData.Take).GreaterThanOrEqualTo(0)
                .WithState(r => GetEventError(SaltServiceErrorCodes.InvalidQuerySyntax))
                .LessThanOrEqualTo(MaxTakeValue)
                .WithState(r => GetEventError(SaltServiceErrorCodes.InvalidQuerySyntax));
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
