/*
 * Checks the paging values of a systems query before it runs. Skip must be zero or more and Take
 * must be from 0 to 1000. Every failure is tagged with an HTTP error made from the
 * invalid-query-syntax code.
 */
using FluentValidation;
using NationalInstruments.SystemLink.ServiceBase.ErrorHandling;
using NationalInstruments.SystemsManagementService.Model.API;
using NationalInstruments.SystemsManagementService.WebApi.Errors;

namespace NationalInstruments.SystemsManagementService.WebApi.Validators
{
    internal class QuerySystemsRequestValidator : AbstractValidator<QuerySystemsRequest>
    {
        public QuerySystemsRequestValidator()
        {
            RuleFor(x => x.Skip)
                .GreaterThanOrEqualTo(0)
                .WithState(r => GetSkylineError(SaltServiceErrorCodes.InvalidQuerySyntax));

            // The range is inclusive at both ends: Take = 0 and Take = 1000 pass, while Take =
            // 1001 fails the upper bound.
            RuleFor(x => x.Take)
                .GreaterThanOrEqualTo(0)
                    .WithState(r => GetSkylineError(SaltServiceErrorCodes.InvalidQuerySyntax))
                .LessThanOrEqualTo(1000)
                .WithState(r => GetSkylineError(SaltServiceErrorCodes.InvalidQuerySyntax));
        }

        private NationalInstruments.SystemLink.ServiceBase.HttpError GetSkylineError(ErrorCode errorCode)
        {
            return ErrorBuilder.From(errorCode).Build();
        }
    }
}
