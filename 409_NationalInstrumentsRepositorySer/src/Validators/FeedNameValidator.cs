using System;
using FluentValidation;
using NationalInstruments.SystemLink.ServiceBase;
using NationalInstruments.SystemLink.ServiceBase.ErrorHandling;
using NationalInstruments.RepositoryService.Model.API;
using NationalInstruments.RepositoryService.WebApi.Errors;

namespace NationalInstruments.RepositoryService.WebApi.Validators
{
    /// <summary>
    /// A validator for Feed names.
    /// </summary>
    public class FeedNameValidator : AbstractValidator<(string Name, string FeedName)>
    {
        ///<summary>Invalid characters for a feed name</summary>
        private static readonly char[] InvalidFeedNameCharacters = new char[] { '?', '&', '^', '$', '#', '!', '(', ')', '[', ']', ',', ':', ';', '<', '>', '’', '\'', '*' };

        /// <summary>
        /// The main constructor for the FeedNameValidator class.
        /// </summary>
        public FeedNameValidator()
        {
            // Passes when at least one of the two names has non-whitespace text; an all-blank
            // request is reported as missing "feedName".
            RuleFor(x => x).Must(x => !string.IsNullOrWhiteSpace(x.FeedName) || !string.IsNullOrWhiteSpace(x.Name)).WithState((r, o) => ErrorBuilder.From(WebServicesErrorCodes.MissingRequiredJsonKey).WithArgs("feedName").Build());
            // This rule runs even when the first fails, so a request with both names null also
            // yields an invalid-name error.
            RuleFor(x => x).Must(x => ContainValidFeedName(x)).WithState((r, o) => ErrorBuilder.From(RepositoryServiceErrorCodes.RepositoryServiceInvalidFeedName).WithArgs(string.IsNullOrEmpty(r.FeedName) ? r.Name : r.FeedName).Build());
        }

        private bool ContainValidFeedName((string Name, string FeedName) request)
        {
            // The name checked is the one the controllers use: FeedName, or Name when FeedName is
            // null or empty.
            var feedName = string.IsNullOrEmpty(request.FeedName) ? request.Name : request.FeedName;
            return feedName != null && feedName.IndexOfAny(InvalidFeedNameCharacters) == -1;
        }
    }
}
