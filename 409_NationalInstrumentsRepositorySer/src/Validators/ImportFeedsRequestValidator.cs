/*
 * Rejects an import request that names no feeds. The whole object is validated by a single
 * predicate, and a failure carries an HttpError for the missing-ids-and-URIs code.
 */
using System.Linq;
using FluentValidation;
using NationalInstruments.SystemLink.ServiceBase;
using NationalInstruments.SystemLink.ServiceBase.ErrorHandling;
using NationalInstruments.RepositoryService.Model.API;
using NationalInstruments.RepositoryService.WebApi.Errors;

namespace NationalInstruments.RepositoryService.WebApi.Validators
{
    /// <summary>
    /// A validator for the ImportFeedsRequest.
    /// </summary>
    public class ImportFeedsRequestValidator : AbstractValidator<FeedUrisAndIds>
    {
        /// <summary>
        /// The main constructor for the ImportFeedsRequestValidator class.
        /// </summary>
        public ImportFeedsRequestValidator()
        {
            // The rule targets the object itself rather than a property, so both lists can be
            // judged together.
            RuleFor(x => x).Must(x => ContainsFeedUriOrId(x)).WithState((r, o) => GetSkylineError(RepositoryServiceErrorCodes.RepositoryServiceMissingFeedIdsAndFeedUris));
        }

        private bool ContainsFeedUriOrId(FeedUrisAndIds request)
        {
            // A null request, null lists and empty lists all give false. One non-empty list is
            // enough: empty FeedIds with one FeedUri passes.
            return request?.FeedIds?.Any() == true || request?.FeedUris?.Any() == true;
        }

        private NationalInstruments.SystemLink.ServiceBase.HttpError GetSkylineError(ErrorCode errorCode)
        {
            return ErrorBuilder.From(errorCode).Build();
        }
    }
}
