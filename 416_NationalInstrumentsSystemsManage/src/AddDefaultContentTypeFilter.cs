using System;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.Extensions.Primitives;

namespace NationalInstruments.SystemsManagementService.WebApi
{
    /// <summary>
    /// Adds default content type for some HTTP requests that require the content type.
    /// </summary>
    internal class AddDefaultContentTypeFilter : IResourceFilter
    {
        /// <summary>
        /// Nothing to do after the action runs; the header is only needed before model binding.
        /// </summary>
        public void OnResourceExecuted(ResourceExecutedContext context)
        {
        }

        public void OnResourceExecuting(ResourceExecutingContext context)
        {
            // Only fills in a missing header, so a client-supplied content type is never
            // overwritten.
            if (!context.HttpContext.Request.Headers.ContainsKey("Content-Type"))
            {
                context.HttpContext.Request.Headers["Content-Type"] = new StringValues(
                        "application/json");
            }
        }
    }
}
