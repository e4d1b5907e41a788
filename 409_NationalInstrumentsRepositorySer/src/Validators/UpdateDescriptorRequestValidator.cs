/*
 * Rejects an UpdateDescriptorRequest whose UpdateDescriptors is null or has no entries, and
 * reports MissingRequiredJsonKey as an HttpError in the failure state.
 */
using FluentValidation;
using NationalInstruments.RepositoryService.Model.API;
using NationalInstruments.SystemLink.ServiceBase;
using NationalInstruments.SystemLink.ServiceBase.ErrorHandling;

namespace NationalInstruments.RepositoryService.WebApi.Validators
{
    /// <summary>
    /// Validator for UpdateDescriptorRequest.
    /// </summary>
    public class UpdateDescriptorRequestValidator : AbstractValidator<UpdateDescriptorRequest>
    {
        public UpdateDescriptorRequestValidator()
        {
            // NotEmpty treats an empty collection like a missing key, so both cases give the same
            // error code.
            RuleFor(x => x.UpdateDescriptors).NotEmpty().WithState(r => GetSkylineError(WebServicesErrorCodes.MissingRequiredJsonKey));
        }

        private HttpError GetSkylineError(ErrorCode errorCode)
        {
            return ErrorBuilder.From(errorCode).Build();
        }
    }
}
