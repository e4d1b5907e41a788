/*
 * Requires a remove request to list at least one package reference, and reports a missing required
 * JSON key as an HttpError.
 */
using FluentValidation;
using NationalInstruments.SystemLink.ServiceBase;
using NationalInstruments.SystemLink.ServiceBase.ErrorHandling;
using NationalInstruments.RepositoryService.Model.API;

namespace NationalInstruments.RepositoryService.WebApi.Validators
{
    /// <summary>
    /// A validator for the RemovePackageReferencesRequest.
    /// </summary>
    public class RemovePackageReferencesRequestValidator : AbstractValidator<RemovePackageReferencesRequest>
    {
        /// <summary>
        /// The main constructor for the RemovePackageReferencesRequestValidator class.
        /// </summary>
        public RemovePackageReferencesRequestValidator()
        {
            // A null PackageReferences and an empty one both fail this NotEmpty rule with the same
            // error code.
            RuleFor(x => x.PackageReferences).NotEmpty().WithState((r, o) => GetSkylineError(WebServicesErrorCodes.MissingRequiredJsonKey));
        }

        private NationalInstruments.SystemLink.ServiceBase.HttpError GetSkylineError(ErrorCode errorCode)
        {
            return ErrorBuilder.From(errorCode).Build();
        }
    }
}
