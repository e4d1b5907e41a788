/*
 * Rejects a SystemConfiguration whose FeedUris is null or empty, and attaches an InvalidArgument
 * HttpError from the service's own error codes as the failure state.
 */
using FluentValidation;
using NationalInstruments.RepositoryService.Model.API;
using NationalInstruments.RepositoryService.WebApi.Errors;
using NationalInstruments.SystemLink.ServiceBase;
using NationalInstruments.SystemLink.ServiceBase.ErrorHandling;

namespace NationalInstruments.RepositoryService.WebApi.Validators
{
    /// <summary>
    /// Validator for SystemConfiguration.
    /// </summary>
    public class SystemConfigurationValidator : AbstractValidator<SystemConfiguration>
    {
        public SystemConfigurationValidator()
        {
            RuleFor(x => x.FeedUris).NotEmpty().WithState(r => GetSkylineError(RepositoryServiceErrorCodes.InvalidArgument));
        }

        /// <summary>
        /// Runs from the WithState lambda only when the rule fails, turning the code into the
        /// HttpError stored on that failure.
        /// </summary>
        private HttpError GetSkylineError(ErrorCode errorCode)
        {
            return ErrorBuilder.From(errorCode).Build();
        }
    }
}
