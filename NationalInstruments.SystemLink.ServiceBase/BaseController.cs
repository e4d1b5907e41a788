using System.Collections.Generic;
using System.Linq;
using FluentValidation;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using NationalInstruments.SystemLink.Auth;
using NationalInstruments.SystemLink.ServiceBase.ErrorHandling;
using NationalInstruments.SystemLink.ServiceBase.Infrastructure.Authentication;

namespace NationalInstruments.SystemLink.ServiceBase
{
    /// <summary>
    /// Base of the services' controllers: the caller's authentication, request validation and the
    /// error responses.
    /// </summary>
    public abstract class BaseController : ControllerBase
    {
        /// <summary>
        /// The caller as the API key authentication found it; null when the request carried no key.
        /// </summary>
        protected AuthResult AuthResult => ApiKeyAuthenticationHandler.GetAuthResult(HttpContext);

        /// <summary>
        /// Runs the validator; on failure the error is the one the failing rule carries as its
        /// state, or one error grouping them when several rules fail. A missing request (null) is
        /// refused as missing its JSON.
        /// </summary>
        protected bool Validate<T>(T request, IValidator<T> validator, out HttpError error)
        {
            if (request == null)
            {
                error = ErrorBuilder.From(WebServicesErrorCodes.MissingRequiredJsonKey).Build();
                return false;
            }

            var result = validator.Validate(request);
            if (result.IsValid)
            {
                error = null;
                return true;
            }

            var errors = result.Errors
                .Select(failure => failure.CustomState as HttpError
                    ?? ErrorBuilder.From(WebServicesErrorCodes.InvalidJsonValueForKey).WithArgs(failure.PropertyName).Build())
                .ToList();
            error = errors.Count == 1 ? errors[0] : CreateOneOrMoreErrorsOccurredHttpError(errors);
            return false;
        }

        /// <summary>
        /// Answers with the error code's status, the body carrying its error.
        /// </summary>
        protected IActionResult CreateResponse(ErrorCode errorCode) => CreateResponse(ErrorBuilder.From(errorCode).Build());

        protected IActionResult CreateResponse(HttpError error)
            => new ObjectResult(new BaseResponse { Error = error }) { StatusCode = (int)error.StatusCode };

        protected IActionResult CreateBadRequestResponse(HttpError error)
            => BadRequest(new BaseResponse { Error = error });

        protected IActionResult CreateUnauthorizedResponse()
            => new ObjectResult(new BaseResponse { Error = ErrorBuilder.From(WebServicesErrorCodes.Unauthorized).Build() })
            {
                StatusCode = StatusCodes.Status401Unauthorized
            };

        protected HttpError CreateOneOrMoreErrorsOccurredHttpError(IEnumerable<HttpError> innerErrors)
            => ErrorBuilder.From(WebServicesErrorCodes.OneOrMoreErrorsOccurred).WithInnerError(innerErrors).Build();
    }
}
