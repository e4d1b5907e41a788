using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Net;

namespace NationalInstruments.Web.RalmeMex.Base
{
    /// <summary>
    /// IServiceRequest implemenation using HTTP.
    /// </summary>
    /// 
    public class HttpServiceRequest : IServiceRequest
    {
        private HttpWebRequest _request;
        private ServiceState _serviceState;
        private bool _hasBody;

        /// <summary>
        /// Gets the HttpWebRequest instance.
        /// </summary>
        /// 
        protected HttpWebRequest Request
        {
            get { return _request; }
        }

        /// <summary>
        /// Gets the ServiceState.
        /// </summary>
        /// 
        protected ServiceState ServiceState
        {
            get { return _serviceState; }
        }

        /// <summary>
        /// Creates an instance of HttpServiceRequest.
        /// </summary>
        /// <param name="uri">Base service URI.</param>
        /// <param name="serviceState">State of the services.</param>
        /// <param name="requestCreator">Object responsible for creating web requests.</param>
        /// <param name="method">HTTP method.</param>
        /// <param name="useMethodOverride">Whether method override is used.</param>
        /// 
        public HttpServiceRequest(Uri uri, ServiceState serviceState, IWebRequestCreate requestCreator,
            string method, bool useMethodOverride)
        {
            _serviceState = serviceState;
            _request = (HttpWebRequest)requestCreator.Create(uri);
            Initialize(method, useMethodOverride);
        }

        /// <summary>
        /// Creates an instance of HttpServiceRequest.
        /// </summary>
        /// <param name="uri">Base service URI.</param>
        /// <param name="serviceState">State of the services.</param>
        /// <param name="method">HTTP method.</param>
        /// <param name="useMethodOverride">Whether method override is used.</param>
        /// 
        public HttpServiceRequest(Uri uri, ServiceState serviceState, string method, bool useMethodOverride)
        {
            _serviceState = serviceState;
            _request = (HttpWebRequest)WebRequest.Create(uri);
            Initialize(method, useMethodOverride);
        }


        private void Initialize(string method, bool useMethodOverride)
        {
            // Every request carries the client id, and the auth token whenever a session exists.
            // Login requests therefore also send any current token.
            _request.Headers["x-ni-client-id"] = _serviceState.ClientId;

            if (_serviceState.Session != null)
            {
                _request.Headers["x-ni-authtoken"] = _serviceState.Session.AuthToken;
            }

            if (useMethodOverride)
            {
                // The real verb travels in X-HTTP-Method-Override and the wire method is always
                // POST.
                _request.Method = "POST";
                _request.Headers[HttpHeaders.MethodOverride] = method;
            }
            else
            {
                _request.Method = method;
            }
        }

        /// <summary>
        /// Returns an Exception instance based on a StatusXml interface.
        /// </summary>
        /// <param name="status">Status object.</param>
        /// <returns>An exception instance.</returns>
        /// 
        public virtual Exception GetExceptionForStatusXml(StatusXml status)
        {
            Exception exception;
            ErrorCode error = ErrorCode.InternalError;

            // 200 and 201 mean no error. Other 2xx codes still produce an exception here, though
            // callers only invoke this for codes outside 200–299.
            switch (status.StatusCode)
            {
                case 200:
                case 201:
                    // not an error
                    return null;
                case 401:
                    error = ErrorCode.NotAuthenticated;
                    break;
                default:
                    break;
            }

            // A known SubCode overrides the mapping from StatusCode; for example 401 with SubCode
            // 3 gives NotAuthorized.
            switch (status.SubCode)
            {
                case 1:
                    error = ErrorCode.CompilationFailed;
                    break;
                case 3:
                    error = ErrorCode.NotAuthorized;
                    break;
                case 2:
                    error = ErrorCode.NotAuthenticated;
                    break;
            }

            exception = new ServiceException(status.ToString(), error);
            return exception;
        }

        /// <summary>
        /// Gets or sets the request MIME type.
        /// </summary>
        /// 
        public string ContentType
        {
            get { return _request.ContentType; }
            set { _request.ContentType = value; }
        }

        /// <summary>
        /// Gets the Request stream.
        /// </summary>
        /// <param name="getComplete">The delegate to invoke when the request stream is obtained.</param>
        /// 
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Exception is returned to caller")]
        public virtual void GetRequestStreamAsync(GetStreamComplete getComplete)
        {
            _hasBody = true;
            _request.BeginGetRequestStream(
                delegate(IAsyncResult asyncResult)
                {
                    Stream inStream = null;
                    Exception error = null;

                    try
                    {
                        inStream = _request.EndGetRequestStream(asyncResult);
                    }
                    catch (Exception e)
                    {
                        error = e;
                    }

                    getComplete(inStream, error);
                },
                null);
        }

