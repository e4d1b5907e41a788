using System;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using NationalInstruments.SystemLink.Auth;
using NationalInstruments.SystemLink.ServiceBase.ErrorHandling;
using NationalInstruments.SystemLink.ServiceBase.Infrastructure.Authentication;

namespace NationalInstruments.SystemLink.ServiceBase
{
    /// <summary>
    /// Lets an action run only for a caller authenticated by API key in an organization. With an
    /// action and checkPrivilege, the caller's policies must also grant that action; with
    /// checkPrivilege false the action only names the privilege, and the service checks it per
    /// resource.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
    public class NIApiKeyAuthorizeAttribute : Attribute, IAuthorizationFilter
    {
        public NIApiKeyAuthorizeAttribute(string action = null, bool checkPrivilege = true)
        {
            Action = action;
            CheckPrivilege = checkPrivilege;
        }

        public string Action { get; }

        public bool CheckPrivilege { get; }

        public void OnAuthorization(AuthorizationFilterContext context)
        {
            var authResult = ApiKeyAuthenticationHandler.GetAuthResult(context.HttpContext);
            var authorized = authResult != null && authResult.Status == AuthStatus.OK
                && (Action == null || !CheckPrivilege || PolicyEvaluator.HasAction(Action, authResult.Policies));
            if (!authorized)
            {
                context.Result = new ObjectResult(new BaseResponse { Error = ErrorBuilder.From(WebServicesErrorCodes.Unauthorized).Build() })
                {
                    StatusCode = StatusCodes.Status401Unauthorized
                };
            }
        }
    }
}
