/*
 * Validates a list of feed URIs, failing when the list itself is null and checking each element
 * against the supported schemes. Every failure attaches, as custom state, an HttpError built from
 * InvalidArgument.
 */
using FluentValidation;
using NationalInstruments.RepositoryService.WebApi.Errors;
using NationalInstruments.SystemLink.ServiceBase;
using NationalInstruments.SystemLink.ServiceBase.ErrorHandling;
using System;
using System.Collections.Generic;

namespace NationalInstruments.RepositoryService.WebApi.Validators
{
    public class ConfigureFeedsRequestValidator : AbstractValidator<IEnumerable<string>>
    {
        public ConfigureFeedsRequestValidator()
        {
            RuleFor(feedUris => feedUris).NotNull()
                .WithState(r => GetSkylineError(RepositoryServiceErrorCodes.InvalidArgument));

            RuleForEach(feedUris => feedUris).Must(SupportedFeedUri)
                .WithState(r => GetSkylineError(RepositoryServiceErrorCodes.InvalidArgument));
        }

        private bool SupportedFeedUri(string feedUri)
        {
            if (!Uri.TryCreate(feedUri, UriKind.Absolute, out Uri parsedFeedUri))
            {
                return false;
            }

            return parsedFeedUri.Scheme == Uri.UriSchemeHttps
                || parsedFeedUri.Scheme == Uri.UriSchemeHttp
                || parsedFeedUri.Scheme == Uri.UriSchemeFtp
                || parsedFeedUri.Scheme == Uri.UriSchemeFile;
        }

        private HttpError GetSkylineError(ErrorCode errorCode)
        {
            return ErrorBuilder.From(errorCode).Build();
        }
    }
}
