/*
 * Validates a package query. At least one system configuration is required, and any requested
 * field names must come from a fixed list. Each configuration is then checked by
 * SystemConfigurationValidator. Both request-level rules report InvalidArgument through an
 * HttpError.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using FluentValidation;
using NationalInstruments.SystemLink.ServiceBase;
using NationalInstruments.SystemLink.ServiceBase.ErrorHandling;
using NationalInstruments.RepositoryService.Model.API;
using NationalInstruments.RepositoryService.WebApi.Errors;

namespace NationalInstruments.RepositoryService.WebApi.Validators
{
    /// <summary>
    /// A validator for the QueryAvailablePackagesRequest.
    /// </summary>
    public class QueryAvailablePackagesRequestValidator : AbstractValidator<QueryAvailablePackagesRequest>
    {
        /// <summary>
        /// Uses the default HashSet comparer, which is ordinal and case-sensitive. For example,
        /// "Name" is accepted and "name" is rejected.
        /// </summary>
        static readonly HashSet<string> SupportedFieldNames = new HashSet<string> {
            "Arch",
            "Breaks",
            "Conflicts",
            "Depends",
            "Description",
            "DisplayName",
            "DisplayVersion",
            "Enhances",
            "Essential",
            "FileName",
            "HardwareSupport",
            "Homepage",
            "InstalledSize",
            "Maintainer",
            "Name",
            "Plugin",
            "PreDepends",
            "Priority",
            "Provides",
            "Recommends",
            "ReleaseNotes",
            "Replaces",
            "Section",
            "Size",
            "Source",
            "StoreProduct",
            "Suggests",
            "Tags",
            "UserVisible",
            "Version"
        };
        /// <summary>
        /// The main constructor for the QueryAvailablePackagesRequestValidator class.
        /// </summary>
        public QueryAvailablePackagesRequestValidator()
        {
            // A null or empty SystemConfigurations list fails here with InvalidArgument.
            RuleFor(x => x.SystemConfigurations).NotEmpty().WithState((r, o) => GetSkylineError(RepositoryServiceErrorCodes.InvalidArgument));
            // The Fields rule and the configuration rule report the same code, so the error state
            // alone does not show which one failed.
            RuleFor(x => x.Fields).Must(ValidFieldNames).WithState((r, o) => GetSkylineError(RepositoryServiceErrorCodes.InvalidArgument));
            // Applies the nested validator to each element of SystemConfigurations, and its
            // failures are added to this validator's result.
            RuleForEach(x => x.SystemConfigurations).SetValidator(new SystemConfigurationValidator());
        }

        private bool ValidFieldNames(IEnumerable<string> fields)
        {
            // A null Fields list passes, and so does an empty one, since All is true for no
            // elements. One unknown name, such as ["Name", "Color"], fails the whole list.
            return fields == null || fields.All(ValidFieldName);
        }

        private bool ValidFieldName(string field)
        {
            // A null entry is not in the set, so Contains returns false and the list is rejected.
            return SupportedFieldNames.Contains(field);
        }

        private NationalInstruments.SystemLink.ServiceBase.HttpError GetSkylineError(ErrorCode errorCode)
        {
            return ErrorBuilder.From(errorCode).Build();
        }
    }
}
