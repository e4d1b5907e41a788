using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using NationalInstruments.Core;

namespace NationalInstruments.WebServer
{
    /// <summary>
    /// The request loop of the program's local web servers (the help server, the panels' server): each request is
    /// handled in turn until the listener closes.
    /// </summary>
    internal static class HttpListenerLoop
    {
        /// <summary>
        /// Hands each request of <paramref name="listener"/> to <paramref name="handle"/>; a request whose handling fails
        /// is answered with a server error (or dropped when the client went away), and the loop goes on.
        /// </summary>
        /// <param name="listener">The started listener.</param>
        /// <param name="handle">Answers a request.</param>
        /// <returns>The loop, done when the listener closes.</returns>
        public static async Task ServeAsync(HttpListener listener, Action<HttpListenerContext> handle)
        {
            while (listener != null && listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await listener.GetContextAsync().ConfigureAwait(false);
                }
                catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException || e is InvalidOperationException)
                {
                    return;
                }
                try
                {
                    handle(context);
                }
                catch (Exception e) when (e is HttpListenerException || e is IOException)
                {
                    // The client went away; the next request is served as usual.
                }
                catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
                {
                    // A handler that fails answers this request with a server error; the server keeps serving.
                    context.Response.StatusCode = (int)HttpStatusCode.InternalServerError;
                    context.Response.Close();
                }
            }
        }
    }
}
