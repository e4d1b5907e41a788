using NationalInstruments.SystemLink.Auth;

using System.Collections.Generic;
using System.Threading.Tasks;

namespace NationalInstruments.RepositoryService.WebApi.Controllers
{
    /// <summary>
    /// Authorization works only from the request headers passed in, so callers must copy the needed
    /// headers into the dictionary first.
    /// </summary>
    public interface IAuthHandler
    {
        /// <summary>
        /// Authorize the request by attempting to validate user by using the Finish2 token or API key if provided.
        /// </summary>
        /// <param name="headers">Headers of the request</param>
        /// <returns>The authorization result</returns>
        Task<AuthResult> AuthorizeRequest(IDictionary<string, string> headers);
    }
}
