/*
 * Validates a clone request by pairing Name and FeedName into a value tuple and handing that pair
 * to FeedNameValidator.
 */
using System;
using FluentValidation;
using NationalInstruments.RepositoryService.Model.API;

namespace NationalInstruments.RepositoryService.WebApi.Validators
{
    public class CloneFeedRequestValidator : AbstractValidator<FeedBasicData>
    {
        public CloneFeedRequestValidator()
        {
            RuleFor(x => new Tuple<string, string>(x.Name, x.FeedName).ToValueTuple()).SetValidator(new FeedNameValidator());
        }
    }
}
