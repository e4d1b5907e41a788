/*
 * Requires a package import request to hold at least one import descriptor, and reports a failure
 * with a repository-specific HttpError.
 */
using FluentValidation;
using NationalInstruments.SystemLink.ServiceBase;
using NationalInstruments.SystemLink.ServiceBase.ErrorHandling;
using NationalInstruments.RepositoryService.Model.API;
using NationalInstruments.RepositoryService.WebApi.Errors;

namespace NationalInstruments.RepositoryService.WebApi.Validators
{
    /// <summary>
    /// A validator for the ImportPackagesRequest.
    /// </summary>
    public class ImportPackagesRequestValidator : AbstractValidator<PackageImportRequest>
    {
        /// <summary>
        /// The main constructor for the ImportPackagesRequestValidator class.
        /// </summary>
        public ImportPackagesRequestValidator()
        {
            // NotEmpty fails both when PackageImportDescriptors is null and when it has no
            // elements. Either case yields the same error code.
            RuleFor(x => x.PackageImportDescriptors).NotEmpty().WithState((r, o) => GetSkylineError(RepositoryServiceErrorCodes.RepositoryServiceMissingPackageImportDescriptors));
        }

        /// <summary>
        /// Builds the error with no message arguments. WithState passes a lambda, so this is called
        /// only when the rule fails.
        /// </summary>
        private NationalInstruments.SystemLink.ServiceBase.HttpError GetSkylineError(ErrorCode errorCode)
        {
            return ErrorBuilder.From(errorCode).Build();
        }
    }
}
