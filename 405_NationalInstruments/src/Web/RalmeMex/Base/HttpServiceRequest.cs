/*
 * Wraps an HttpWebRequest for one service call. The constructors create the request, optionally
 * through a supplied IWebRequestCreate, and stamp it with the client id, an auth token from the
 * ServiceState session and the HTTP method. Callers then use GetRequestStreamAsync to write a body
 * and GetResponseStreamAsync to get the reply as a fully buffered, seekable stream. Non-2xx
 * replies are read as a StatusXml document and turned into an exception through the overridable
 * GetExceptionForStatusXml.
 */
using System;
using System.Net;
using System.IO;

namespace NationalInstruments.Web.RalmeMex.Base
{
    public class HttpServiceRequest : IServiceRequest
    {
        /// <summary>
        /// May be null; in that case GetSessionOrDefault decides which session, if any, supplies
        /// the auth token.
        /// </summary>
        Credentials _credentials;
        HttpWebRequest _request;
        ServiceState _serviceState;

        /// <summary>
        /// Names of headers this class sets beyond the client id and auth token.
        /// </summary>
        protected sealed class HttpHeaders
        {
            public const string MethodOverride = "X-HTTP-Method-Override";

            private HttpHeaders()
            {
            }
        }

        protected HttpWebRequest Request
        {
            get
            {
                return _request;
            }
        }

        protected ServiceState ServiceState
        {
            get
            {
                return _serviceState;
            }
        }

        /// <summary>
        /// The requestCreator overloads let a caller decide how the WebRequest is built; the result
        /// must be an HttpWebRequest or the cast throws.
        /// </summary>
        public HttpServiceRequest(Uri uri, ServiceState serviceState, Credentials credentials, IWebRequestCreate requestCreator, string method, bool useMethodOverride)
        {
            _serviceState = serviceState;
            _credentials = credentials;
            _request = (HttpWebRequest) requestCreator.Create(uri);
            Initialize(method, useMethodOverride);
        }

        public HttpServiceRequest(Uri uri, ServiceState serviceState, IWebRequestCreate requestCreator, string method, bool useMethodOverride)
            : this(uri, serviceState, null, requestCreator, method, useMethodOverride)
        {
        }

        public HttpServiceRequest(Uri uri, ServiceState serviceState, Credentials credentials, string method, bool useMethodOverride)
        {
            _serviceState = serviceState;
            _credentials = credentials;
            _request = (HttpWebRequest)WebRequest.Create(uri);
            Initialize(method, useMethodOverride);
        }

        public HttpServiceRequest(Uri uri, ServiceState serviceState, string method, bool useMethodOverride)
            : this(uri, serviceState, null, method, useMethodOverride)
        {
        }

        /// <summary>
        /// Every constructor calls this after _request exists, since it writes headers onto the
        /// request.
        /// </summary>
        private void Initialize(string method, bool useMethodOverride)
        {
            _request.Headers["x-ni-client-id"] = _serviceState.ClientId;
            // Without a session the request goes out with no auth token header.
            Session session = _serviceState.GetSessionOrDefault(_credentials);

            if (session != null)
            {
                _request.Headers["x-ni-authtoken"] = session.AuthToken;
            }

            // Example: PUT with override sends POST and puts PUT in X-HTTP-Method-Override;
            // without override the verb is used directly.
            if (useMethodOverride)
            {
                _request.Method = HttpMethods.POST;
                _request.Headers[HttpHeaders.MethodOverride] = method;
            }
            else
            {
                _request.Method = method;
            }
        }

        /// <summary>
        /// Maps a parsed status document to an exception, or to null for codes 200 and 201.
        /// </summary>
        public virtual Exception GetExceptionForStatusXml(StatusXml status)
        {
            ErrorCode errorCode = ErrorCode.InternalError;

            if (status.StatusCode == (int)HttpStatusCode.OK || status.StatusCode == (int)HttpStatusCode.Created)
            {
                return null;
            }

            switch (status.StatusCode)
            {
                case (int)HttpStatusCode.Unauthorized:
                    errorCode = ErrorCode.NotAuthenticated;
                    break;
                default:
                    break;
            }

            // The sub-code is checked after the HTTP code and overrides it. Code 401 with SubCode
            // 3 gives NotAuthorized. Code 401 with SubCode 0 gives NotAuthenticated. Code 500 with
            // SubCode 0 stays InternalError.
            switch (status.SubCode)
            {
                case 1:
                    errorCode = ErrorCode.CompilationFailed;
                    break;
                case 3:
                    errorCode = ErrorCode.NotAuthorized;
                    break;
                case 2:
                    errorCode = ErrorCode.NotAuthenticated;
                    break;
                default:
                    break;
            }

            // The message is the multi-line text from StatusXml.ToString.
            return new ServiceException(status.ToString(), errorCode);
        }

