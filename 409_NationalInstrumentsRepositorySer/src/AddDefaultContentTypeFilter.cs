/*
 * Before model binding, gives any request lacking a Content-Type header the value application/json
 * so its body is read as JSON; existing headers are left as they are.
 */
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.Extensions.Primitives;

namespace NationalInstruments.RepositoryService.WebApi
{
    internal class AddDefaultContentTypeFilter : IResourceFilter
    {
        public void OnResourceExecuted(ResourceExecutedContext context) { }

        public void OnResourceExecuting(ResourceExecutingContext context)
        {
            if (!context.HttpContext.Request.Headers.ContainsKey("Content-Type"))
            {
                context.HttpContext.Request.Headers["Content-Type"] = new StringValues("application/json");
            }
        }
    }
}
