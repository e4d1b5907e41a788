/*
 * Rejects an AddPackageReferencesRequest whose PackageReferences is null or empty. The failure
 * carries, as its custom state, an HttpError built from the MissingRequiredJsonKey error code.
 */
using FluentValidation;
using NationalInstruments.RepositoryService.Model.API;
using NationalInstruments.SystemLink.ServiceBase;
using NationalInstruments.SystemLink.ServiceBase.ErrorHandling;

namespace NationalInstruments.RepositoryService.WebApi.Validators
{
    public class AddPackageReferencesRequestValidator : AbstractValidator<AddPackageReferencesRequest>
    {
        public AddPackageReferencesRequestValidator()
        {
            RuleFor(x => x.PackageReferences).NotEmpty()
                .WithState(r => GetSkylineError(WebServicesErrorCodes.MissingRequiredJsonKey));
        }

        private HttpError GetSkylineError(ErrorCode errorCode)
        {
            return ErrorBuilder.From(errorCode).Build();
        }
    }
}
