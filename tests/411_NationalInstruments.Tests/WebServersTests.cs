/*
 * Drives each WebServers job against a LocalTarget: a test registers replies for the admin service
 * routes, runs one operation, then checks the resulting settings and the requests the target
 * recorded. Text replies are CRLF-separated key=value lines, and config documents come from
 * LocalTarget.Config and Host. Posted configs are deserialized back through XmlSerializer for
 * assertions. WindowsTarget is a full fixture, and single tests override one route on it, since a
 * later On call for the same route replaces the earlier reply.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Xml.Serialization;
using NationalInstruments.Security.Authentication.Client;
using Xunit;

namespace NationalInstruments.WebServerConfiguration.Tests
{
    /// <summary>
    /// The jobs of WebServers, each against a target's administration services on the loopback interface.
    /// </summary>
    public class WebServersTests
    {
        /// <summary>
        /// A list reply with one instance; its handle string "cert-7" leads to HandleNumber 7 and a
        /// follow-up GET on server_certs/7, and its KeyfilePath supplies the key path.
        /// </summary>
        private const string CertificateList = "NumberOfCertificates=1\r\nCertificateInstance\r\n=1\r\nHandleString=cert-7\r\nCommonName=target\r\nCertificatePath=/c/target.crt\r\nKeyfilePath=/c/target.key\r\n";

        /// <summary>
        /// The details reply carries no key path, yet the creation test still expects a key path
        /// beside the certificate file; the two validity stamps are 120 days apart.
        /// </summary>
        private static string CertificateInfo(int handle, string commonName, string path)
        {
            return "HandleString=cert-" + handle + "\r\nCommonName=" + commonName + "\r\nFilename=" + path
                + "\r\nCountryName=CH\r\nNotBefore=Jan  5 10:00:00 2024 GMT\r\nNotAfter=May  4 10:00:00 2024 GMT\r\nSerialNumber=12\r\n"
                + "-----BEGIN CERTIFICATE-----\r\nMIIB\r\n-----END CERTIFICATE-----\r\n";
        }

        /// <summary>
        /// Request details give a numeric HandleNumber and a Filename, with the request text
        /// between the BEGIN and END lines.
        /// </summary>
        private static string CsrInfo(int handle, string commonName)
        {
            return "HandleNumber=" + handle + "\r\nCommonName=" + commonName + "\r\nFilename=/c/" + commonName + ".csr\r\n"
                + "-----BEGIN CERTIFICATE REQUEST-----\r\nMIIC\r\n-----END CERTIFICATE REQUEST-----\r\n";
        }

        /// <summary>
        /// A Windows target with SSL: one certificate, one open request, the system server on the target's own
        /// port with an SSL host, and both application servers, the 64-bit one serving.
        /// </summary>
        private static LocalTarget WindowsTarget()
        {
            // The target is created before the routes so that its own Port can go into the system
            // config.
            var target = new LocalTarget();
            return target
                .On("GET", "LVWSSysAdmin/SSLInstalled", "true")
                .On("GET", "LVWSSslAdmin/server_certs", CertificateList)
                .On("GET", "LVWSSslAdmin/server_certs/7", CertificateInfo(7, "target", "/c/target.crt"))
                .On("GET", "LVWSSslAdmin/open_csrs", "NumberOfRequests=1\r\nRequestInstance\r\n=1\r\nHandleString=csr-3\r\nCommonName=pending\r\nRequestPath=/c/pending.csr\r\n")
                .On("GET", "LVWSSslAdmin/open_csrs/3", CsrInfo(3, "pending"))
                .On("GET", "LVWSSysAdmin/WebServers/System/Config", LocalTarget.Config("System", target.Port, true, LocalTarget.Host("SSL", "*", 443, true, "/c/target.crt")))
                .On("GET", "LVWSSysAdmin/WebServers", "Application\r\nApplication64+\r\n")
                .On("GET", "LVWSSysAdmin/WebServers/Application64/Config", LocalTarget.Config("Application64", 8001, true, LocalTarget.Host("panels", "*", 8002, false)))
                .On("GET", "LVWSSysAdmin/WebServers/Application64/IsEnabled", "true");
        }

        private static WebServerConfigModel PostedModel(LocalTarget.Request request)
        {
            return (WebServerConfigModel)new XmlSerializer(typeof(WebServerConfigModel)).Deserialize(new StringReader(request.Body));
        }

        [Fact]
        public async Task InitAsync_LoadsCertificatesRequestsAndBothServers()
        {
            using (LocalTarget target = WindowsTarget())
            {
                var webServers = new WebServers(target.Client());
                await webServers.InitAsync("Windows 10");

                // The handle and paths come from the list reply, and the country and validity from
                // the details reply.
                Certificate certificate = Assert.Single(webServers.CertificateList);
                Assert.Equal(7, certificate.HandleNumber);
                Assert.Equal("/c/target.crt", certificate.CertificatePath);
                Assert.Equal("/c/target.key", certificate.KeyPath);
                Assert.Equal("CH", certificate.CountryName);
                // NotBefore is compared after conversion to UTC, since the reply states GMT.
                Assert.Equal(new DateTime(2024, 1, 5, 10, 0, 0, DateTimeKind.Utc), certificate.NotBefore.ToUniversalTime());
                Assert.Equal(120, (certificate.NotAfter - certificate.NotBefore).Days);
                OpenCsr csr = Assert.Single(webServers.OpenCsrList);
                Assert.Equal(3, csr.HandleNumber);
                Assert.Equal("/c/pending.csr", csr.Filename);

                SystemWebServerSettings system = webServers.SystemWebServerSettings;
                Assert.Equal(target.Port, system.Port);
                Assert.True(system.IsHTTPEnabled);
                Assert.True(system.SSLEnabled);
                Assert.Equal(443, system.DefaultSslPort);
                // The system server's SSL host path matches this certificate, so both refer to the
                // same instance.
                Assert.Same(certificate, system.Certificate);
                Assert.True(system.SSLServiceEnabled);
                Assert.False(system.Initializing);

                Assert.True(webServers.AreBothApplicationWebServersInstalled);
                Assert.True(webServers.Is64BitApplicationWebServerEnabled);
                Assert.False(webServers.Is32BitApplicationWebServerEnabled);
                ApplicationWebServerSettings application = webServers.ApplicationWebServerSettings;
                Assert.Equal(8001, application.Port);
                Assert.True(application.IsEnabled);
                // The enabled flag read during loading is not counted as a user change.
                Assert.False(application.IsEnabledChanged);
                VirtualHost host = Assert.Single(application.VirtualHosts);
                Assert.Equal("panels", host.Name);
                Assert.Equal(8002, host.Port);
                // A host IP of "*" is read as listening on all interfaces; hosts loaded from the
                // target are already applied.
                Assert.True(host.ListenOnAllInterfaces);
                Assert.True(host.Applied);
            }
        }

        [Fact]
        public async Task InitAsync_WithoutSslOrMarkedServer_ReadsThe32BitConfigAndTheOsDefaults()
        {
            using (var target = new LocalTarget())
            {
                // SSL is not installed and no server name has a '+', so the 32-bit "Application"
                // config is the one read.
                target.On("GET", "LVWSSysAdmin/SSLInstalled", "false")
                    .On("GET", "LVWSSysAdmin/WebServers/System/Config", LocalTarget.Config("System", 80, true))
                    .On("GET", "LVWSSysAdmin/WebServers", "Application\r\n")
                    .On("GET", "LVWSSysAdmin/WebServers/Application/Config", LocalTarget.Config("Application", 8001, true));
                var webServers = new WebServers(target.Client());
                bool sslStateRetrieved = false;
                webServers.SSLStateRetrieved += () => sslStateRetrieved = true;

                await webServers.InitAsync("Linux x64");

                Assert.True(sslStateRetrieved);
                Assert.Empty(webServers.CertificateList);
                Assert.False(webServers.SystemWebServerSettings.SSLEnabled);
                // Without an SSL host, "Linux x64" gives 443, while "Windows 10" gives 3581 in
                // SettingsTests.
                Assert.Equal(443, webServers.SystemWebServerSettings.DefaultSslPort);
                Assert.False(webServers.SystemWebServerSettings.CanToggleSSLEnabled);
                Assert.True(webServers.Is32BitApplicationWebServerInstalled);
                Assert.False(webServers.Is32BitApplicationWebServerEnabled);
                Assert.Equal(8001, webServers.ApplicationWebServerSettings.Port);
                // Without SSL installed or a marked server, no IsEnabled request and no SSL admin
                // request is made.
                Assert.DoesNotContain(target.Requests, r => r.Path.EndsWith("/IsEnabled") || r.Path.Contains("LVWSSslAdmin"));
            }
        }

        [Fact]
        public async Task InitAsync_LoadsListsWithoutACountOrWithAnErrorBody()
        {
            using (LocalTarget target = WindowsTarget())
            {
                // A count field with no value loads as an empty list instead of failing.
                target.On("GET", "LVWSSslAdmin/server_certs", "NumberOfCertificates=\r\n")
                    .On("GET", "LVWSSslAdmin/open_csrs", "NumberOfRequests=\r\n");
                var webServers = new WebServers(target.Client());
                await webServers.InitAsync("Windows 10");

                Assert.Empty(webServers.CertificateList);
                Assert.Empty(webServers.OpenCsrList);
            }

            using (LocalTarget target = WindowsTarget())
            {
                // A 404 for the certificate details still leaves the certificate in the list with
                // the handle parsed from the list reply.
                target.On("GET", "LVWSSslAdmin/server_certs/7", "Not found", 404);
                var webServers = new WebServers(target.Client());
                await webServers.InitAsync("Windows 10");

                Assert.Equal(7, Assert.Single(webServers.CertificateList).HandleNumber);
                // The request text is kept without its trailing CRLF.
                Assert.Equal("-----BEGIN CERTIFICATE REQUEST-----\r\nMIIC\r\n-----END CERTIFICATE REQUEST-----", Assert.Single(webServers.OpenCsrList).CsrText);
            }
        }

        [Fact]
        public async Task InitAsync_FailingEnabledRequest_LeavesTheServerOutOfInitializing()
        {
            using (LocalTarget target = WindowsTarget())
            {
                target.On("GET", "LVWSSysAdmin/WebServers/Application64/IsEnabled", "", 500);
                var webServers = new WebServers(target.Client());

                // The IsEnabled request answers 500; any exception is captured so that the state
                // afterwards can be checked.
                await Record.ExceptionAsync(() => webServers.InitAsync("Windows 10"));

                // Initializing is reset even after the failure, so later edits are again validated
                // and tracked.
                Assert.False(webServers.ApplicationWebServerSettings.Initializing);
            }
        }

        [Fact]
        public async Task Certificates_AreCreatedFromTheReturnedHandleAndDeleted()
        {
            using (var target = new LocalTarget())
            {
                target.On("POST", "LVWSSslAdmin/server_certs", "HandleNumber=9\r\n")
                    .On("GET", "LVWSSslAdmin/server_certs/9", CertificateInfo(9, "fresh", "/c/fresh.crt"))
                    .On("DELETE", "LVWSSslAdmin/server_certs/9", "");
                var webServers = new WebServers(target.Client());

                // Creation posts the request, reads the handle from the "HandleNumber=9" reply,
                // then loads details for that handle.
                await webServers.CreateNewSelfSignedCertificateAsync(new Certificate { CommonName = "fresh" });

                LocalTarget.Request post = target.Requests.First(r => r.Method == "POST");
                Assert.Contains("CommonName=fresh", post.Body);
                Assert.Contains("ValidForDays=120", post.Body);
                Certificate created = Assert.Single(webServers.CertificateList);
                Assert.Equal(9, created.HandleNumber);
                Assert.Equal("/c/fresh.key", created.KeyPath);

                // A delete sends DELETE on the handle's path and then drops the certificate from
                // the list.
                await webServers.DeleteCertificateAsync(created);

                Assert.Empty(webServers.CertificateList);
                Assert.Contains(target.Requests, r => r.Method == "DELETE" && r.Path == "/LVWSSslAdmin/server_certs/9");
            }
        }

        [Fact]
        public async Task SigningRequests_AreCreatedDeletedAndConsumedByTheInstalledCertificate()
        {
            using (var target = new LocalTarget())
            {
                target.On("POST", "LVWSSslAdmin/open_csrs", "HandleNumber=4\r\n")
                    .On("GET", "LVWSSslAdmin/open_csrs/4", CsrInfo(4, "request"))
                    .On("DELETE", "LVWSSslAdmin/open_csrs/4", "")
                    .On("PUT", "LVWSSslAdmin/open_csrs/4", "")
                    .On("GET", "LVWSSslAdmin/server_certs", CertificateList)
                    .On("GET", "LVWSSslAdmin/server_certs/7", CertificateInfo(7, "target", "/c/target.crt"));
                var webServers = new WebServers(target.Client());

                await webServers.CreateNewCsrAsync(new OpenCsr { CommonName = "request" });
                OpenCsr csr = Assert.Single(webServers.OpenCsrList);
                Assert.Equal("request", csr.CommonName);
                await webServers.DeleteCsrAsync(csr);
                Assert.Empty(webServers.OpenCsrList);

                await webServers.CreateNewCsrAsync(new OpenCsr { CommonName = "request" });
                // Installing sends PUT to request 4 with the certificate text, then removes the
                // request from the open list and reloads the certificate list, which holds
                // certificate 7.
                await webServers.InstallCertificateAsync(4, "-----BEGIN CERTIFICATE-----");

                Assert.Empty(webServers.OpenCsrList);
                Assert.Equal(7, Assert.Single(webServers.CertificateList).HandleNumber);
                Assert.Contains(target.Requests, r => r.Method == "PUT" && r.Body.StartsWith("CertificateFile=-----BEGIN"));
            }
        }

        [Fact]
        public async Task ApplySystemServerChanges_PostsThePortAndRemovesTheSslHost()
        {
            using (LocalTarget target = WindowsTarget())
            {
                target.On("POST", "LVWSSysAdmin/WebServers/System/Config", "");
                var webServers = new WebServers(target.Client());
                await webServers.InitAsync("Windows 10");
                SystemWebServerSettings system = webServers.SystemWebServerSettings;
                system.Port = 8090;
                system.SSLEnabled = false;
                // ConfigChangesMade is set by hand so that apply posts the system config.
                system.ConfigChangesMade = true;

                Assert.True(await webServers.ApplySystemServerChanges());

                WebServerConfigModel posted = PostedModel(target.Requests.Single(r => r.Method == "POST"));
                // The posted config carries the new port with HTTP still enabled, and the single
                // host entry removes the SSL host.
                Assert.Equal(8090, posted.GlobalDirectives.Ports.Listen.Value);
                Assert.True(posted.GlobalDirectives.Ports.Listen.Enabled);
                WebServerConfigVirtualHost ssl = Assert.Single(posted.VirtualHost);
                Assert.Equal("SSL", ssl.HostName);
                Assert.True(ssl.Remove);
                // A successful apply clears ConfigChangesMade.
                Assert.False(system.ConfigChangesMade);
            }
        }

        [Fact]
        public async Task ApplyApplicationServerChanges_PostsHostsAndRestartsTheServerOnWindows()
        {
            using (LocalTarget target = WindowsTarget())
            {
                target.On("POST", "LVWSSysAdmin/WebServers/Application64/Config", "")
                    .On("POST", "LVWSSysAdmin/WebServers/Application64/Restart", "");
                var webServers = new WebServers(target.Client());
                await webServers.InitAsync("Windows 10");
                ApplicationWebServerSettings application = webServers.ApplicationWebServerSettings;
                application.RemoveVirtualHost(application.VirtualHosts[0]);
                VirtualHost added = application.AddVirtualHost();

                // On Windows the apply restarts the server and returns false.
                Assert.False(await webServers.ApplyApplicationServerChangesAsync(ApplicationWebServerBitness.SixtyFourBit));

                WebServerConfigModel posted = PostedModel(target.Requests.Single(r => r.Path.EndsWith("/Config") && r.Method == "POST"));
                // The removal of "panels" comes first, then the new host with IP "*" and no
                // removal mark.
                Assert.Equal(2, posted.VirtualHost.Length);
                Assert.Equal("panels", posted.VirtualHost[0].HostName);
                Assert.True(posted.VirtualHost[0].Remove);
                Assert.Equal(added.Name, posted.VirtualHost[1].HostName);
                Assert.Equal("*", posted.VirtualHost[1].HostIP);
                Assert.False(posted.VirtualHost[1].Remove);
                Assert.Contains(target.Requests, r => r.Method == "POST" && r.Path.EndsWith("/Application64/Restart"));
                Assert.True(added.Applied);
                // After a successful apply the new host is applied and the pending removal of
                // "panels" is cleared.
                Assert.False(application.IsVirtualHostRemoved("panels"));
            }
        }

        [Theory]
        [InlineData("Windows 10", "restart=true", false)]
        [InlineData("Linux x64", "", true)]
        public async Task ApplyApplicationServerChanges_PostsAChangedEnabledFlag(string targetOS, string query, bool changeStillPending)
        {
            using (LocalTarget target = WindowsTarget())
            {
                target.On("POST", "LVWSSysAdmin/WebServers/Application64/Config", "")
                    .On("POST", "LVWSSysAdmin/WebServers/Application64/IsEnabled", "");
                var webServers = new WebServers(target.Client());
                await webServers.InitAsync(targetOS);
                webServers.ApplicationWebServerSettings.IsEnabled = false;

                // On Windows the IsEnabled post carries "restart=true" and the result is false; on
                // Linux it has no query and the result is true.
                Assert.Equal(changeStillPending, await webServers.ApplyApplicationServerChangesAsync(ApplicationWebServerBitness.SixtyFourBit));

                LocalTarget.Request enabled = target.Requests.Single(r => r.Method == "POST" && r.Path.EndsWith("/IsEnabled"));
                Assert.Equal("false", enabled.Body);
                Assert.Equal(query, enabled.Query);
                Assert.False(webServers.ApplicationWebServerSettings.IsEnabledChanged);
                // In both cases IsEnabledChanged is cleared and no separate Restart request is
                // sent.
                Assert.DoesNotContain(target.Requests, r => r.Path.EndsWith("/Restart"));
            }
        }

        [Fact]
        public async Task ToggleAppServers_ReadsBackTheEnabledFlagOfTheChosenServer()
        {
            using (var target = new LocalTarget())
            {
                target.On("POST", "LVWSSysAdmin/ToggleAppServers", "")
                    .On("GET", "LVWSSysAdmin/WebServers/Application/IsEnabled", "true");
                var webServers = new WebServers(target.Client());

                // After the toggle post, the enabled flag is read back from the 32-bit
                // "Application" route.
                await webServers.ToggleAppServersAsync(ApplicationWebServerBitness.ThirtyTwoBit);

                Assert.True(webServers.ApplicationWebServerSettings.IsEnabled);
                // The flag read back counts as a loaded value, not a change, and Initializing is
                // off afterwards.
                Assert.False(webServers.ApplicationWebServerSettings.IsEnabledChanged);
                Assert.False(webServers.ApplicationWebServerSettings.Initializing);
            }
        }

        [Fact]
        public async Task RestartAsync_RebootsTheTargetAndWaitsUntilItAnswersOnTheSystemPort()
        {
            using (LocalTarget target = WindowsTarget())
            {
                target.On("POST", "rtexecsvc/RebootEx", "")
                    .On("GET", "nisysdetails/ping", "");
                var webServers = new WebServers(target.Client());
                await webServers.InitAsync("Windows 10");

                await webServers.RestartAsync();

                // The reboot is requested with an immediate delay and boot mode 0, and the target
                // is then pinged until it answers; the ping goes to the system port, which is this
                // target.
                Assert.Contains(target.Requests, r => r.Method == "POST" && r.Body == "RebootIn=0&BootMode=0");
                Assert.Contains(target.Requests, r => r.Path == "/nisysdetails/ping");
            }
        }

        [Theory]
        [InlineData(403, typeof(NIAuthAccessForbiddenException), null)]
        [InlineData(404, typeof(NIAuthNotFoundException), null)]
        [InlineData(500, typeof(NIAuthHttpRequestException), "disk full")]
        public async Task FailedRequests_RaiseTheNIAuthExceptionOfTheirStatus(int status, Type expected, string reasonPhrase)
        {
            using (var target = new LocalTarget())
            {
                target.On("DELETE", "LVWSSslAdmin/server_certs/5", "", status, reasonPhrase);
                var webServers = new WebServers(target.Client());
                var certificate = new Certificate { HandleNumber = 5 };
                webServers.CertificateList.Add(certificate);

                NIAuthHttpRequestException e = await Assert.ThrowsAnyAsync<NIAuthHttpRequestException>(() => webServers.DeleteCertificateAsync(certificate));

                Assert.IsType(expected, e);
                Assert.Equal(NIAuthOperation.Other, e.Operation);
                if (reasonPhrase != null)
                {
                    Assert.Equal(reasonPhrase, e.ReasonPhrase);
                }
                // A failed delete leaves the certificate in the list.
                Assert.Single(webServers.CertificateList);
            }
        }

        [Fact]
        public async Task InitAsync_PassesNotFoundOnAndReportsOtherFailuresAsGeneric()
        {
            using (var target = new LocalTarget())
            {
                var webServers = new WebServers(target.Client());
                // With no routes, the first request gets 404, which surfaces as
                // NIAuthNotFoundException.
                await Assert.ThrowsAsync<NIAuthNotFoundException>(() => webServers.InitAsync("Windows 10"));

                target.On("GET", "LVWSSysAdmin/SSLInstalled", "", 403);
                // During InitAsync a 403 surfaces as the base NIAuthHttpRequestException, whereas
                // the DELETE in the test above maps 403 to NIAuthAccessForbiddenException.
                await Assert.ThrowsAsync<NIAuthHttpRequestException>(() => webServers.InitAsync("Windows 10"));
            }
        }
    }
}
