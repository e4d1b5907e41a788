/*
 * Requires a store item import request to hold at least one descriptor. A failure is reported as a
 * missing required JSON key through an HttpError.
 */
using FluentValidation;
using NationalInstruments.SystemLink.ServiceBase;
using NationalInstruments.SystemLink.ServiceBase.ErrorHandling;
using NationalInstruments.RepositoryService.Model.API;

namespace NationalInstruments.RepositoryService.WebApi.Validators
{
    /// <summary>
    /// A validator for the ImportStoreItemsRequest.
    /// </summary>
    public class ImportStoreItemsRequestValidator : AbstractValidator<StoreItemDescriptorsObject>
    {
        /// <summary>
        /// The main constructor for the ImportStoreItemsRequestValidator class.
        /// </summary>
        public ImportStoreItemsRequestValidator()
        {
            // NotEmpty fails for a null collection as well as an empty one, so "absent" and "[]"
            // produce the same MissingRequiredJsonKey error.
            RuleFor(x => x.StoreItemDescriptors).NotEmpty().WithState((r, o) => GetSkylineError(WebServicesErrorCodes.MissingRequiredJsonKey));
        }

        private NationalInstruments.SystemLink.ServiceBase.HttpError GetSkylineError(ErrorCode errorCode)
        {
            return ErrorBuilder.From(errorCode).Build();
        }
    }
}
