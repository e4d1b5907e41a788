/*
 * Checks that a FeedUriObject carries a FeedUri, and attaches an HttpError built from an error
 * code to each failed rule as its custom state.
 */
using FluentValidation;
using NationalInstruments.SystemLink.ServiceBase;
using NationalInstruments.SystemLink.ServiceBase.ErrorHandling;
using NationalInstruments.RepositoryService.Model.API;

namespace NationalInstruments.RepositoryService.WebApi.Validators
{
    /// <summary>
    /// A validator for the GetPackageImportDescriptorsRequest.
    /// </summary>
    public class GetPackageImportDescriptorsRequestValidator : AbstractValidator<FeedUriObject>
    {
        /// <summary>
        /// The main constructor for the GetPackageImportDescriptorsRequestValidator class.
        /// </summary>
        public GetPackageImportDescriptorsRequestValidator()
        {
            // A null FeedUri fails both this rule and the next one, so it yields
            // MissingRequiredJsonKey and InvalidJsonValueForKey together. A FeedUri that is set
            // but empty fails only the next rule.
            RuleFor(x => x.FeedUri).NotNull().WithState((r, o) => GetSkylineError(WebServicesErrorCodes.MissingRequiredJsonKey));
            RuleFor(x => x.FeedUri).NotEmpty().WithState((r, o) => GetSkylineError(WebServicesErrorCodes.InvalidJsonValueForKey));
        }

        private NationalInstruments.SystemLink.ServiceBase.HttpError GetSkylineError(ErrorCode errorCode)
        {
            return ErrorBuilder.From(errorCode).Build();
        }
    }
}
