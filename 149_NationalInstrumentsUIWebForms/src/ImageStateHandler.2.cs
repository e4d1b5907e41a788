/*
 * Serves image bytes stored by ImageState to the browser through an HTTP handler. ProcessRequest
 * reads the Id, Uid and State query values, asks ImageState.Load for a buffer and content type,
 * and writes the bytes only when both come back non-null; otherwise the response stays empty.
 * Requests without a Uid also get all caching turned off. HandlerPath, HandlerType and HandlerVerb
 * supply the path, assembly-qualified type name and verb for registering the handler.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;

using NationalInstruments.Restricted;

namespace NationalInstruments.UI.WebForms
{
    /// <summary>
    /// HTTP handler to pass image data to the browser
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class ImageStateHandler : IHttpHandler, IReadOnlySessionState
    {
        const string HandlerVerbConstant = "GET";
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ImageStateHandler()
	        : base()
        {

        }
        #region IHttpHandler Members

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool IsReusable
        {
            // The handler has no instance fields, so ASP.NET may reuse one instance for many
            // requests.
            get { return true; }
        }

        // Process the HTTP request
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ProcessRequest(HttpContext context)
        {
            // Both a null context and a null Response are reported as a null "context" argument.
            if ((null == context) || (null == context.Response))
            {
                throw ExceptionBuilderBase.ArgumentNull("context");
            }

            // Get the ids from the incoming URL
            string id = context.Request["Id"];
            string uid = context.Request["Uid"];
            string state = context.Request["State"];

            // Load the cached information for this control
            byte[] buffer = null;
            string contentType = null;
            ImageState.Load(context, id, state, out buffer, out contentType);			

            // Either out value may be null, for example for an unknown id, and then nothing is
            // written.
            if ((null != buffer) && (null != contentType))
            {
                // Write the content buffer to the Response stream
                HttpResponse response = context.Response;
                response.BufferOutput = false;
                response.ContentType = contentType;
                // With no Uid the response is marked no-cache, no-store and max age zero, so each
                // request is served fresh; a Uid keeps the default cache policy.
                if ((null == uid) && (response.Cache != null))
                {
                    HttpCachePolicy cache = response.Cache;
                    cache.SetCacheability(HttpCacheability.NoCache);
                    cache.SetNoServerCaching();
                    cache.SetNoStore();
                    cache.SetMaxAge(TimeSpan.Zero);
                }
                response.BinaryWrite(buffer);
            }            
        }

        #endregion

        [EditorBrowsable(EditorBrowsableState.Never)]
        public static string HandlerPath
        {
            get { return "ImageStateHandler.axd"; }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static string HandlerType
        {
            get { return typeof(ImageStateHandler).AssemblyQualifiedName; }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static string HandlerVerb
        {
            get { return HandlerVerbConstant; }
        }
    }

}
