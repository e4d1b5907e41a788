using System.Net;

namespace NationalInstruments.HelpServer
{
    /// <summary>
    /// Defines the public interface for a specific HTTP request handler.
    /// </summary>
    public interface IHttpRequestHandler
    {
        /// <summary>
        /// Gets the resource request name.  This defines the logical object that object
        /// ends at in the path.
        /// </summary>
        /// <remarks>
        /// If this handler handles creating user accounts, the path could look as follows:
        /// http://help/users/create_user.  If this was a delete user request,
        /// http://help/users/delete_user. The resource request name is all logical resources
        /// in between the "%PRODUCT%" and what is requested, such as "create_user" and "delete_user".
        /// </remarks>
        string ResourceRequestName { get; }

        /// <summary>
        /// Handles specified HTTP request.
        /// </summary>
        /// <param name="request">HTTP request object from the request received.</param>
        /// <param name="response">HTTP response object from the request received.</param>
        void HandleRequest(HttpListenerRequest request, HttpListenerResponse response);
    }
}
