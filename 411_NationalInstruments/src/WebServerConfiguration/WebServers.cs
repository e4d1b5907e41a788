/*
 * Configures a remote target's system and application web servers and their SSL certificates and
 * open CSRs through HTTP calls on one HttpClient, building every request URI from its BaseAddress.
 * The constructor creates both settings objects and sets the process-wide authenticator host.
 * InitAsync must run next: it reads SSL state and refills the certificate and CSR lists, stores
 * TargetOS, then loads the system server config, which goes on to find the installed application
 * servers and load one of their configs. The Apply, toggle, install and delete methods post
 * changes back and update the local lists only after a success status. In these public operations
 * HandleHttpException turns a failed response into an NIAuthHttpRequestException chosen by status
 * code.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using NationalInstruments.Security.Authentication.Client;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security;
using System.Threading.Tasks;
using System.Xml.Serialization;
using System.Globalization;

namespace NationalInstruments.WebServerConfiguration
{
    /// <summary>
    /// Passed as this to both settings objects at construction, so it acts as their
    /// IPortInputValidator.
    /// </summary>
    public class WebServers : IPortInputValidator
    {
        /// <summary>
        /// Provides the ability to configure the systems server-side encryption.
        /// </summary>
        /// <param name="httpClient">An HttpClient pointing to the base HTTP address for SFP.
        ///                          This client's DefaultRequestHeaders will be manipulated in order to maintain login state,
        ///                          so any other modules interacting with SFP at the same time should be accessed with new HttpClient objects. </param>
        /// <returns>A new instance of the WebServers class that interfaces against the provided HttpClient</returns>
        public WebServers(HttpClient httpClient)
        {
            // BaseAddress must be set on this client before construction, because the
            // authenticator host and every request path below are built from it.
            HttpClient = httpClient;
            // Initialize the authenticator to the target host of httpClient.
            if (NIAuthenticator.Instance == null)
            {
                // Only the first WebServers created in the process sets the authenticator host;
                // later instances with another base address leave Instance pointing at the first
                // host.
                NIAuthenticator.CreateInstance(httpClient.BaseAddress);
            }

            // Both settings objects are handed the same CertificateList collection that the
            // certificate methods below clear, add to and remove from.
            ApplicationWebServerSettings = new ApplicationWebServerSettings(CertificateList, this);
            SystemWebServerSettings = new SystemWebServerSettings(CertificateList, this);
        }

        /// <summary>
        /// The same client is used for every request made by this instance and by the Certificate
        /// and OpenCsr helpers it calls.
        /// </summary>
        public HttpClient HttpClient { get; }

        /// <summary>
        /// Order matters: GetSSLStateAsync sets SSLInstalled on both settings objects and refills
        /// the certificate and CSR lists first, and TargetOS must be stored before
        /// GetSystemWebServerConfigAsync passes it to InitializeWithOS.
        /// </summary>
        public async Task InitAsync(string targetOS)
        {
            try
            {
                await GetSSLStateAsync();
                TargetOS = targetOS;
                await GetSystemWebServerConfigAsync();
            }
            catch (Exception e) when (e is NIAuthNotFoundException)
            {
                // In the event of a not found exception, let the higher level initialization code handle the exception.
                throw;
            }
            catch (HttpRequestException e)
            {
                // With a null response there is no status code or reason phrase, so any
                // HttpRequestException reaching here, including an already converted NIAuth one,
                // is rethrown as a generic NIAuthHttpRequestException with operation Other.
                HandleHttpException(e, null);
            }
        }

        // Refreshes the installed and enabled application web servers.
        private async Task GetInstalledAndEnabledWebServersAsync()
        {
            // Each reply line is one installed server name; the served one ends with '+', so
            // 'Application64+' marks the 64-bit server as both installed and enabled.
            IEnumerable<string> installedAppServers = await GetInstalledApplicationWebServersAsync(HttpClient);

            // Stays false when no line carries '+', which triggers the fallback config load after
            // the loop.
            bool foundEnabledServer = false;
            foreach (var app in installedAppServers)
            {
                string baseServerName = app;

                // The app server that is to serve the app will have "+" appended by the webserver
                if (baseServerName.EndsWith("+"))
                {
                    // Strip + for equality comparisons
                    baseServerName = baseServerName.Substring(0, baseServerName.Length - 1).Trim();

                    // Enabling one bitness clears the other's flag, so if two lines carried '+'
                    // the later line wins and its config is the one loaded last.
                    if (baseServerName == WebServiceConstants.ApplicationWebServer32BitName)
                    {
                        foundEnabledServer = true;
                        Is32BitApplicationWebServerEnabled = true;
                        Is64BitApplicationWebServerEnabled = false;
                        // IsDisabled is cleared before the load;
                        // GetApplicationWebServerConfigAsync reads it again after Initialize to
                        // decide whether to fetch IsEnabled.
                        ApplicationWebServerSettings.IsDisabled = false;
                        await GetApplicationWebServerConfigAsync(ApplicationWebServerSettings, WebServiceConstants.ApplicationWebServer32BitName);
                    }
                    else if (baseServerName == WebServiceConstants.ApplicationWebServer64BitName)
                    {
                        foundEnabledServer = true;
                        Is64BitApplicationWebServerEnabled = true;
                        Is32BitApplicationWebServerEnabled = false;
                        ApplicationWebServerSettings.IsDisabled = false;
                        await GetApplicationWebServerConfigAsync(ApplicationWebServerSettings, WebServiceConstants.ApplicationWebServer64BitName);
                    }
                }

                // Runs for every line, stripped or not, so a '+' line also counts as installed.
                if (baseServerName == WebServiceConstants.ApplicationWebServer64BitName)
                {
                    // These installed flags are only ever set to true in this method, never
                    // cleared.
                    Is64BitApplicationWebServerInstalled = true;
                }
                else if (baseServerName == WebServiceConstants.ApplicationWebServer32BitName)
                {
                    Is32BitApplicationWebServerInstalled = true;
                }
            }

            // If we have discovered that one of the server are installed, but none were marked '+',
            // grab the 32-bit server's config if installed, otherwise the 64-bit one; ex: Linux RT
            if (!foundEnabledServer)
            {
                // The 32-bit server is preferred when both are installed and neither is marked;
                // IsDisabled is left as it was on this path.
                if (Is32BitApplicationWebServerInstalled)
                {
                    await GetApplicationWebServerConfigAsync(ApplicationWebServerSettings, WebServiceConstants.ApplicationWebServer32BitName);
                }
                else if (Is64BitApplicationWebServerInstalled)
                {
                    await GetApplicationWebServerConfigAsync(ApplicationWebServerSettings, WebServiceConstants.ApplicationWebServer64BitName);
                }
            }
        }

        /// <summary>
        /// Determines whether the web service is available on the remote target by getting a list of installed web servers.
        /// This is useful for scenarios where SFP can be used to query information about products that exist on the remote target
        /// without those product(s) necessarily being installed.
        /// </summary>
        /// <param name="client">An HttpClient pointing to the base HTTP address for SFP.
        /// This client's DefaultRequestHeaders will not be modified, and it is safe to use alongside other instances of programs using SFP.</param>
        /// <returns>A list of all application servers installed on the remote target.
        /// If the list has members, the web service is available on the target.</returns>
        public static async Task<IEnumerable<string>> GetInstalledApplicationWebServersAsync(HttpClient client)
        {
            // The body is split on CRLF only, empty lines are dropped and each line is trimmed
            // lazily when enumerated; for example 'Application\r\nApplication64+\r\n' yields
            // 'Application' and 'Application64+'. A failing status throws from MakeWebRequestAsync
            // as an NIAuth exception.
            return (await MakeWebRequestAsync(client, $"{WebServiceConstants.SysAdminSvcName}/{WebServiceConstants.WebServersMethodName}"))
                .Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries)
                .Select(line => line.Trim());
        }


        private async Task GetApplicationWebServerConfigAsync(ApplicationWebServerSettings settings, string serverId)
        {
            string path = $"{WebServiceConstants.SysAdminSvcName}/{WebServiceConstants.WebServersMethodName}/{serverId}/{WebServiceConstants.ConfigTerminalName}";
            // Setting Path replaces any path part of BaseAddress rather than extending it; scheme,
            // host and port are kept.
            UriBuilder uriBuilder = new UriBuilder(HttpClient.BaseAddress)
            {
                Path = path
            };

            try
            {
                using HttpResponseMessage response = await HttpClient.GetAsync(uriBuilder.Uri);

                // This method does not go through HandleHttpException, so a failing status leaves
                // here as a plain HttpRequestException and is converted by the InitAsync catch.
                response.EnsureSuccessStatusCode();
                using Stream stream = await response.Content.ReadAsStreamAsync();

                var serializer = new XmlSerializer(typeof(WebServerConfigModel));
                // Malformed XML makes Deserialize throw InvalidOperationException, which is not an
                // HttpRequestException and so passes through InitAsync unconverted.
                WebServerConfigModel model = serializer.Deserialize(stream) as WebServerConfigModel;
                settings.Initialize(model);
                // IsEnabled is fetched only after Initialize has applied the model and only for a
                // server not marked disabled.
                if (!settings.IsDisabled)
                {
                    await GetApplicationWebServerEnabledAsync(settings, serverId);
                }

                return;
            }
            // Let line level exception processsing pass through. HandleHttpException
            // will correctly do forbidden exception handling from that level.
            catch (Exception)
            {
                throw;
            }
        }

        private async Task GetSystemWebServerConfigAsync()
        {
            var path = $"{WebServiceConstants.SysAdminSvcName}/{WebServiceConstants.WebServersMethodName}/{WebServiceConstants.SystemWebServerName}/{WebServiceConstants.ConfigTerminalName}";
            UriBuilder uriBuilder = new UriBuilder(HttpClient.BaseAddress)
            {
                Path = path
            };


            // Initializing stays true for the whole load, including the nested application server
            // discovery, and the finally clears it even when a request or deserialization throws.
            SystemWebServerSettings.Initializing = true;
            try
            {
                using HttpResponseMessage response = await HttpClient.GetAsync(uriBuilder.Uri);
                response.EnsureSuccessStatusCode();
                using Stream stream = await response.Content.ReadAsStreamAsync();

                var serializer = new XmlSerializer(typeof(WebServerConfigModel));
                WebServerConfigModel model = serializer.Deserialize(stream) as WebServerConfigModel;

                // Relies on TargetOS having been assigned by InitAsync just before this method was
                // called.
                SystemWebServerSettings.InitializeWithOS(model, TargetOS);

                // Application server discovery runs only after the system config has loaded, so a
                // failure above skips it entirely.
                await GetInstalledAndEnabledWebServersAsync();

                return;
            }
            // Let exception processsing pass through. HandleHttpException will correctly do 
            // forbidden exception handling from that level.
            catch (Exception)
            {
                throw;
            }
            finally
            {
                SystemWebServerSettings.Initializing = false;
            }
        }

        private async Task GetApplicationWebServerEnabledAsync(ApplicationWebServerSettings settings, string serverId)
        {
            var path = $"{WebServiceConstants.SysAdminSvcName}/{WebServiceConstants.WebServersMethodName}/{serverId}/{WebServiceConstants.EnabledTerminalName}";
            try
            {
                // Initializing brackets the IsEnabled assignment so that setting it is not treated
                // as a user change; the finally block clears it even when the request throws.
                settings.Initializing = true;
                string enabled = await MakeWebRequestAsync(path);
                // Only the exact body 'true' enables; 'True', 'true\r\n' or an empty body all give
                // false, since the body is not trimmed.
                settings.IsEnabled = enabled == "true";
                settings.Initializing = false;
            }
            // allow passthrough exception to be handled at higher level(s)
            catch (Exception)
            {
                throw;
            }
            finally
            {
                settings.Initializing = false;
            }
        }

        #region Certificate CRUD Interface
        /// <summary>
        /// Both collections are readonly and exposed directly; the methods here only clear, add or
        /// remove items, so CollectionChanged fires for each change.
        /// </summary>
        private readonly ObservableCollection<Certificate> _certificateList = new ObservableCollection<Certificate>();
        private readonly ObservableCollection<OpenCsr> _openCsrList = new ObservableCollection<OpenCsr>();

        public ObservableCollection<Certificate> CertificateList => _certificateList;

        public ObservableCollection<OpenCsr> OpenCsrList => _openCsrList;

        public ApplicationWebServerSettings ApplicationWebServerSettings { get; set; }

        public SystemWebServerSettings SystemWebServerSettings { get; set; }

        /// <summary>
        /// Both are computed from the installed flags set during discovery and are not stored.
        /// </summary>
        public bool IsApplicationWebServerInstalled => Is32BitApplicationWebServerInstalled || Is64BitApplicationWebServerInstalled;
        public bool AreBothApplicationWebServersInstalled => Is32BitApplicationWebServerInstalled && Is64BitApplicationWebServerInstalled;
        public bool Is32BitApplicationWebServerInstalled
        {
            get; set;
        }
        public bool Is32BitApplicationWebServerEnabled
        {
            get;set;
        }

        public bool Is64BitApplicationWebServerInstalled
        {
            get; set;
        }
        public bool Is64BitApplicationWebServerEnabled
        {
            get;set;
        }

        /// <summary>
        /// Stored by InitAsync and read by InitializeWithOS and CanRestartApplicationWebServer.
        /// </summary>
        public string TargetOS { get; set; }

        /// <summary>
        /// Reading this before InitAsync stores TargetOS throws NullReferenceException; the match
        /// is case-sensitive, so 'windows' gives false.
        /// </summary>
        public bool CanRestartApplicationWebServer => TargetOS.Contains("Windows");

        #region Certificate CRUD
        /// <summary>
        /// Only the POST is made here; the new certificate enters CertificateList once the server
        /// reports its handle.
        /// </summary>
        public Task CreateNewSelfSignedCertificateAsync(Certificate newCertificate)
        {
            return POSTCreateNewCertificateAsync(newCertificate);
        }

        public async Task DeleteCertificateAsync(Certificate certificate)
        {
            // The certificate is removed locally only after a success status, so a failed delete
            // leaves the list unchanged and throws through HandleHttpException.
            var path = $"{WebServiceConstants.SSLAdminSvcName}/{WebServiceConstants.CertificatesMethodName}/{certificate.HandleNumber.ToString()}";
            UriBuilder uriBuilder = new UriBuilder(HttpClient.BaseAddress)
            {
                Path = path
            };

            // Declared outside the try so the catch can read its status and headers and the
            // finally can dispose it; it is still null if DeleteAsync itself throws.
            HttpResponseMessage response = null;
            try
            {
                response = await HttpClient.DeleteAsync(uriBuilder.Uri);
                response.EnsureSuccessStatusCode();
                // The discard ignores Remove's result, so a certificate no longer in the list is
                // not an error.
                _ = _certificateList.Remove(certificate);
            }
            catch (HttpRequestException e)
            {
                // HandleHttpException always throws, so nothing after it in this catch would run.
                HandleHttpException(e, response);
            }
            finally
            {
                response?.Dispose();
            }
        }

        private async Task POSTCreateNewCertificateAsync(Certificate certificate)
        {
            // The form fields come from SerializeCertificateForPOST; the reply is then scanned
            // line by line for a HandleNumber entry.
            IEnumerable<KeyValuePair<string, string>> formVariables = certificate.SerializeCertificateForPOST();
            var path = $"{WebServiceConstants.SSLAdminSvcName}/{WebServiceConstants.CertificatesMethodName}";
            UriBuilder uriBuilder = new UriBuilder(HttpClient.BaseAddress)
            {
                Path = path
            };
            var content = new FormUrlEncodedContent(formVariables);
            HttpResponseMessage response = null;
            try
            {
                response = await HttpClient.PostAsync(uriBuilder.Uri, content);

                response.EnsureSuccessStatusCode();

                using Stream stream = await response.Content.ReadAsStreamAsync();
                using var reader = new StreamReader(stream);

                // Lines are split on CRLF or LFCR, so a body using bare LF stays one line; each
                // line containing 'HandleNumber' has its second '='-separated field parsed, e.g.
                // 'HandleNumber=7' fetches certificate 7 and appends it.
                string[] props = reader.ReadToEnd().Split(new string[] { "\r\n", "\n\r" }, StringSplitOptions.RemoveEmptyEntries);
                foreach (var prop in props)
                {
                    if (prop.Contains("HandleNumber"))
                    {
                        // A non-integer handle makes int.Parse throw FormatException, which the
                        // empty catch below absorbs, keeping any certificates already appended; an
                        // HttpRequestException from FromHandleNumberAsync is reported with the
                        // POST's own successful response.
                        Certificate newCert = await Certificate.FromHandleNumberAsync(
                            int.Parse(prop.Split('=')[1], CultureInfo.InvariantCulture),
                            HttpClient);
                        _certificateList.Add(newCert);
                    }
                }
            }
            catch (HttpRequestException e)
            {
                HandleHttpException(e, response);
            }
            catch (FormatException)
            { }
            finally
            {
                response?.Dispose();
            }
        }
        #endregion

        public Task CreateNewCsrAsync(OpenCsr newOpenCsr)
        {
            return POSTCreateNewCsrAsync(newOpenCsr);
        }

        public async Task DeleteCsrAsync(OpenCsr csr)
        {
            var path = $"{WebServiceConstants.SSLAdminSvcName}/{WebServiceConstants.OpenCsrsMethodName}/{csr.HandleNumber.ToString()}";
            UriBuilder uriBuilder = new UriBuilder(HttpClient.BaseAddress)
            {
                Path = path
            };

            HttpResponseMessage response = null;
            try
            {
                response = await HttpClient.DeleteAsync(uriBuilder.Uri);
                response.EnsureSuccessStatusCode();
                // Removed locally only after the server confirms the delete; a CSR not in the list
                // is ignored.
                _ = _openCsrList.Remove(csr);
            }
            catch (HttpRequestException e)
            {
                HandleHttpException(e, response);
            }
            finally
            {
                response?.Dispose();
            }
        }

        private async Task POSTCreateNewCsrAsync(OpenCsr openCsr)
        {
            // Works like POSTCreateNewCertificateAsync, but each fetched object is an OpenCsr and
            // is appended to OpenCsrList.
            IEnumerable<KeyValuePair<string, string>> formVariables = openCsr.SerializeCsrForPOST();
            var path = $"{WebServiceConstants.SSLAdminSvcName}/{WebServiceConstants.OpenCsrsMethodName}";
            UriBuilder uriBuilder = new UriBuilder(HttpClient.BaseAddress)
            {
                Path = path
            };
            var content = new FormUrlEncodedContent(formVariables);
            HttpResponseMessage response = null;
            try
            {
                response = await HttpClient.PostAsync(uriBuilder.Uri, content);

                response.EnsureSuccessStatusCode();

                using Stream stream = await response.Content.ReadAsStreamAsync();
                using var reader = new StreamReader(stream);

                string[] props = reader.ReadToEnd().Split(new string[] { "\r\n", "\n\r" }, StringSplitOptions.RemoveEmptyEntries);
                foreach (var prop in props)
                {
                    if (prop.Contains("HandleNumber"))
                    {
                        OpenCsr newOpenCsr = await OpenCsr.FromHandleNumberAsync(
                            int.Parse(prop.Split('=')[1], CultureInfo.InvariantCulture),
                            HttpClient);
                        _openCsrList.Add(newOpenCsr);
                    }
                }
            }
            catch (HttpRequestException e)
            {
                HandleHttpException(e, response);
            }
            catch (FormatException)
            { }
            finally
            {
                response?.Dispose();
            }
        }

        public async Task InstallCertificateAsync(int handleNumber, string certificate)
        {
            // The certificate text is sent as the single form field CertificateFile in a PUT to
            // the open CSR's handle.
            var formVariables = new Dictionary<string, string>
            {
                { "CertificateFile", certificate }
            };
            var path = $"{WebServiceConstants.SSLAdminSvcName}/{WebServiceConstants.OpenCsrsMethodName}/{handleNumber.ToString()}";
            UriBuilder uriBuilder = new UriBuilder(HttpClient.BaseAddress)
            {
                Path = path
            };
            FormUrlEncodedContent content = new FormUrlEncodedContent(formVariables);
            HttpResponseMessage response = null;
            try
            {
                response = await HttpClient.PutAsync(uriBuilder.Uri, content);
                response.EnsureSuccessStatusCode();

                // After a successful install the CSR with that handle is dropped from OpenCsrList
                // if present; a handle with no local match is not an error.
                OpenCsr matchingExistingCsr = OpenCsrList.FirstOrDefault(c => c.HandleNumber == handleNumber);
                if (matchingExistingCsr != null)
                {
                    _ = OpenCsrList.Remove(matchingExistingCsr);
                }

                // The certificate list is rebuilt rather than patched, by passing this instance to
                // GetInstalledCertificatesAsync; observers see it empty while that call is
                // pending.
                CertificateList.Clear();
                await Certificate.GetInstalledCertificatesAsync(this);
            }
            catch (HttpRequestException e)
            {
                HandleHttpException(e, response);
            }
            finally
            {
                response?.Dispose();
            }
        }

        #endregion

        #region Webserver CRUD

        /// <summary>
        /// Raised only when SSL is reported as not installed; when it is installed the certificate
        /// and CSR lists are refilled instead and the event is not raised.
        /// </summary>
        public event SSLStateRetrievedCallback SSLStateRetrieved;
        private async Task GetSSLStateAsync()
        {
            var path = $"{WebServiceConstants.SysAdminSvcName}/{WebServiceConstants.SSLInstalledMethodName}";
            string installed = await MakeWebRequestAsync(path);

            // Contains rather than equality, so any body holding 'true', such as 'true\r\n',
            // counts as installed.
            bool sslExists = installed.Contains("true");
            // The chained assignment gives both settings objects the same SSLInstalled value.
            ApplicationWebServerSettings.SSLInstalled = SystemWebServerSettings.SSLInstalled = sslExists;

            if (sslExists)
            {
                // Each list is cleared before the call that refills it, so entries from an earlier
                // call are not kept.
                CertificateList.Clear();
                await Certificate.GetInstalledCertificatesAsync(this);
                OpenCsrList.Clear();
                await OpenCsr.GetOpenCsrsAsync(this);
            }
            else if (SSLStateRetrieved != null)
            {
                SSLStateRetrieved();
            }
        }

        public async Task ToggleAppServersAsync(ApplicationWebServerBitness bitness)
        {
            var path = $"{WebServiceConstants.SysAdminSvcName}/{WebServiceConstants.ToggleAppServersMethodName}";
            UriBuilder uriBuilder = new UriBuilder(HttpClient.BaseAddress)
            {
                Path = path
            };

            HttpResponseMessage response = null;
            try
            {
                // The POST carries no body; bitness only chooses which server's IsEnabled is read
                // back afterwards.
                HttpContent empty = null;
                response = await HttpClient.PostAsync(uriBuilder.Uri, empty);
                response.EnsureSuccessStatusCode();
                await GetApplicationWebServerEnabledAsync(ApplicationWebServerSettings, GetApplicationWebServerId(bitness));
            }
            catch (HttpRequestException e)
            {
                HandleHttpException(e, response);
            }
            finally
            {
                response?.Dispose();
            }
        }

        public Task<bool> ApplySystemServerChanges()
        {
            // A fresh model holds only what PushChangesIntoModel writes into it, and the whole
            // model is posted under SystemWebServerSettings.ServerId.
            var model = new WebServerConfigModel();
            SystemWebServerSettings.PushChangesIntoModel(model);

            return POSTServerConfigAsync(model, SystemWebServerSettings, SystemWebServerSettings.ServerId);
        }

        public Task<bool> ApplyApplicationServerChangesAsync(ApplicationWebServerBitness bitness)
        {
            // The bitness argument, not the settings object, decides which application server id
            // receives the config.
            var model = new WebServerConfigModel();
            ApplicationWebServerSettings.PushChangesIntoModel(model);

            string serverId = GetApplicationWebServerId(bitness);
            return POSTServerConfigAsync(model, ApplicationWebServerSettings, serverId);
        }

        public async Task<bool> POSTServerConfigAsync(WebServerConfigModel model, SharedWebServerSettings settings, string serverId)
        {
            // For the system server a success returns true; for an application server the result
            // is the negation of CanRestartApplicationWebServer, so a TargetOS containing
            // 'Windows' gives false and any other gives true.
            var path = $"{WebServiceConstants.SysAdminSvcName}/{WebServiceConstants.WebServersMethodName}/{serverId}/{WebServiceConstants.ConfigTerminalName}";
            UriBuilder uriBuilder = new UriBuilder(HttpClient.BaseAddress)
            {
                Path = path
            };

            var serializer = new XmlSerializer(typeof(WebServerConfigModel));
            var textWriter = new StringWriter();
            HttpResponseMessage response;

            try
            {
                serializer.Serialize(textWriter, model);
                var payload = new StringContent(textWriter.ToString(), System.Text.Encoding.UTF8, "text/xml");
                response = null;
                try
                {
                    response = await HttpClient.PostAsync(uriBuilder.Uri, payload);
                    response.EnsureSuccessStatusCode();

                    // For application server, if we toggle the enabled flag, it will require a restart
                    // so don't bother doing the subsequent restart
                    if (settings.GetType() == typeof(ApplicationWebServerSettings))
                    {
                        // When the enabled flag changed, ConfigChangePosted and ClearChanges run
                        // inside POSTServerEnabledAsync instead of below, and its result becomes
                        // this method's result.
                        if (settings.IsEnabledChanged)
                        {
                            return await POSTServerEnabledAsync(settings, serverId);
                        }
                        else if (CanRestartApplicationWebServer && settings.IsEnabled)
                        {
                            await RestartApplicationWebServerAsync(serverId);
                        }

                        // Changes are marked posted and cleared only after the POST and any
                        // restart succeed; a thrown error leaves them pending.
                        settings.ConfigChangePosted();
                        settings.ClearChanges();
                        return !CanRestartApplicationWebServer;
                    }
                    else
                    {
                        settings.ConfigChangePosted();
                        settings.ClearChanges();
                        return true;
                    }
                }
                catch (HttpRequestException e)
                {
                    HandleHttpException(e, response);
                }
                finally
                {
                    response?.Dispose();
                }

                return false;
            }
            finally
            {
                textWriter?.Dispose();
            }
        }
        public async Task RestartAsync()
        {
            var path = $"{WebServiceConstants.SysAdminServiceName}/{WebServiceConstants.RebootExMethodName}";
            UriBuilder uriBuilder = new UriBuilder(HttpClient.BaseAddress)
            {
                Path = path
            };
            // Both form values are sent as the string '0' in a URL-encoded POST to the reboot
            // method.
            var parameters = new Dictionary<string, string>
            {
                {"RebootIn", "0" },
                {"BootMode", "0" }
            };

            FormUrlEncodedContent content = new FormUrlEncodedContent(parameters);

            HttpResponseMessage response = null;
            try
            {
                response = await HttpClient.PostAsync(uriBuilder.Uri, content);
                response.EnsureSuccessStatusCode();

                // Polling starts after the reboot POST succeeds: wait 15 s, then check the 120 s
                // timeout and ping, every 5 s; pings go out at about 15, 20, 25 s and so on until
                // one succeeds.
                DateTime restartStartTime = DateTime.Now;
                await Task.Delay(InitialWaitForRestart);
                bool isRestartComplete = false;
                while (!isRestartComplete)
                {
                    if (DateTime.Now - restartStartTime > RestartTimeout)
                    {
                        // TimeoutException is not an HttpRequestException, so it leaves this
                        // method unwrapped.
                        throw new TimeoutException();
                    }

                    isRestartComplete = await TryPingTargetAsync();
                    // This delay also runs after the successful ping, so the method returns about
                    // 5 s after the target first answers.
                    await Task.Delay(RestartPingInterval);
                }
            }
            catch (HttpRequestException e)
            {
                HandleHttpException(e, response);
            }
            finally
            {
                response?.Dispose();
            }
        }

        private async Task<bool> TryPingTargetAsync()
        {
            var path = $"{WebServiceConstants.SysDetailsServiceName}/{WebServiceConstants.PingMethodName}";
            UriBuilder uriBuilder = new UriBuilder(HttpClient.BaseAddress);
            // Scheme and port follow the system server's current settings rather than BaseAddress
            // alone: with both HTTP and SSL enabled the base scheme is kept, with only one that
            // scheme is forced.
            bool httpEnabled = SystemWebServerSettings.IsHTTPEnabled;
            bool sslEnabled = SystemWebServerSettings.SSLEnabled;
            string scheme;
            if (httpEnabled && sslEnabled)
            {
                scheme = uriBuilder.Scheme;
            }
            else if (httpEnabled)
            {
                scheme = Uri.UriSchemeHttp;
            }
            else if (sslEnabled)
            {
                scheme = Uri.UriSchemeHttps;
            }
            else
            {
                // Thrown before the try below, so it escapes RestartAsync instead of counting as a
                // failed ping.
                throw new InvalidOperationException("HTTP and SSL (HTTPS) should never both be disabled.");
            }

            uriBuilder.Scheme = scheme;
            // Any scheme other than http uses DefaultSslPort; e.g. both enabled with an https base
            // address pings DefaultSslPort, with an http base address pings Port.
            uriBuilder.Port = scheme == Uri.UriSchemeHttp ? SystemWebServerSettings.Port : SystemWebServerSettings.DefaultSslPort;
            uriBuilder.Path = path;
            try
            {
                using HttpResponseMessage response = await HttpClient.GetAsync(uriBuilder.Uri);
                response.EnsureSuccessStatusCode();
            }
            // Any failure means the target is not reachable yet.
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        private async Task<bool> POSTServerEnabledAsync(SharedWebServerSettings appServer, string serverId)
        {
            // Do not attempt to modify the system enabled state, 
            // and return if the app server's enabled state has not changed.
            if (serverId == WebServiceConstants.SystemWebServerName || !appServer.IsEnabledChanged)
            {
                return false;
            }

            var path = $"{WebServiceConstants.SysAdminSvcName}/{WebServiceConstants.WebServersMethodName}/{serverId}/{WebServiceConstants.EnabledTerminalName}";
            // On a TargetOS containing 'Windows' the query restart=true is appended; elsewhere the
            // query is empty.
            string queryString = CanRestartApplicationWebServer ? "restart=true" : String.Empty;
            UriBuilder uriBuilder = new UriBuilder(HttpClient.BaseAddress)
            {
                Path = path,
                Query = queryString
            };
            // The body is the literal 'true' or 'false' as text/plain, the same form
            // GetApplicationWebServerEnabledAsync compares against.
            var enabled = new StringContent(appServer.IsEnabled ? "true" : "false", System.Text.Encoding.UTF8, "text/plain");

            HttpResponseMessage response = null;
            try
            {
                response = await HttpClient.PostAsync(uriBuilder.Uri, enabled);
                response.EnsureSuccessStatusCode();

                appServer.ConfigChangePosted();
                appServer.ClearChanges();

                // Same result rule as POSTServerConfigAsync: false on targets whose OS name
                // contains 'Windows', true elsewhere.
                return !CanRestartApplicationWebServer;
            }
            catch (HttpRequestException e)
            {
                HandleHttpException(e, response);
                return false;
            }
            finally
            {
                response?.Dispose();
            }
        }

        private async Task RestartApplicationWebServerAsync(string serverId)
        {
            // The system server is never restarted by this method, whatever the caller passes.
            if (serverId == WebServiceConstants.SystemWebServerName)
            {
                return;
            }

            var path = $"{WebServiceConstants.SysAdminSvcName}/{WebServiceConstants.WebServersMethodName}/{serverId}/{WebServiceConstants.RestartMethodName}";
            UriBuilder uriBuilder = new UriBuilder(HttpClient.BaseAddress)
            {
                Path = path
            };

            HttpResponseMessage response = null;
            try
            {
                HttpContent empty = null;
                response = await HttpClient.PostAsync(uriBuilder.Uri, empty);
                response.EnsureSuccessStatusCode();
            }
            catch (HttpRequestException e)
            {
                HandleHttpException(e, response);
            }
            finally
            {
                response?.Dispose();
            }
        }
        #endregion

        #region Helpers
        private Task<string> MakeWebRequestAsync(string path)
        {
            return MakeWebRequestAsync(HttpClient, path);
        }

        /// <summary>
        /// Returns the whole body as one untrimmed string; a failing status is rethrown by
        /// HandleHttpException with its status code, so a 404 becomes NIAuthNotFoundException,
        /// which InitAsync lets through. Transport failures from GetAsync happen outside the try
        /// and surface as plain HttpRequestException.
        /// </summary>
        private static async Task<string> MakeWebRequestAsync(HttpClient client, string path)
        {
            UriBuilder uriBuilder = new UriBuilder(client.BaseAddress)
            {
                Path = path
            };

            using HttpResponseMessage response = await client.GetAsync(uriBuilder.Uri);
            try
            {
                response.EnsureSuccessStatusCode();
            }
            catch (HttpRequestException e)
            {
                HandleHttpException(e, response);
            }

            using Stream stream = await response.Content.ReadAsStreamAsync();
            using var reader = new StreamReader(stream);
            return reader.ReadToEnd();
        }

        private class InstallCertificateArgs
        {
            public WebRequest Request { get; set; }
            public OpenCsr Csr { get; set; }
        }

        /// <summary>
        /// Always throws, using the response's status code and the first value of its Reason-Phrase
        /// header, with operation Other. A 403 gives NIAuthAccessForbiddenException and a 404
        /// NIAuthNotFoundException, both with an empty reason phrase; any other status or a null
        /// response gives a generic NIAuthHttpRequestException carrying the reason phrase.
        /// </summary>
        private static void HandleHttpException(HttpRequestException e, HttpResponseMessage response)
        {
            string reasonPhrase = response != null && response.Headers.TryGetValues("Reason-Phrase", out IEnumerable<string> values)
                ? values.FirstOrDefault()
                : null;
            throw NIAuthHttpRequestException.FromHttpRequestException(e, response?.StatusCode, reasonPhrase, NIAuthOperation.Other);
        }
        #endregion

        #region Network Settings UI
        /// <summary>
        /// Accepts 1 through 65535; zero and negative values are rejected.
        /// </summary>
        public bool IsPortValid(int value)
        {
            return value > 0 && value <= 65535;
        }

        /// <summary>
        /// The requestor is not consulted: its setters ask only about a port other than the one it
        /// holds, so a server's own other port, or a virtual host's parent's port, is a real conflict.
        /// </summary>
        public bool DoesPortConflict(int value, SharedWebServerSettings requestor)
        {
            // Search for conflicts on the target, each time ignoring the item being compared.
            if (value == 3580)
            {// port reserved on the target
                return true;
            }
            else if (value == SystemWebServerSettings.Port || value == SystemWebServerSettings.DefaultSslPort)
            {
                // Checks run in order: reserved port, system HTTP and SSL ports, then the
                // application port and its virtual hosts; the first match returns true, so an
                // application port equal to the system SSL port conflicts.
                return true;
            }
            else if (value == ApplicationWebServerSettings.Port || ApplicationWebServerSettings.DoesVirtualHostExist(value))
            {
                return true;
            }

            return false;
        }
        #endregion

        /// <summary>
        /// Any value other than ThirtyTwoBit, including an out-of-range cast, maps to the 64-bit
        /// server id.
        /// </summary>
        private string GetApplicationWebServerId(ApplicationWebServerBitness bitness)
        {
            return bitness == ApplicationWebServerBitness.ThirtyTwoBit ?
                WebServiceConstants.ApplicationWebServer32BitName : WebServiceConstants.ApplicationWebServer64BitName;
        }

        // The various timespans have been set to be long in order to parallel the
        // website interface UI.
        private static readonly TimeSpan InitialWaitForRestart = TimeSpan.FromSeconds(15);
        /// <summary>
        /// Measured from the reboot POST's success, so it includes the initial 15 s wait.
        /// </summary>
        private static readonly TimeSpan RestartTimeout = TimeSpan.FromSeconds(120);
        /// <summary>
        /// The gap between pings, also waited once more after the successful ping.
        /// </summary>
        private static readonly TimeSpan RestartPingInterval = TimeSpan.FromSeconds(5);

        // The delegate added here is necessary for a generic UI element of the webserver,
        // so that the webserver table knows when to display itself.
        public delegate void SSLStateRetrievedCallback();
    }
}
