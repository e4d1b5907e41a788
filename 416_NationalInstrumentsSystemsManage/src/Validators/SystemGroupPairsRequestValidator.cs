/*
 * Validates a list of system and group pairs. The list must hold at least one item, and each pair
 * that is present must name both a Gid and an Id. Any failure carries an HTTP error built from the
 * invalid-argument code.
 */
using FluentValidation;
using NationalInstruments.SystemLink.ServiceBase.ErrorHandling;
using NationalInstruments.SystemsManagementService.Model.API;
using NationalInstruments.SystemsManagementService.WebApi.Errors;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SystemsManagementService.WebApi.Validators
{
    internal class SystemGroupPairsRequestValidator : AbstractValidator<IEnumerable<SystemGroupPair>>
    {
        public SystemGroupPairsRequestValidator()
        {
            RuleFor(x => x)
                .NotEmpty()
                .WithState(r => GetSkylineError(SaltServiceErrorCodes.InvalidArgument));

            // Null entries count as passing here. A list holding one pair whose Id is null fails,
            // while a list holding only a null entry passes both rules.
            RuleFor(x => x)
                .Must(requestList => requestList.All(request =>
                                         request != null
                                         ? request.Gid != null && request.Id != null
                                         : true)
                                     )
                .WithState(r => GetSkylineError(SaltServiceErrorCodes.InvalidArgument));
        }

        private NationalInstruments.SystemLink.ServiceBase.HttpError GetSkylineError(ErrorCode errorCode)
        {
            return ErrorBuilder.From(errorCode).Build();
        }
    }
}
