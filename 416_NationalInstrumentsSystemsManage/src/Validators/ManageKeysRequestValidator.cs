/*
 * Validates a key-management request: the request must be present, its key action list must be
 * non-empty, and no two actions may share an Id; each failure carries an InvalidArgument error.
 */
using System.Linq;
using FluentValidation;
using NationalInstruments.SystemLink.ServiceBase.ErrorHandling;
using NationalInstruments.SystemsManagementService.Model.API;
using NationalInstruments.SystemsManagementService.WebApi.Errors;

namespace NationalInstruments.SystemsManagementService.WebApi.Validators
{
    internal class ManageKeysRequestValidator : AbstractValidator<ManageKeysRequest>
    {
        public ManageKeysRequestValidator()
        {
            RuleFor(x => x).NotNull().WithState(r => GetSkylineError(SaltServiceErrorCodes.InvalidArgument));
            RuleFor(x => x.KeyActions).NotEmpty().WithState(r => GetSkylineError(SaltServiceErrorCodes.InvalidArgument));
            // Comparing the distinct Id count with the list length finds duplicates, so Ids a, a,
            // b give 2 against 3 and fail; When keeps a null list out of this check and leaves it
            // to NotEmpty.
            RuleFor(x => x.KeyActions)
                .Must(actions => actions.Select(a => a.Id).Distinct().Count() == actions.Count)
                .When(request => request.KeyActions != null)
                .WithState(r => GetSkylineError(SaltServiceErrorCodes.InvalidArgument));
        }

        private NationalInstruments.SystemLink.ServiceBase.HttpError GetSkylineError(ErrorCode errorCode)
        {
            return ErrorBuilder.From(errorCode).Build();
        }
    }
}