        public string ContentType
        {
            get
            {
                return _request.ContentType;
            }

            set
            {
                _request.ContentType = value;
            }
        }

        /// <summary>
        /// The callback runs on the thread that completes the asynchronous request, with either a
        /// stream or an error.
        /// </summary>
        public virtual void GetRequestStreamAsync(GetStreamComplete getComplete)
        {
            _request.BeginGetRequestStream(asyncResult =>
            {
                Stream outputStream = null;
                Exception error = null;
                try
                {
                    outputStream = _request.EndGetRequestStream(asyncResult);
                }
                catch (Exception ex)
                {
                   // Exceptions that ExceptionHelper.ShouldExceptionBeCaught accepts go to the
                   // callback with a null stream; any others are rethrown from the completion
                   // callback.
                   if (ExceptionHelper.ShouldExceptionBeCaught(ex))
                   {
                        error = ex;
                   }
                   else
                   {
                       throw;
                   }
                }

                getComplete(outputStream, error);
            }, null);
        }

        public virtual void GetResponseStreamAsync(GetStreamComplete getComplete)
        {
            _request.BeginGetResponse(asyncResult =>
            {
                Exception error = null;
                Stream responseStream = null;

                try
                {
                    HttpWebResponse response = null;
                    try
                    {
                        // EndGetResponse throws WebException for error statuses. If the exception
                        // carries a response, that response is processed like a normal one so its
                        // status body can be read.
                        response = (HttpWebResponse)_request.EndGetResponse(asyncResult);
                    }
                    catch (WebException we)
                    {
                        response = we.Response as HttpWebResponse;

                        if (response == null)
                        {
                            // Only a WebException with no HTTP response, such as a connection
                            // failure, is passed on directly as the error.
                            error = we;
                        }
                    }

                    if (error == null)
                    {
                        // Decided before the body is read, because the response is closed inside
                        // the using block below.
                        bool preParse = FenraRo.ShouldPreParseAsStatusXml(response);
                        // The body is copied into a MemoryStream so the network response can be
                        // closed here while the caller still gets a seekable stream.
                        using (Stream baseStream = response.GetResponseStream())
                        {
                            if (baseStream.CanSeek)
                            {
                                // A seekable stream is read in one call sized by its Length.
                                byte[] responseBytes = new byte[baseStream.Length];
                                baseStream.Read(responseBytes, 0, (int)baseStream.Length);
                                responseStream = new MemoryStream(responseBytes, false);
                            }
                            else
                            {
                                MemoryStream memoryStream = new MemoryStream();
                                int bytesRead;
                                byte[] buffer = new byte[4096];
                                // Otherwise the body is copied in 4096-byte chunks until Read
                                // returns 0, and the copy is then rewound to position 0.
                                do
                                {
                                    bytesRead = baseStream.Read(buffer, 0, buffer.Length);
                                    memoryStream.Write(buffer, 0, bytesRead);
                                }
                                while (bytesRead > 0);
                                memoryStream.Seek(0, SeekOrigin.Begin);
                                responseStream = memoryStream;
                            }
                            response.Close();
                        }

                        //If we should preparse and we are successful get the status
                        if (preParse)
                        {
                            // For non-2xx replies the body is consumed as a status document and
                            // discarded, so the callback gets an error and a null stream instead
                            // of the body.
                            StatusXml status = FenraRo.GetStatusXml(responseStream);
                            if (status != null)
                            {
                                error = GetExceptionForStatusXml(status);
                                responseStream.Dispose();
                                responseStream = null;
                            }
                            else
                            {
                                // A non-2xx body that is not a Status document still becomes an
                                // error.
                                error = new ServiceException("Malformed status response", ErrorCode.InternalError);
                                responseStream.Dispose();
                                responseStream = null;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Same filter as in GetRequestStreamAsync: accepted exceptions are reported
                    // and any others are rethrown.
                    if (ExceptionHelper.ShouldExceptionBeCaught(ex))
                    {
                        error = ex;
                    }
                    else
                    {
                        throw;
                    }
                }

                getComplete(responseStream, error);
            }, null);
        }
    }
}
