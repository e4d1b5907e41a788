/*
 * An MVC exception filter that logs the request method, the path and the full exception. It then
 * replaces the result with a 500 carrying the internal-server-error body.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using NationalInstruments.SystemLink.Logging;
using NationalInstruments.SystemLink.ServiceBase.ErrorHandling;

namespace NationalInstruments.SystemLink.ServiceBase.Infrastructure
{
    /// <summary>
    /// Logs an exception an action lets escape and answers 500 with the internal-server-error
    /// body.
    /// </summary>
    public class UnhandledExceptionFilter : IExceptionFilter
    {
        private readonly ILogger _logger;

        public UnhandledExceptionFilter(ILogger logger)
        {
            _logger = logger;
        }

        public void OnException(ExceptionContext context)
        {
            _logger.LogError($"Unhandled exception in {context.HttpContext.Request.Method} {context.HttpContext.Request.Path}: {context.Exception}");
            context.Result = new ObjectResult(new BaseResponse { Error = ErrorBuilder.From(WebServicesErrorCodes.InternalServerError).Build() })
            {
                StatusCode = StatusCodes.Status500InternalServerError
            };
            // Setting a result alone doesn't stop the exception. Marking it handled makes MVC run
            // this result instead of rethrowing.
            context.ExceptionHandled = true;
        }
    }
}
