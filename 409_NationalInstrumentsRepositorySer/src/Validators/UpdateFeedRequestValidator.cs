/*
 * Validates a feed update request: the Name/FeedName pair goes to FeedNameValidator and
 * Description must be present, and each failure carries an HttpError as its state.
 */
using System;
using FluentValidation;
using NationalInstruments.RepositoryService.Model.API;
using NationalInstruments.SystemLink.ServiceBase;
using NationalInstruments.SystemLink.ServiceBase.ErrorHandling;

namespace NationalInstruments.RepositoryService.WebApi.Validators
{
    /// <summary>
    /// Validator for UpdateFeedRequest.
    /// </summary>
    public class UpdateFeedRequestValidator : AbstractValidator<FeedBasicData>
    {
        public UpdateFeedRequestValidator()
        {
            RuleFor(x => new Tuple<string, string>(x.Name, x.FeedName).ToValueTuple())
                .SetValidator(new FeedNameValidator());
            // This rule uses NotNull, not NotEmpty, so an empty Description passes, and only a
            // null value reports MissingRequiredJsonKey.
            RuleFor(x => x.Description).NotNull().WithState(r => GetSkylineError(WebServicesErrorCodes.MissingRequiredJsonKey));
        }

        private HttpError GetSkylineError(ErrorCode errorCode)
        {
            return ErrorBuilder.From(errorCode).Build();
        }
    }
}
