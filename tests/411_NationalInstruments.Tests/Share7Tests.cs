using System;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

namespace NationalInstruments.WebServerConfiguration.Tests
{
    public class Share7Tests
    {
        private static LocalTarget Target(string certificateList, string certificateInfo, string requestList)
        {
            var target = new LocalTarget();
            return target
                .On("GET", "LVWSSysAdmin/SSLInstalled", "true")
                .On("GET", "LVWSSslAdmin/server_certs", certificateList)
                .On("GET", "LVWSSslAdmin/server_certs/7", certificateInfo, 404)
                .On("GET", "LVWSSslAdmin/open_csrs", requestList)
                .On("GET", "LVWSSslAdmin/open_csrs/3", "HandleNumber=3\r\nCommonName=pending\r\n-----BEGIN CERTIFICATE REQUEST-----\r\nMIIC\r\n-----END CERTIFICATE REQUEST-----\r\n")
                .On("GET", "LVWSSysAdmin/WebServers/System/Config", LocalTarget.Config("System", target.Port, true))
                .On("GET", "LVWSSysAdmin/WebServers", "Application64+\r\n")
                .On("GET", "LVWSSysAdmin/WebServers/Application64/Config", LocalTarget.Config("Application64", 8001, true))
                .On("GET", "LVWSSysAdmin/WebServers/Application64/IsEnabled", "true");
        }

        [Fact]
        public async Task InitAsync_LoadsListsWithoutACountOrWithAnErrorBody()
        {
            using (LocalTarget target = Target("NumberOfCertificates=\r\n", "", "NumberOfRequests=\r\n"))
            {
                var webServers = new WebServers(target.Client());
                await webServers.InitAsync("Windows 10");

                Assert.Empty(webServers.CertificateList);
                Assert.Empty(webServers.OpenCsrList);
            }

            using (LocalTarget target = Target("NumberOfCertificates=1\r\nCertificateInstance\r\n=1\r\nHandleString=cert-7\r\nCommonName=target\r\n", "Not found",
                "NumberOfRequests=1\r\nRequestInstance\r\n=1\r\nHandleString=csr-3\r\nCommonName=pending\r\n"))
            {
                var webServers = new WebServers(target.Client());
                await webServers.InitAsync("Windows 10");

                Assert.Equal(7, Assert.Single(webServers.CertificateList).HandleNumber);
                Assert.Equal("-----BEGIN CERTIFICATE REQUEST-----\r\nMIIC\r\n-----END CERTIFICATE REQUEST-----", Assert.Single(webServers.OpenCsrList).CsrText);
            }
        }

        [Fact]
        public async Task InitAsync_FailingEnabledRequest_LeavesTheServerOutOfInitializing()
        {
            using (LocalTarget target = Target("NumberOfCertificates=0\r\n", "", "NumberOfRequests=0\r\n"))
            {
                target.On("GET", "LVWSSysAdmin/WebServers/Application64/IsEnabled", "", 500);
                var webServers = new WebServers(target.Client());

                await Record.ExceptionAsync(() => webServers.InitAsync("Windows 10"));

                Assert.False(webServers.ApplicationWebServerSettings.Initializing);
            }
        }

        [Fact]
        public void Ports_TakenByTheSameServerOrTheHostsServer_AreRefused()
        {
            var webServers = new WebServers(new HttpClient { BaseAddress = new Uri("http://localhost:1/") });
            webServers.SystemWebServerSettings.InitializeWithOS(Model(LocalTarget.Config("System", 80, true)), "Windows 10");
            webServers.ApplicationWebServerSettings.Initialize(Model(LocalTarget.Config("Application", 8001, true, LocalTarget.Host("panels", "*", 8002, false))));

            Assert.Throws<VirtualHostPortAlreadyInUseException>(() => webServers.SystemWebServerSettings.DefaultSslPort = 80);
            Assert.Throws<VirtualHostPortAlreadyInUseException>(() => webServers.ApplicationWebServerSettings.VirtualHosts[0].Port = 8001);
        }

        private static WebServerConfigModel Model(string xml)
        {
            return (WebServerConfigModel)new System.Xml.Serialization.XmlSerializer(typeof(WebServerConfigModel)).Deserialize(new System.IO.StringReader(xml));
        }
    }
}
