/*
 * Keeps an observable list of certificates in step with a web service through two asynchronous
 * HTTP flows. Reset queries "certmgt/info", and its callback posts the outcome through the request
 * state's synchronization context to CompleteQuery. CompleteQuery rebuilds the list from the
 * non-built-in certificate elements, clears IsSearching and raises ResetComplete. Remove asks the
 * user to confirm, then posts an XML remove document to "certmgt/remove" in two asynchronous
 * steps, request stream and then response. CompleteRemoveRequest drops the matching entry when the
 * reply's root status is "0". Failures are reported through the host's warning messages rather
 * than thrown to callers.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Net;
using System.Text;
using System.Xml.Linq;
using NationalInstruments.Config.MAX;
using NationalInstruments.Config.NetworkConfig;

namespace NationalInstruments.Config.Certificates.Models
{
    /// <summary>
    /// Certificate management model.
    /// </summary>
    public class CertificateManagementModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Created once and afterwards only cleared or edited, never replaced, so anything bound to
        /// Certificates keeps seeing the same collection.
        /// </summary>
        private ObservableCollection<Certificate> _certificates;
        /// <summary>
        /// Guards Reset against overlapping queries; it is set just before a request starts and
        /// cleared only in CompleteQuery.
        /// </summary>
        private bool _isSearching; 
        private string _warningMessage;

        /// <summary>
        /// Initializes a new instance of the CertificateManagementModel class.
        /// </summary>      
        public CertificateManagementModel()
        {
            _certificates = new ObservableCollection<Certificate>();
        }

        public ObservableCollection<Certificate> Certificates
        {
            get { return _certificates; }
        }

        public bool IsSearching
        {
            get
            {
                return _isSearching;
            }

            private set
            {
                _isSearching = value;
                OnPropertyChanged("IsSearching");
            }
        }

        public string WarningMessage
        {
            get
            {
                return _warningMessage;
            }

            private set
            {
                _warningMessage = value;
                OnPropertyChanged("WarningMessage");
            }
        }
       
        public void Reset()
        {
            // While a query is in flight this call does nothing; the pending query will still
            // raise ResetComplete.
            if (IsSearching)
            {
                return;
            }
 
            try
            {
                RequestState requestState = new RequestState();
                requestState.Request = ExternalHostApp.Current.Authenticator.CreateWebRequest("certmgt/info");
               
                // Each outcome from here on, including the catch below and every path through the
                // callback, ends in CompleteQuery, which clears this flag again.
                IsSearching = true;

                // Start the asynchronous request.
                if(requestState.Request.BeginGetResponse(new AsyncCallback(this.GetQueryResponseCallback), requestState) == null)
                {
                    // A null async result is treated as a failure and completed at once on the
                    // calling thread, not through the synchronization context.
                    this.CompleteQuery(new RequestResponse("The web request was performed on the wrong URI"));
                }
            }
            catch(Exception e)
            {
                // Exceptions from building or starting the request complete the query directly, so
                // IsSearching is still cleared and ResetComplete still fires.
                this.CompleteQuery(new RequestResponse(e));
            }
        }

        // The callback method for the BeginGetResponse invocation.
        private void GetQueryResponseCallback(IAsyncResult asynchronousResult)
        {
            // Runs on the thread that completes the asynchronous operation, so each outcome is
            // posted to the state's SyncContext and CompleteQuery touches the collection there.
            RequestState state = (RequestState)asynchronousResult.AsyncState;

            try
            {
                // State of request is asynchronous.
                HttpWebResponse response = (HttpWebResponse)state.Request.EndGetResponse(asynchronousResult);
                state.SyncContext.Post(CompleteQuery, new RequestResponse(response));
            }
            catch (WebException we)
            {
                // An HTTP error status arrives as a WebException that carries the response;
                // passing that response on lets CompleteQuery report its status code and
                // description instead of only the exception text.
                HttpWebResponse webResponse = we.Response as HttpWebResponse;
                if (webResponse != null)
                {
                    state.SyncContext.Post(CompleteQuery, new RequestResponse(webResponse));
                }
                else
                {
                    // Without any HTTP response, only the exception itself can be reported.
                    state.SyncContext.Post(CompleteQuery, new RequestResponse(we));
                }               
            }
            catch (Exception e)
            {
                state.SyncContext.Post(CompleteQuery, new RequestResponse(e));
            }
        }

        private void CompleteQuery(object param)
        {
            RequestResponse response = (RequestResponse)param;

            // Three outcomes are handled: an exception, a response with no XML (its status is
            // reported), or an XML document that replaces the list.
            if (response.Exception != null)
            {
                string text = response.Exception.Message;
                if( string.IsNullOrEmpty(text) )
                {
                    // An exception with an empty message falls back to its type name, for example
                    // "Internal error (TimeoutException)".
                    text = String.Format("Internal error ({0})", response.Exception.GetType().Name);
                }

                ExternalHostApp.Current.DisplayWarningMessage(string.Format(StringLibrary.CertMgmtQueryException, text));
            }
            else
            {
                if (response.XmlResponse == null)
                {
                    ExternalHostApp.Current.DisplayWarningMessage(
                        string.Format(
                            StringLibrary.CertMgmtQueryFailureFmt,
                            response.StatusDescription,
                            (int)response.StatusCode));
                }
                else
                {
                    // The list is cleared only for a reply that has XML, so a failed query leaves
                    // the previous entries in place.
                    Certificates.Clear();
                    foreach (XElement element in response.XmlResponse.Descendants("certificate"))
                    {
                        // Skip the built-in certificates
                        XAttribute attrib = element.Attribute("builtIn");
                        // Descendants finds certificate elements at any depth; only the exact
                        // value "yes" excludes one, so a missing attribute or a value such as
                        // "Yes" keeps the entry.
                        if (attrib == null || attrib.Value != "yes")
                        {
                            Certificates.Add(new Certificate(element));
                        }
                    }
                }
            }

            // Cleared on every outcome before ResetComplete is raised, so its handlers can start
            // another Reset.
            IsSearching = false;

            OnResetComplete(response);
        }

        public void Remove(string id)
        {
            // Answering No leaves the list unchanged and sends no request.
            MaxMessageBoxResult buttonPushed = ExternalHostApp.Current.ShowMessageBox(
                StringLibrary.CertMgmtRemovePrompt,
                StringLibrary.CertMgmtRemovePromptCaption,
                MaxMessageBoxButton.YesNo,
                MaxMessageBoxIcon.Question);

            if (buttonPushed == MaxMessageBoxResult.Yes)
            {
                try
                {
                    RequestState asynchStateObject = new RequestState();
                    // The ID travels in the state object, because the stream step needs it for the
                    // body and the completion step needs it to find the entry.
                    asynchStateObject.Param = id;
                    asynchStateObject.Request = ExternalHostApp.Current.Authenticator.CreateWebRequest("certmgt/remove");

                    // Set up asynchronous invocation.
                    asynchStateObject.Request.Method = "POST";
                    asynchStateObject.Request.ContentType = "text/xml; charset=UTF-8";

                    // Start the asynchronous request.
                    asynchStateObject.Request.BeginGetRequestStream(new AsyncCallback(GetRemoveRequestStream), asynchStateObject);
                }
                catch (Exception e)
                {
                    // This RequestResponse carries only the exception, so the completion shows a
                    // warning and removes nothing.
                    this.CompleteRemoveRequest(new RequestResponse(e));
                }
            }
        }

        public void GetRemoveRequestStream(IAsyncResult asynchronousResult)
        {
            RequestState state = (RequestState)asynchronousResult.AsyncState;

            try
            {
                // The body must be written and the stream disposed before BeginGetResponse is
                // called, which is why the response request follows the using block.
                using (var requestStream = state.Request.EndGetRequestStream(asynchronousResult))
                {
                    string id = state.Param as string;
                    // For an ID of "42" the body is <?xml version='1.0' encoding='UTF-8'?><remove
                    // certID='42'/>.
                    string postData = String.Format("<?xml version='1.0' encoding='UTF-8'?><remove certID='{0}'/>", id);

                    // The UTF-8 bytes match the charset declared in ContentType.
                    UTF8Encoding encoding = new UTF8Encoding();
                    byte[] byteArray = encoding.GetBytes(postData);

                    // Write to the request stream.
                    requestStream.Write(byteArray, 0, byteArray.Length);
                }

                // Asynchronously get the response
                state.Request.BeginGetResponse(new AsyncCallback(GetRemoveResponseCallback), state);
            }
            catch (Exception e)
            {
                state.SyncContext.Post(CompleteRemoveRequest, new RequestResponse(e));
            }
        }

        /// <summary>
        /// Unlike the query callback, this one does not unwrap a WebException that carries a
        /// response; every exception, HTTP error statuses included, is reported by its message.
        /// </summary>
        public void GetRemoveResponseCallback(IAsyncResult asynchronousResult)
        {
            RequestState state = (RequestState)asynchronousResult.AsyncState;

            try
            {
                // State of request is asynchronous.
                HttpWebResponse response = (HttpWebResponse)state.Request.EndGetResponse(asynchronousResult);
                // The ID is passed on with the response so the completion step knows which entry
                // to drop.
                state.SyncContext.Post(CompleteRemoveRequest, new RequestResponse(response, state.Param));
            }
            catch (Exception e)
            {
                state.SyncContext.Post(CompleteRemoveRequest, new RequestResponse(e));
            }
        }

        public void CompleteRemoveRequest(object param)
        {
            RequestResponse response = (RequestResponse)param;

            if (response.Exception != null)
            {
                ExternalHostApp.Current.DisplayWarningMessage(string.Format(
                    StringLibrary.CertMgmtRemoveExceptionFmt,
                    response.Exception.Message));
            }
            else
            {
                if (response.XmlResponse == null)
                {
                    ExternalHostApp.Current.DisplayWarningMessage(string.Format(
                        StringLibrary.CertMgmtRemoveFailureFmt,
                        response.StatusDescription,
                        (int)response.StatusCode));
                }
                else
                {
                    // The root's status attribute decides the result: "0" means success, any other
                    // value is shown in a warning, and a missing attribute gets its own warning.
                    XAttribute attrib = response.XmlResponse.Root.Attribute("status");
                    if (attrib == null)
                    {
                        ExternalHostApp.Current.DisplayWarningMessage(string.Format(
                            StringLibrary.CertMgmtRemoveExceptionFmt,
                            StringLibrary.CertMgmtDetailsNoStatus));
                    }
                    else
                    {
                        if(attrib.Value == "0")
                        {
                            // Success - now remove the certificate from the list

                            string removedCertID = response.Param as string;
                            // Only the first entry whose ID equals the removed one is taken out;
                            // if none matches, the list stays as it is and no warning appears.
                            for (int ii = 0; ii < Certificates.Count; ++ii)
                            {
                                if (Certificates[ii].ID == removedCertID)
                                {
                                    Certificates.RemoveAt(ii);
                                    break;
                                }
                            }                           
                        }
                        else
                        {
                            ExternalHostApp.Current.DisplayWarningMessage(string.Format(
                                StringLibrary.CertMgmtRemoveExceptionFmt,
                                string.Format(StringLibrary.CertMgmtDetailsFailureStatusFmt, attrib.Value)));
                        }                           
                    }                        
                }
            }
        }
       
        /// <summary>
        /// Invokes the model's property change event as necessary.
        /// </summary>
        /// <param name="propertyName">The property that changed.</param>
        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Called only from CompleteQuery after IsSearching is cleared, and it hands handlers the
        /// same RequestResponse the query ended with.
        /// </summary>
        protected void OnResetComplete(RequestResponse response)
        {
            if (ResetComplete != null)
            {
                ResetComplete(this, new RequestCompleteEventArgs(response));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public event EventHandler<RequestCompleteEventArgs> ResetComplete;


    }
}
