/*
 * Validates a feed replication request: the Name/FeedName pair goes to FeedNameValidator, a null
 * Platform or an empty Uri fails, and each failure carries, as its state, an HttpError built from
 * a web service error code.
 */
using System;
using FluentValidation;
using NationalInstruments.RepositoryService.Model.API;
using NationalInstruments.SystemLink.ServiceBase;
using NationalInstruments.SystemLink.ServiceBase.ErrorHandling;

namespace NationalInstruments.RepositoryService.WebApi.Validators
{
    public class ReplicateFeedRequestValidator : AbstractValidator<FeedDataWithURI>
    {
        public ReplicateFeedRequestValidator()
        {
            // Packs both name fields into one value tuple so that FeedNameValidator can judge them
            // together as a single rule.
            RuleFor(x => new Tuple<string, string>(x.Name, x.FeedName).ToValueTuple())
                .SetValidator(new FeedNameValidator());
            RuleFor(x => x.Platform).NotNull().WithState(r => GetSkylineError(WebServicesErrorCodes.MissingRequiredJsonKey));
            RuleFor(x => x.Uri).NotEmpty().WithState(r => GetSkylineError(WebServicesErrorCodes.InvalidJsonValueForKey));
        }

        private HttpError GetSkylineError(ErrorCode errorCode)
        {
            return ErrorBuilder.From(errorCode).Build();
        }
    }
}
