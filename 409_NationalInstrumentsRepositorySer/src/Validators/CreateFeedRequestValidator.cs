/*
 * Validates a feed creation request with two separate rules: the Name and FeedName pair is checked
 * by FeedNameValidator, and Platform must not be null. A failed Platform check carries an
 * HttpError, built from an error code, as its custom state.
 */
using System;
using FluentValidation;
using NationalInstruments.SystemLink.ServiceBase;
using NationalInstruments.SystemLink.ServiceBase.ErrorHandling;
using NationalInstruments.RepositoryService.Model.API;
using NationalInstruments.RepositoryService.WebApi.Errors;

namespace NationalInstruments.RepositoryService.WebApi.Validators
{
    /// <summary>
    /// A validator for the CreateFeed Request.
    /// </summary>
    public class CreateFeedRequestValidator : AbstractValidator<FeedData>
    {
        /// <summary>
        /// The main constructor for the CreateFeedRequestValidator class.
        /// </summary>
        public CreateFeedRequestValidator()
        {
            // Packs both names into a value tuple that matches FeedNameValidator's element names.
            // Example: Name "a" with FeedName "" passes, because the checked name falls back to
            // "a".
            RuleFor(x => new Tuple<string, string>(x.Name, x.FeedName).ToValueTuple()).SetValidator(new FeedNameValidator());
            RuleFor(x => x.Platform).NotNull().WithState((r, o) => GetSkylineError(WebServicesErrorCodes.MissingRequiredJsonKey));
        }

        private NationalInstruments.SystemLink.ServiceBase.HttpError GetSkylineError(ErrorCode errorCode)
        {
            return ErrorBuilder.From(errorCode).Build();
        }
    }
}
