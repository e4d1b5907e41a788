using System;
using System.IO;
using System.Net;
using System.Text;
using System.Windows;
using System.Threading;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SystemApi {
    /// <summary>
    /// Creates a WebRequestFactory to handle requests to a SysAPI server API.
    /// </summary>
    public class WebRequestFactory : IRequestFactory2 {
        mxSysFramework _framework;

        /// <summary>
        /// Creates a WebRequestFactory
        /// </summary>
        /// <param name="framework">The Framework under which the created requests will operate.</param>
        public WebRequestFactory(mxSysFramework framework) {
            _framework = framework;
        }

        private mxSysFramework Framework { get { return _framework; } }

        #region IRequestFactory Members
        /// <summary>
        /// Creates a new open IRequest. 
        /// This method uses an authenticator under the hood. 
        /// The authenticator instance used is the first one to provide credentials among this request factory's Framework's Authenticators.
        /// </summary>
        /// <param name="host">The host to connect to</param>
        /// <returns>An open IRequest</returns>
        public IRequest CreateOpenRequest(string host) {
            Uri uri = BuildUri(host, "server");
            return new SysWebRequest(Framework.Authenticator.CreateWebRequest(uri));
        }

        /// <summary>
        /// Creates a new IRequest to an authenticated web method. This method uses an authenticator under the hood. 
        /// The authenticator instance used is the first one to provide credentials among this request factory's Framework's Authenticators.
        /// </summary>
        /// <param name="host">The host to connect to</param>
        /// <returns>An authenticated IRequest</returns>
        public IRequest CreateAuthenticatedRequest(string host) {
            Uri uri = BuildUri(host, "server_authenticated");
            return new SysWebRequest(Framework.Authenticator.CreateWebRequest(uri));
        }

        /// <summary>
        /// Creates a new IRequest to a server_firmware web method. This method uses an authenticator under the hood. 
        /// The authenticator instance used is the first one to provide credentials among this request factory's Framework's Authenticators.
        /// </summary>
        /// <param name="host">The host to connect to</param>
        /// <returns>A firmware IRequest</returns>
        public IRequest CreateFirmwareRequest(string host) {
            Uri uri = BuildUri(host, "server_firmware");
            return new SysWebRequest(Framework.Authenticator.CreateWebRequest(uri));
        }

        /// <summary>
        /// Creates a new IRequest to a server_authenticated web method. This method uses an authenticator under the hood. 
        /// The authenticator instance used is the first one to provide credentials among this request factory's Framework's Authenticators.
        /// </summary>
        /// <param name="host">The host to connect to</param>
        /// <returns>An authenticated IRequest</returns>
        public IRequest CreateEncryptedRequest(string host) {
            Uri uri = BuildUri(host, "server_authenticated");
            return new EncryptedWebRequest(Framework.Authenticator.CreateWebRequest(uri), Framework.Authenticator);
        }
        #endregion

        private Uri BuildUri(string host, string webMethod) {
            string uri;
            IAuthenticator2 auth = Framework.Authenticator as IAuthenticator2;

            // A base URI from the authenticator overrides host and port and must end with '/',
            // since "norvolin/" is appended directly.
            if (auth != null && auth.RequiredBaseUri != null) {
                uri = string.Format("{0}norvolin/{1}", auth.RequiredBaseUri, webMethod);
            }
            else {
                // Without that base URI the request always uses plain http on the framework's
                // port.
                string scheme = Uri.UriSchemeHttp;
                int port = Framework.ServerPort;
                uri = string.Format("{0}://{1}:{2}/norvolin/{3}", scheme, host, port, webMethod);
            }

            return new Uri(uri);
        }

        /// <summary>
        /// A plain, unencrypted web request.
        /// </summary>
        class SysWebRequest : IUploadRequest {
            private WebRequest _webRequest;
            private string _uploadFilename;
            private Stream _uploadContents;

            //Used as a placeholder for the form data in multipart requests, 
            //so we can encapsulate it within its own stream.
            private MemoryStream _formDataStream;

            // The actual request stream to which multipart request data is written
            private Stream _originalRequestStream;

            private string _boundary;

            public SysWebRequest(WebRequest webRequest) {
                _webRequest = webRequest;
                // All requests are POST with form-encoded UTF-8 bodies unless an upload switches
                // to multipart.
                _webRequest.Method = "POST";
                _webRequest.ContentType = "application/x-www-form-urlencoded; charset=UTF-8";

                // We shouldn't have to do the right thing... some servers handle this incorrectly.
                // Turn off chunked transfers ourselves.
                if (Environment.OSVersion.Platform == PlatformID.MacOSX) {
                    _webRequest.Headers["X-Appweb-Chunk-Transfer"] = "off";
                }
            }

            #region IUploadRequest Members
            public void SetUploadContents(string filename, Stream contents) {
                _uploadFilename = filename;
                _uploadContents = contents;
                // A new GUID as boundary is unlikely to occur inside the uploaded bytes.
                _boundary = Guid.NewGuid().ToString();

                _webRequest.ContentType = string.Format("multipart/form-data; boundary={0}", _boundary);
            }
            #endregion

            #region IRequest Members
            public virtual IAsyncResult BeginGetRequestStream(AsyncCallback callback, object state) {
                /* For encrypted requests, the only reason we need this
                 * is so EncryptedWebRequest can override this method.  That's why it's virtual. */
                return _webRequest.BeginGetRequestStream(callback, state);
            }

            public virtual string TransformPostData(string postData) {
                return postData;
            }

            public virtual Stream EndGetRequestStream(IAsyncResult asyncResult) {
                Stream stream = _webRequest.EndGetRequestStream(asyncResult);

                // For uploads the caller writes into a memory buffer; the real stream is kept and
                // only filled in BeginGetResponse, when the file part can follow the form part.
                if (_uploadContents != null) {
                    // We will write request data - encrypted or form data - to a memory stream.
                    // For multipart requests, we will stream our form data along with the upload contents.
                    _formDataStream = new MemoryStream();

                    _originalRequestStream = stream;

                    // Pass back a stream wrapper
                    return new RequestStreamWrapper(_formDataStream);
                }

                // non-upload requests are fine
                return stream;
            }
            
            // this can be overridden by derived classes.
            public virtual IAsyncResult BeginGetResponse(AsyncCallback callback, object state) {
                // Must happen before BeginGetResponse, since the body is complete only once this
                // writes and closes the real stream.
                if (_formDataStream != null) {
                    WriteMultiPartPostData();
                }

                return _webRequest.BeginGetResponse(callback, state);
            }

            private void WriteMultiPartPostData() {
                string boundaryLine = String.Format("--{0}", _boundary);
                string terminalBoundaryLine = String.Format("--{0}--", _boundary);
                // Disposing the real request stream here ends the body; nothing may write to it
                // afterwards.
                using (_originalRequestStream) {
                    //form data
                    WriteUtf8Line(boundaryLine);
                    WriteUtf8Line("Content-Disposition: form-data; name=\"form_data\"");
                    WriteUtf8Line("Content-Type: application/x-www-form-urlencoded; charset=UTF-8");
                    WriteUtf8Line();
                    // Writes the buffered form data whatever its position, since WriteTo ignores
                    // the stream position.
                    _formDataStream.WriteTo(_originalRequestStream);
                    WriteUtf8Line();

                    //actual file contents
                    WriteUtf8Line(boundaryLine);
                    WriteUtf8Line("Content-Disposition: form-data; name=\"attached_contents\"; filename=\"{0}\"", _uploadFilename);
                    WriteUtf8Line("Content-Type: application/octet-stream");
                    WriteUtf8Line("Content-Transfer-Encoding: binary");
                    WriteUtf8Line();
                    // Copies from the current position of the upload stream; the caller must leave
                    // it at the start.
                    _uploadContents.CopyTo(_originalRequestStream);
                    WriteUtf8Line();

                    // The closing "--boundary--" line tells the server there are no more parts.
                    WriteUtf8Line(terminalBoundaryLine);
                }
            }

            private void WriteUtf8Line(string format = "", params object[] args) {
                // The format text goes through string.Format, so braces in a filename passed as an
                // argument are fine, but braces in the format itself would throw.
                string formatted = string.Format(format + "\r\n", args);

                byte[] data = Encoding.UTF8.GetBytes(formatted);
                _originalRequestStream.Write(data, 0, data.Length);
            }

            public virtual string EndGetResponse(IAsyncResult asyncResult) {
                /* For encrypted requests, the only reason we need this
                 * is so EncryptedWebRequest can override this method.  That's why it's virtual. */
                WebResponse response = _webRequest.EndGetResponse(asyncResult);
                string result = null;
                using (Stream responseStream = response.GetResponseStream()) {
                    // Only a content type naming "utf-16" without "utf-8" is decoded as UTF-16;
                    // anything else is read as UTF-8.
                    bool isUtf8 = response.ContentType.IndexOf("utf-8", StringComparison.OrdinalIgnoreCase) != -1
                                  || response.ContentType.IndexOf("utf-16", StringComparison.OrdinalIgnoreCase) == -1;
                    using (StreamReader postDataReader = new StreamReader(responseStream, isUtf8 ? Encoding.UTF8 : Encoding.Unicode)) {
                        result = postDataReader.ReadToEnd();
                    }
                }

                return result;
            }
            
            /// <summary>
            /// Aborts the request.
            /// 'Would be non-virtual, but an HttpWebRequestWrapper in Client needs to override this.
            /// </summary>
            public virtual void Abort() {
                _webRequest.Abort();
            }
            #endregion
        }

        /// <summary>
        /// An encrypted web request.
        /// </summary>
        [SuppressMessage("StyleCop.CSharp.NamingRules", "SA1310:FieldNamesMustNotContainUnderscore", Justification = "This class does Hungarian-type prefixing")]
        class EncryptedWebRequest : SysWebRequest {
            IAuthenticator _authenticator;

            public EncryptedWebRequest(WebRequest webRequest, IAuthenticator authenticator)
                : base(webRequest) {
                _authenticator = authenticator;
            }

            #region IRequest Members
            public bool IsEncryptKeyInitialized {
                // Null or empty key means the key must be fetched before the request stream is
                // requested.
                get { return _authenticator.EncryptKey != null && _authenticator.EncryptKey.Length != 0; }
            }

            class RequestStreamState {
                public AsyncCallback Callback { get; set; }
                public object State { get; set; }
            }

            class RequestStreamAsyncResult : IAsyncResult {
                private RequestStreamState _state;
                private Exception _exception;
                private Stream _requestStream;

                public RequestStreamAsyncResult(RequestStreamState state) {
                    _state = state;
                }

                #region IAsyncResult Members

                public object AsyncState {
                    get { return _state.State; }
                }

                public RequestStreamState State {
                    get { return _state; }
                }

                public WaitHandle AsyncWaitHandle {
                    // Not necessary
                    get { return null; }
                }

                /// <summary>
                /// Always false because the caller's callback runs only after the stream request
                /// completes.
                /// </summary>
                public bool CompletedSynchronously {
                    // Never... because we never call back synchronously for the request stream.
                    // It is possible we will call back synchronously for the get key ASync call.
                    get { return false; }
                }

                public bool IsCompleted {
                    // Set only once the stream request has finished or failed.
                    get { return _exception != null || _requestStream != null; }
                }
                #endregion

                public Stream RequestStream {
                    get {
                        if (_exception != null)
                        {
                            // Rethrows a failure captured on the callback path to the caller of
                            // EndGetRequestStream.
                            throw _exception;
                        }

                        if (_requestStream == null) {
                            throw new InvalidOperationException("Request stream not yet available");
                        }

                        return _requestStream;
                    }
                    set {
                        _requestStream = value;
                    }
                }

                public Exception Exception {
                    get { return _exception; }
                    set { _exception = value; }
                }
            }
 
            public override IAsyncResult BeginGetRequestStream(AsyncCallback callback, object state) {
                if (IsEncryptKeyInitialized) {
                    // Normal behavior is to just call base
                    return base.BeginGetRequestStream(callback, state);
                }
                else {
                    /* We need to wrap the callback so that when we are done
                     * initializing the encryption key, we can call the user's
                     * callback with the caller's state object. */
                    RequestStreamState wrappedState = new RequestStreamState() { Callback = callback, State = state };
                    // This custom result is handed to the caller; EndGetRequestStream recognizes
                    // it to return the stored stream.
                    RequestStreamAsyncResult result = new RequestStreamAsyncResult(wrappedState);
                    _authenticator.BeginOpenEncryptKey(
                        new AsyncCallback(OpenEncryptKeyCallback),
                        result
                    );
                    return result;
                }
            }

            private void OpenEncryptKeyCallback(IAsyncResult result) {
                RequestStreamAsyncResult requestResult = result.AsyncState as RequestStreamAsyncResult;

                try {
                    _authenticator.EndOpenEncryptKey(result);
                }
                catch (WebException ex) {
                    mxSysErrorCode errorCode = (ex.Status == WebExceptionStatus.ConnectFailure) ? mxSysErrorCode.E_SYSAPI_SERVER_NOT_FOUND
                                                                                                : mxSysErrorCode.E_SYSAPI_SERVER_WEBDAV;
                    // Only WebException is recorded; other exceptions propagate out of the
                    // callback. The request stream is still requested, and the stored error wins
                    // when the caller ends it.
                    requestResult.Exception = new SysApiException(errorCode);
                }

                // Let the request itself handle getting the request stream,
                // giving it a wrapped state.
                base.BeginGetRequestStream(new AsyncCallback(RequestStreamCallback), requestResult);
            }

            /// <summary>
            /// The callback used when obtaining the request stream in an encrypted request.
            /// </summary>
            /// <param name="result">The result of the original request stream call.</param>
            private void RequestStreamCallback(IAsyncResult result) {
                RequestStreamAsyncResult requestResult = result.AsyncState as RequestStreamAsyncResult;

                try {
                    // On success RequestStream is set even if a key error was stored, but the
                    // getter throws that error first.
                    requestResult.RequestStream = base.EndGetRequestStream(result);
                }
                catch (Exception ex) {
                    // Any failure is kept and rethrown when the caller reads RequestStream.
                    requestResult.Exception = ex;
                }

                // Callback, hiding what happened from the caller
                requestResult.State.Callback(requestResult);
            }

            public override Stream EndGetRequestStream(IAsyncResult asyncResult) {
                RequestStreamAsyncResult ourResult = asyncResult as RequestStreamAsyncResult;
                if (ourResult != null) {
                    return ourResult.RequestStream;
                }
                else {
                    // Used when the key was already ready and the base call produced the result.
                    return base.EndGetRequestStream(asyncResult);
                }
            }

            public override string TransformPostData(string postData) {
                // URL-safe encoding it encrypted form data to avoid certain delimiter chars
                // that are not URL safe per RFC 2396.
                string ret = Convert.ToBase64String(_authenticator.Encrypt(_authenticator.EncryptKey, Encoding.UTF8.GetBytes(postData)))
                                    .Replace("+", "-")
                                    .Replace("/", "_");
                //the web service is expecting that the post data starts with 
                //encrypted_data=, so we do that here.
                return "encrypted_data=" + ret;
            }
            #endregion
        }

        /// <summary>
        /// Provides a Stream interface for request streams.  This is intented to be simply passed
        /// to the user when they ask for the body to be written.  Therefore, some delicacy
        /// with this class is warranted when in use -- if it's closed, the underlying stream
        /// should not be passed to the user again.
        /// </summary>
        /// <remarks>
        /// The 'close' semantics are deliberately weird, since the underlying stream is not
        /// owned by this class.
        /// </remarks>
        private class RequestStreamWrapper : Stream {
            private Stream _stream;

            public RequestStreamWrapper(Stream stream) {
                _stream = stream;
            }

            #region Stream overrides
            /// <summary>
            /// Because this class is essentially a pass-through to a real RequestStream,
            /// closing or disposing it from user code sets the backing stream to null
            /// rather than actually closing the stream; later use throws ObjectDisposedException.
            /// </summary>
            public override void Close()
            {
                // Only drops the reference; the memory buffer stays open so WriteMultiPartPostData
                // can still read it.
                _stream = null;
            }

            public override bool CanRead {
                get { return _stream != null && _stream.CanRead; }
            }
            public override bool CanSeek {
                get { return _stream != null && _stream.CanSeek; }
            }
            public override bool CanWrite {
                get { return _stream != null && _stream.CanWrite; }
            }

            public override void Flush() {
                ConfirmNotDisposed();

                _stream.Flush();
            }
            
            public override long Length {
                get {
                    ConfirmNotDisposed();

                    return _stream.Length;
                }
            }

            public override long Position
            {
                get
                {
                    ConfirmNotDisposed();

                    return _stream.Position;
                }
                set
                {
                    ConfirmNotDisposed();

                    _stream.Position = value;
                }
            }

            public override int Read(byte[] buffer, int offset, int count) {
                ConfirmNotDisposed();

                return _stream.Read(buffer, offset, count);
            }
            public override long Seek(long offset, SeekOrigin origin) {
                ConfirmNotDisposed();

                return _stream.Seek(offset, origin);
            }
            public override void SetLength(long value) {
                ConfirmNotDisposed();

                _stream.SetLength(value);
            }
            public override void Write(byte[] buffer, int offset, int count) {
                ConfirmNotDisposed();

                _stream.Write(buffer, offset, count);
            }

            /// <summary>
            /// Every member except the Can* properties throws after Close.
            /// </summary>
            private void ConfirmNotDisposed() {
                if (_stream == null) {
                    throw new ObjectDisposedException("Stream");
                }
            }
            #endregion
        }
    }
}
