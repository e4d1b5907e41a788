using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Web;
using System.Web.SessionState;
using System.Drawing.Imaging;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.WebForms
{
    /// <summary>
    /// The web image state handler.  Given request parameters, will create/return an image.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class ImageStateHandler : IHttpHandler, IReadOnlySessionState
    {
        private const string HttpVerbGet = "GET";
        /// <summary>
        /// Initializes a new instance of the ImageStateHandler class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ImageStateHandler()
        {
        }
        /// <summary>
        /// This handler can be reused for other requests, so this is true.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool IsReusable
        {
            // The handler keeps no per-request state, so one instance may serve many requests.
            get { return true; }
        }

        /// <summary>
        /// Gets the app relative virtual path name of this handler.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static string HandlerPath
        {
            get
            {
                return "ImageStateHandler.axd";
            }
        }

        /// <summary>
        /// Gets the assembly qualified type name.  
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static string HandlerType
        {
            get
            {
                return typeof(ImageStateHandler).AssemblyQualifiedName;
            }
        }

        /// <summary>
        /// Gets the http verb to use when calling this handler.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static string HandlerVerb
        {
            get
            {
                return HttpVerbGet;
            }
        }
        /// <summary>
        /// Gets an appropriate byte array containing the image based on session state for the client.
        /// </summary>
        /// <param name="context">The HttpContext for the web request.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ProcessRequest(HttpContext context)
        {
            if (context == null || context.Response == null)
                throw ExceptionBuilderBase.ArgumentNull("context");

            // HttpRequest's indexer searches the query string, form, cookies and server variables.
            // An absent key gives null.
            string id = context.Request["Id"];
            string uid = context.Request["Uid"];
            string state = context.Request["State"];
            byte[] imageArray = null;
            string mimeString = null;

            // Load fills both values by reference. Unless both are set, nothing is written and the
            // response stays empty.
            ImageState.Load(context, id, state, ref imageArray, ref mimeString);
            if (imageArray != null && mimeString != null)
            {
                HttpResponse response = context.Response;
                // Output is unbuffered, so the content type and cache headers must be set before
                // BinaryWrite sends the first bytes.
                response.BufferOutput = false;
                response.ContentType = mimeString;
                // With a Uid the default cache policy is kept, so a uniquely identified image can
                // be cached.
                if (uid == null && response.Cache != null)
                {
                    //No unique image identifier, so we disable caching.  
                    HttpCachePolicy cache = response.Cache;
                    
                    // All four settings apply: no-cache for clients and proxies, no server output
                    // caching, no storing, and immediate expiry.
                    cache.SetCacheability(HttpCacheability.NoCache);
                    cache.SetNoServerCaching();
                    cache.SetNoStore();
                    cache.SetMaxAge(TimeSpan.Zero);
                }
                response.BinaryWrite(imageArray);
            }
        }
    }
}
