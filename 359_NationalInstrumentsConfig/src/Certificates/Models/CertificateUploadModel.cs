/*
 * Holds a user's choice of certificate file, plus an optional private key file and password, and
 * uploads them as one multipart POST to the host's certmgt/upload endpoint. The setters raise
 * change notifications for themselves and for the derived CanUpload and CanCancel flags, so a
 * bound view can re-evaluate them. BeginUpload checks CanUpload, sets IsUploading and starts an
 * asynchronous request. GetUploadStreamCallback writes the body and starts the response, and
 * GetUploadResponseCallback posts the outcome through state.SyncContext to CompleteUpload.
 * CompleteUpload reports errors, raises UploadSucceeded on a Success status and clears
 * IsUploading, while Reset clears the inputs.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Text;
using System.Xml.Linq;
using NationalInstruments.Config.MAX;
using NationalInstruments.Config.NetworkConfig;

namespace NationalInstruments.Config.Certificates.Models
{
    public class CertificateUploadModel : INotifyPropertyChanged
    {
        #region State
        private FileInfo _certificateFile;

        /// <summary>
        /// When false, the private key file and password are ignored both by CanUpload and by the
        /// request body.
        /// </summary>
        private bool _isUploadingPrivateKey;
        private FileInfo _privateKeyFile;
        private string _privateKeyPassword;

        /// <summary>
        /// True from BeginUpload until CompleteUpload runs, and while set it blocks both CanUpload
        /// and CanCancel.
        /// </summary>
        private bool _isUploading;
        #endregion

        public CertificateUploadModel()
        {
        }

        #region Properties
        public FileInfo CertificateFile
        {
            get { return _certificateFile; }
            set
            {
                _certificateFile = value;
                OnPropertyChanged("CertificateFile");
                // CanUpload depends on this file, so bindings on it are refreshed as well.
                OnPropertyChanged("CanUpload");
            }
        }

        public FileInfo PrivateKeyFile
        {
            get { return _privateKeyFile; }
            set
            {
                _privateKeyFile = value;
                OnPropertyChanged("PrivateKeyFile");
                // The key file only affects CanUpload while key upload is on, so otherwise no
                // CanUpload notification is needed.
                if (IsUploadingPrivateKey)
                {
                    OnPropertyChanged("CanUpload");
                }
            }
        }

        public bool IsUploadingPrivateKey
        {
            get { return _isUploadingPrivateKey; }
            set
            {
                _isUploadingPrivateKey = value;
                OnPropertyChanged("IsUploadingPrivateKey");
                OnPropertyChanged("CanUpload");
            }
        }

        public string PrivateKeyPassword
        {
            get { return _privateKeyPassword; }
            set
            {
                _privateKeyPassword = value;
                // The password plays no part in CanUpload, and a null password is sent as an empty
                // string.
                OnPropertyChanged("PrivateKeyPassword");
            }
        }

        /// <summary>
        /// Performs validation of the input to ensure that it is valid (i.e. certificate is chosen).  This only validates the architecture;
        /// State validation is performed when the Upload command is issued, and display is handled by the view.
        /// </summary>
        public bool CanUpload
        {
            get
            {
                // For example, with key upload on and a key file that does not exist, this returns
                // false even when the certificate file exists.
                if (_isUploadingPrivateKey)
                {
                    if (PrivateKeyFile == null || !PrivateKeyFile.Exists)
                    {
                        return false;
                    }
                }

                return CertificateFile != null && CertificateFile.Exists && !IsUploading;
            }
        }

        public bool CanCancel
        {
            get { return !IsUploading; }
        }

        public bool IsUploading
        {
            get { return _isUploading; }
            // The setter is private, so only the upload path changes it, and each change also
            // refreshes CanUpload and CanCancel.
            private set
            {
                _isUploading = value;
                OnPropertyChanged("IsUploading");
                OnPropertyChanged("CanUpload");
                OnPropertyChanged("CanCancel");
            }
        }
        #endregion

        #region Public Events
        /// <summary>
        /// Raised only from CompleteUpload, when the response status parses to Success.
        /// </summary>
        public event EventHandler UploadSucceeded;
        #endregion

        #region Methods
        public void BeginUpload()
        {
            // An invalid state returns silently, so IsUploading is never set for an upload that
            // cannot start.
            if (!CanUpload)
            {
                return;
            }

            try
            {
                RequestState state = new RequestState();
                state.Request = ExternalHostApp.Current.Authenticator.CreateWebRequest("certmgt/upload");
                // The callback recovers this boundary by taking the ContentType text after its
                // first '='. A GUID string contains no '=', so the value comes back intact.
                string boundary = Guid.NewGuid().ToString();
                state.Request.ContentType = string.Format("multipart/form-data; boundary={0}", boundary);
                state.Request.Method = "POST";

                // Set before the request starts so the view disables its commands. If anything
                // below throws, the catch reaches CompleteUpload, which clears it again.
                IsUploading = true;
                // A null async result is treated as a failure and reported at once on the calling
                // thread.
                if (state.Request.BeginGetRequestStream(GetUploadStreamCallback, state) == null)
                {
                    CompleteUpload(new RequestResponse("The web request was performed on the wrong URI"));
                }
            }
            catch (Exception ex)
            {
                // Failures here happen on the caller's thread, so CompleteUpload is called
                // directly rather than posted.
                CompleteUpload(new RequestResponse(ex));
            }
        }

        private void GetUploadStreamCallback(IAsyncResult asynchronousResult)
        {
            // The state object carries the request and the synchronization context from
            // BeginUpload through both callbacks.
            RequestState state = (RequestState)asynchronousResult.AsyncState;

            try
            {
                // Append as much of the request to a StringBuilder as possible, ending at the 
                // beginning of the binary data.
                string boundary = state.Request.ContentType.Substring(state.Request.ContentType.IndexOf('=') + 1);
                // Each part starts with "--boundary" plus CRLF, and the body ends with CRLF,
                // "--boundary--" and CRLF; for boundary "b" these are "--b\r\n" and
                // "\r\n--b--\r\n".
                string startBoundary = string.Format("--{0}\r\n", boundary);
                string endBoundary = string.Format("\r\n--{0}--\r\n", boundary);
                // Disposing the request stream finishes the body before BeginGetResponse is called
                // below.
                using (Stream requestStream = state.Request.EndGetRequestStream(asynchronousResult))
                {
                    // Construct the request XML.
                    XElement xRequest = new XElement("upload", new XAttribute("certfile", CertificateFile.Name));
                    // With a key, the XML reads, for example, <upload certfile="a.cer"><private
                    // keyfile="k.key" password="" /></upload>, naming the files sent in the later
                    // parts.
                    if (IsUploadingPrivateKey)
                    {
                        string privateKeyPassword = this.PrivateKeyPassword == null ? string.Empty : this.PrivateKeyPassword;
                        xRequest.Add(
                            new XElement(
                                "private",
                                new XAttribute("keyfile", PrivateKeyFile.Name),
                                new XAttribute("password", privateKeyPassword)));
                    }

                    // The first part is a form field named "request" whose content is the
                    // unformatted XML, followed by CRLF before the next boundary.
                    StringBuilder headerBuilder = new StringBuilder();
                    headerBuilder.Append(startBoundary);
                    headerBuilder.Append("Content-Disposition: form-data; name=\"request\"\r\n");
                    headerBuilder.Append("Content-Type: text/xml\r\n\r\n");
                    headerBuilder.Append(xRequest.ToString(SaveOptions.DisableFormatting));
                    headerBuilder.Append("\r\n");

                    headerBuilder.Append(startBoundary);
                    // The certificate file's name is used as both the form field name and the
                    // filename.
                    headerBuilder.Append(string.Format("Content-Disposition: form-data; name=\"{0}\"; filename=\"{0}\"\r\n", CertificateFile.Name));
                    headerBuilder.Append("Content-Type: application/octet-stream\r\n");
                    headerBuilder.Append("Content-Transfer-Encoding: binary\r\n\r\n");

                    // Initial stream write is for the textual header.
                    // The next write is the certificate file contents.
                    byte[] buffer = Encoding.UTF8.GetBytes(headerBuilder.ToString());
                    // The header text is sent UTF-8 encoded, ahead of the raw file bytes.
                    requestStream.Write(buffer, 0, buffer.Length);

                    // Read the certificate file into the stream.
                    using (FileStream fileStream = CertificateFile.OpenRead())
                    {
                        // The buffer is sized to the file length, and only the count ReadAll
                        // actually filled is written.
                        buffer = new byte[fileStream.Length];
                        int length = ReadAll(fileStream, buffer);
                        requestStream.Write(buffer, 0, length);
                    }

                    // Check for a private key upload.
                    if (IsUploadingPrivateKey)
                    {
                        // The key part repeats the certificate part's header layout, using the key
                        // file's name, followed by the key file bytes.
                        headerBuilder = new StringBuilder();
                        headerBuilder.Append(startBoundary);
                        headerBuilder.Append(string.Format("Content-Disposition: form-data; name=\"{0}\"; filename=\"{0}\"\r\n", PrivateKeyFile.Name));
                        headerBuilder.Append("Content-Type: application/octet-stream\r\n");
                        headerBuilder.Append("Content-Transfer-Encoding: binary\r\n\r\n");
                        buffer = Encoding.UTF8.GetBytes(headerBuilder.ToString());
                        requestStream.Write(buffer, 0, buffer.Length);

                        using (FileStream fileStream = PrivateKeyFile.OpenRead())
                        {
                            buffer = new byte[fileStream.Length];
                            int length = ReadAll(fileStream, buffer);
                            requestStream.Write(buffer, 0, length);
                        }
                    }

                    // Append the final boundary.
                    buffer = Encoding.UTF8.GetBytes(endBoundary);
                    // The character count equals the UTF-8 byte count here because the boundary
                    // text is ASCII.
                    requestStream.Write(buffer, 0, endBoundary.Length);
                }

                // Begin processing the response.
                state.Request.BeginGetResponse(GetUploadResponseCallback, state);
            }
            catch (Exception ex)
            {
                // Upon a failure, it is possible that either the POST hasn't been sent, or that the errant
                // condition was caused by a response.  Pass the error to the main thread and let it figure
                // out what to do.
                state.SyncContext.Post(CompleteUpload, new RequestResponse(ex));
            }
        }

        /// <summary>
        /// Runs on whichever thread completes the request, so every outcome is posted to the
        /// captured context rather than handled here.
        /// </summary>
        private void GetUploadResponseCallback(IAsyncResult asynchronousResult)
        {
            RequestState state = (RequestState)asynchronousResult.AsyncState;

            try
            {
                HttpWebResponse response = (HttpWebResponse)state.Request.EndGetResponse(asynchronousResult);
                state.SyncContext.Post(CompleteUpload, new RequestResponse(response));
            }
            catch (WebException ex)
            {
                // A WebException that carries an HTTP response, such as an error status, is
                // reported like a normal response, so CompleteUpload can show its status. Without
                // a response, for example when the connection fails, the exception itself is
                // reported.
                HttpWebResponse webResponse = ex.Response as HttpWebResponse;
                if (webResponse != null)
                {
                    state.SyncContext.Post(CompleteUpload, new RequestResponse(webResponse));
                }
                else
                {
                    state.SyncContext.Post(CompleteUpload, new RequestResponse(ex));
                }
            }
            catch (Exception ex)
            {
                state.SyncContext.Post(CompleteUpload, new RequestResponse(ex));
            }
        }

        /// <summary>
        /// Loops until the buffer is full or Read returns 0. For example, a 10-byte buffer filled
        /// by reads of 6 and then 4 returns 10, and a stream that ends after 6 returns 6.
        /// </summary>
        private static int ReadAll(Stream stream, byte[] buffer)
        {
            int offset = 0;
            int read;
            while (offset < buffer.Length && (read = stream.Read(buffer, offset, buffer.Length - offset)) > 0)
            {
                offset += read;
            }
            return offset;
        }

        /// <summary>
        /// Takes an object parameter so it can be posted as a SendOrPostCallback, and it is also
        /// called directly from BeginUpload.
        /// </summary>
        private void CompleteUpload(object param)
        {
            RequestResponse requestResult = (RequestResponse)param;
            if (requestResult.Exception != null)
            {
                // A missing file, for example one removed after CanUpload checked it, gets a
                // dedicated message box instead of the generic warning.
                if (requestResult.Exception is System.IO.FileNotFoundException)
                {
                    ExternalHostApp.Current.ShowMessageBox(StringLibrary.CertMgmtUploadErrorCertFile, StringLibrary.CertMgmtUploadCommand, MaxMessageBoxButton.OK, MaxMessageBoxIcon.Error);
                }
                else
                {
                    ExternalHostApp.Current.DisplayWarningMessage(string.Format(StringLibrary.CertMgmtUploadExceptionFmt, requestResult.Exception.Message));
                }
            }
            else if (requestResult.XmlResponse == null)
            {
                // No parsed XML body leaves only the HTTP status description and numeric code to
                // report.
                ExternalHostApp.Current.DisplayWarningMessage(string.Format(StringLibrary.CertMgmtUploadFailureFmt, requestResult.StatusDescription, (int)requestResult.StatusCode));
            }
            else
            {
                // Analyze the request statuses!
                int status;
                XAttribute attribute = requestResult.XmlResponse.Root.Attribute("status");
                // A missing or non-integer status attribute is reported as a generic failure
                // without a status value.
                if (attribute == null || !int.TryParse(attribute.Value, out status))
                {
                    ExternalHostApp.Current.DisplayWarningMessage(string.Format(StringLibrary.CertMgmtUploadExceptionFmt, StringLibrary.CertMgmtDetailsNoStatus));
                }
                else
                {
                    string errorFormat = null;
                    // Any integer is cast, and values with no matching case fall to default, whose
                    // message includes the raw number.
                    switch ((CertificateStatusCode)status)
                    {
                        // Success leaves errorFormat null, so no message box is shown.
                        case CertificateStatusCode.Success:
                            OnUploadSucceeded();
                            break;

                        case CertificateStatusCode.InvalidCertificateID:
                        case CertificateStatusCode.InvalidFilesPosted:
                        case CertificateStatusCode.WrongCertificateType:
                        case CertificateStatusCode.InvalidCertificateFile:
                            errorFormat = StringLibrary.CertMgmtUploadErrorInvalidCert;
                            break;

                        case CertificateStatusCode.InvalidPrivateKeyFile:
                            errorFormat = StringLibrary.CertMgmtUploadErrorInvalidKey;
                            break;

                        case CertificateStatusCode.PrivateKeyMismatch:
                            errorFormat = StringLibrary.CertMgmtUploadErrorKeyMismatch;
                            break;

                        case CertificateStatusCode.IncorrectPassword:
                            errorFormat = StringLibrary.CertMgmtUploadErrorPasswordMismatch;
                            break;

                        case CertificateStatusCode.CertificateStorageOutOfSpace:
                            // This case, like default, stores finished text rather than a format
                            // string.
                            errorFormat = string.Format(StringLibrary.CertMgmtUploadExceptionFmt, StringLibrary.CertMgmtUploadErrorOutOfSpace);
                            break;

                        default:
                            errorFormat = string.Format(StringLibrary.CertMgmtDetailsFailureStatusFmt, status);
                            break;
                    }

                    // errorFormat already holds the final message and is shown as-is.
                    if (!string.IsNullOrEmpty(errorFormat))
                    {
                        ExternalHostApp.Current.ShowMessageBox(errorFormat, StringLibrary.CertMgmtUploadCommand, MaxMessageBoxButton.OK, MaxMessageBoxIcon.Error);
                    }
                }
            }

            // Reached on every path through this method, so the commands are always re-enabled
            // after an attempt ends.
            IsUploading = false;
        }

        /// <summary>
        /// Leaves IsUploading alone. Because the key flag is cleared before the key file, the
        /// PrivateKeyFile setter skips its CanUpload notification.
        /// </summary>
        public void Reset()
        {
            CertificateFile = null;
            IsUploadingPrivateKey = false;
            PrivateKeyFile = null;
            PrivateKeyPassword = null;
        }

        /// <summary>
        /// Prop name: PropertyChanged
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Event Helpers
        protected void OnUploadSucceeded()
        {
            // Skips raising the event when there are no subscribers.
            if (UploadSucceeded != null)
            {
                UploadSucceeded(this, new EventArgs());
            }
        }

        /// <summary>
        /// The string passed in must match a property name exactly, or bindings to that property
        /// will not refresh.
        /// </summary>
        protected void OnPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
