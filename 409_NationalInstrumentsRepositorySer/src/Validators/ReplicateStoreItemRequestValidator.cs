/*
 * Validates a store item replication request: the Name/FeedName pair goes to FeedNameValidator,
 * and StoreItemId, DownloadItemVersion and StoreItemInstallerGuid must not be empty, with each
 * failure carrying an HttpError as its state.
 */
using System;
using FluentValidation;
using NationalInstruments.RepositoryService.Model.API;
using NationalInstruments.SystemLink.ServiceBase;
using NationalInstruments.SystemLink.ServiceBase.ErrorHandling;

namespace NationalInstruments.RepositoryService.WebApi.Validators
{
    public class ReplicateStoreItemRequestValidator : AbstractValidator<StoreItemRequest>
    {
        public ReplicateStoreItemRequestValidator()
        {
            RuleFor(x => new Tuple<string, string>(x.Name, x.FeedName).ToValueTuple())
                .SetValidator(new FeedNameValidator());
            RuleFor(x => x.StoreItemId).NotEmpty().WithState(r => GetSkylineError(WebServicesErrorCodes.InvalidJsonValueForKey));
            // A null version fails this rule with MissingRequiredJsonKey and also fails the
            // NotEmpty rule below, so it can report both codes, while an empty but non-null value
            // reports only InvalidJsonValueForKey; the installer GUID rules pair up the same way.
            RuleFor(x => x.DownloadItemVersion).NotNull().WithState(r => GetSkylineError(WebServicesErrorCodes.MissingRequiredJsonKey));
            RuleFor(x => x.DownloadItemVersion).NotEmpty().WithState(r => GetSkylineError(WebServicesErrorCodes.InvalidJsonValueForKey));
            RuleFor(x => x.StoreItemInstallerGuid).NotNull().WithState(r => GetSkylineError(WebServicesErrorCodes.MissingRequiredJsonKey));
            RuleFor(x => x.StoreItemInstallerGuid).NotEmpty().WithState(r => GetSkylineError(WebServicesErrorCodes.InvalidJsonValueForKey));
        }

        private HttpError GetSkylineError(ErrorCode errorCode)
        {
            return ErrorBuilder.From(errorCode).Build();
        }
    }
}