        /// <summary>
        /// Gets the response stream.
        /// </summary>
        /// <param name="getComplete">The delegate to invoke when the request stream is obtained.
        /// </param>
        /// 
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Exception is returned to caller")]
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "The stream may be kept by the getComplete delegate so we can't dispose here")]
        public virtual void GetResponseStreamAsync(GetStreamComplete getComplete)
        {
            // A request sent without a body (a POST carrying a method override, a sign-in) states
            // its empty length; the desktop stack does not add it by itself.
            if (!_hasBody && _request.Method != HttpMethods.GET)
            {
                _request.ContentLength = 0;
            }
            _request.BeginGetResponse(
                delegate(IAsyncResult asyncResult)
                {
                    Exception error = null;
                    Stream outStream = null;

                    try
                    {
                        HttpWebResponse response = null;
                        try
                        {
                            response = (HttpWebResponse)_request.EndGetResponse(asyncResult);
                        }
                        catch (WebException webEx)
                        {
                            // Non-success HTTP responses surface as a WebException. If the response
                            // carries a status document, read it below and propagate a ServiceException
                            // built from the status instead of a network error.
                            response = webEx.Response as HttpWebResponse;
                            // A non-success reply is kept only if it is a status document;
                            // otherwise the WebException itself is the error.
                            if ((response == null) || (!FenraRo.IsStatusResponse(response)))
                            {
                                if (response != null)
                                {
                                    response.Close();
                                }
                                error = webEx;
                            }
                        }

                        if (error == null)
                        {
                            bool isStatusResponse = FenraRo.IsStatusResponse(response);

                            Stream resultStream = response.GetResponseStream();

                            if (resultStream.CanSeek)
                            {
                                // Allocate a byte array of the exact size of the result then read into
                                // the buffer. This avoids an unnecessary copy to a byte array. Creating a
                                // memory stream on top of the buffer allows for random seeks and doesn't require
                                // memory allocations for a separate structure.
                                byte[] bytes = new byte[resultStream.Length];
                                // Assumes one Read fills the buffer and that Length fits in an
                                // int.
                                resultStream.Read(bytes, 0, (int)resultStream.Length);
                                outStream = new MemoryStream(bytes, false);
                            }
                            else
                            {
                                // Can't seek on the result stream, so we have no idea the end length of
                                // the stream. Use a memory stream since its able to grow and to seek.
                                MemoryStream memoryStream = new MemoryStream();

                                int bytesRead;
                                byte[] buffer = new byte[4096];
                                do
                                {
                                    // A 0-byte read ends the loop; writing 0 bytes on the final
                                    // pass is harmless.
                                    bytesRead = resultStream.Read(buffer, 0, buffer.Length);
                                    memoryStream.Write(buffer, 0, bytesRead);
                                } while (bytesRead > 0);

                                memoryStream.Seek(0, SeekOrigin.Begin);
                                outStream = memoryStream;
                            }

                            // The response is closed once the body has been copied into memory, so
                            // outStream outlives it.
                            response.Close();

                            if (isStatusResponse)
                            {
                                StatusXml status = FenraRo.GetStatusXml(outStream);
                                // The stream is rewound after parsing the status, so callers
                                // deserialize from the start.
                                outStream.Position = 0;

                                if (status != null)
                                {
                                    if ((status.StatusCode < 200) || (status.StatusCode >= 300))
                                    {
                                        error = GetExceptionForStatusXml(status);
                                        // On error the body is dropped, so callers get either a
                                        // stream or an error, never both.
                                        outStream = null;
                                    }
                                }
                                else
                                {
                                    error = new ServiceException("Malformed status response",
                                        ErrorCode.InternalError);
                                }
                            }
                        }
                    }
                    catch (System.Security.SecurityException e)
                    {
                        error = e;
                    }
                    catch (Exception e)
                    {
                        error = e;
                    }

                    getComplete(outStream, error);
                },
                null);
        }

        /// <summary>
        /// Support headers.
        /// </summary>
        protected sealed class HttpHeaders
        {
            /// <summary>
            /// Method override header.
            /// </summary>
            public const string MethodOverride = "X-HTTP-Method-Override";

            private HttpHeaders()
            {
            }
        }
    }
}
