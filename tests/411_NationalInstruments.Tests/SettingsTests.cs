/*
 * Exercises the settings classes in memory, without a live target. Offline builds WebServers
 * around a client aimed at loopback port 1. Loaded deserializes LocalTarget.Config documents with
 * XmlSerializer and feeds the system settings through InitializeWithOS and the application
 * settings through Initialize. The tests then check that property setters throw typed exceptions
 * for bad values, that validity flags follow failed and successful sets, that the Initializing
 * flag turns refusals and change tracking off, and how edits are pushed into a
 * WebServerConfigModel.
 */
using System;
using System.Net.Http;
using Xunit;

namespace NationalInstruments.WebServerConfiguration.Tests
{
    /// <summary>
    /// The rules the settings enforce while the user edits them: ports, virtual hosts, certificates.
    /// </summary>
    public class SettingsTests
    {
        private static WebServers Offline()
        {
            // Only in-memory settings are used from this WebServers, so no request is expected to
            // reach the client's address.
            return new WebServers(new HttpClient { BaseAddress = new Uri("http://localhost:1/") });
        }

        private static WebServers Loaded(string systemHosts = "", string applicationHosts = "")
        {
            // The system server listens on 80 and the application server on 8001, both with HTTP
            // enabled; the optional arguments add virtual host XML to either one.
            WebServers webServers = Offline();
            // The OS name matters: with no SSL host, "Windows 10" yields a default SSL port of
            // 3581, as a test further down checks.
            webServers.SystemWebServerSettings.InitializeWithOS(Model(LocalTarget.Config("System", 80, true, systemHosts)), "Windows 10");
            webServers.ApplicationWebServerSettings.Initialize(Model(LocalTarget.Config("Application", 8001, true, applicationHosts)));
            return webServers;
        }

        private static WebServerConfigModel Model(string xml)
        {
            return (WebServerConfigModel)new System.Xml.Serialization.XmlSerializer(typeof(WebServerConfigModel)).Deserialize(new System.IO.StringReader(xml));
        }

        [Fact]
        public void Ports_OutOfRangeOrInUseAreRefused_AndOnlyFlaggedWhileInitializing()
        {
            WebServers webServers = Loaded(applicationHosts: LocalTarget.Host("panels", "*", 8002, false));
            ApplicationWebServerSettings application = webServers.ApplicationWebServerSettings;

            // 70000 is above 65535, the highest TCP port, so it is out of range.
            Assert.Throws<VirtualHostPortOutOfRangeException>(() => application.Port = 70000);
            // 3580 is refused as in use even though neither loaded config lists it.
            Assert.Throws<VirtualHostPortAlreadyInUseException>(() => application.Port = 3580);
            // 80 is the system server's port, so the application server cannot take it.
            Assert.Throws<VirtualHostPortAlreadyInUseException>(() => application.Port = 80);
            // 8002 is the application virtual host's port, so a port held by either server blocks
            // the other.
            Assert.Throws<VirtualHostPortAlreadyInUseException>(() => webServers.SystemWebServerSettings.DefaultSslPort = 8002);
            Assert.Throws<VirtualHostPortAlreadyInUseException>(() => webServers.SystemWebServerSettings.DefaultSslPort = 80);
            // A virtual host cannot take its own server's listen port of 8001.
            Assert.Throws<VirtualHostPortAlreadyInUseException>(() => application.VirtualHosts[0].Port = 8001);
            // A refused value is not stored, since Port still reads 8001, yet PortValid reports
            // the failed attempt as false.
            Assert.Equal(8001, application.Port);
            Assert.False(application.PortValid);

            application.Port = 8100;
            // An accepted port clears the invalid flag.
            Assert.True(application.PortValid);

            // While Initializing is set, an invalid 0 neither throws nor replaces 8100; it is only
            // recorded as invalid, and ConfigValuesAreValid reports that afterwards.
            application.Initializing = true;
            application.Port = 0;
            application.Initializing = false;
            Assert.Equal(8100, application.Port);
            Assert.False(application.ConfigValuesAreValid());
        }

        [Fact]
        public void IsEnabledChanged_FollowsUserChangesOnly()
        {
            ApplicationWebServerSettings application = Offline().ApplicationWebServerSettings;

            application.IsEnabled = true;
            Assert.True(application.IsEnabledChanged);
            // Setting back the starting value clears IsEnabledChanged, so the flag reflects a
            // difference from that value, not the fact that a set happened.
            application.IsEnabled = false;
            Assert.False(application.IsEnabledChanged);

            // Sets made while Initializing count as loaded values, not user changes.
            application.Initializing = true;
            application.IsEnabled = true;
            Assert.False(application.IsEnabledChanged);
        }

        [Fact]
        public void AddVirtualHost_TakesTheNextFreePortAndName()
        {
            // The loaded host already uses the default name "NewVirtualHost" and port 8081, so new
            // hosts must avoid both.
            ApplicationWebServerSettings application = Loaded(applicationHosts: LocalTarget.Host("NewVirtualHost", "*", 8081, false)).ApplicationWebServerSettings;

            VirtualHost first = application.AddVirtualHost();
            VirtualHost second = application.AddVirtualHost();

            // The taken base name gains a numeric suffix, and ports continue from 8081, so the two
            // new hosts are NewVirtualHost_1 on 8082 and NewVirtualHost_2 on 8083.
            Assert.Equal("NewVirtualHost_1", first.Name);
            Assert.Equal(8082, first.Port);
            Assert.Equal("NewVirtualHost_2", second.Name);
            Assert.Equal(8083, second.Port);
            // A host added locally is not applied until it has been pushed to the target.
            Assert.False(first.Applied);
        }

        [Fact]
        public void VirtualHostNamesAndAddresses_AreValidated()
        {
            ApplicationWebServerSettings application = Loaded(applicationHosts: LocalTarget.Host("panels", "*", 8002, false)).ApplicationWebServerSettings;
            VirtualHost host = application.AddVirtualHost();

            Assert.Throws<VirtualHostNameAlreadyExistsException>(() => host.Name = "panels");
            // The accented letter makes the name non-ASCII, which is refused.
            Assert.Throws<InvalidCharactersInVirtualHostException>(() => host.Name = "pan\u00e9ls");
            Assert.False(host.NameValid);
            Assert.Throws<VirtualHostInvalidIpFormatException>(() => host.Ip = "10.0.1");
            // "::1" is a well-formed IPv6 address, so it is refused for its address family rather
            // than its format; only IPv4 is accepted.
            Assert.Throws<VirtualHostInvalidIpAddressFamilyException>(() => host.Ip = "::1");
            Assert.False(host.IPValid);
            // 8002 is already held by the loaded "panels" host.
            Assert.Throws<VirtualHostPortAlreadyInUseException>(() => host.Port = 8002);

            host.Ip = "10.0.0.5";
            Assert.True(host.IPValid);
        }

        [Fact]
        public void RenamingAnAppliedHost_PushesItsRemovalBeforeTheRenamedHost()
        {
            ApplicationWebServerSettings application = Loaded(applicationHosts: LocalTarget.Host("panels", "10.0.0.5", 8002, false)).ApplicationWebServerSettings;

            // Renaming a host that already exists on the target cannot be sent as a plain edit.
            application.VirtualHosts[0].Name = "dashboards";

            var model = new WebServerConfigModel();
            application.PushChangesIntoModel(model);
            // The old name is pushed first as a removal entry, followed by the renamed host with
            // the same IP and port; the listen port of 8001 is pushed as well.
            Assert.Equal(2, model.VirtualHost.Length);
            Assert.Equal("panels", model.VirtualHost[0].HostName);
            Assert.True(model.VirtualHost[0].Remove && model.VirtualHost[0].RemoveSpecified);
            Assert.Equal("dashboards", model.VirtualHost[1].HostName);
            Assert.Equal("10.0.0.5", model.VirtualHost[1].HostIP);
            Assert.Equal(8002, model.VirtualHost[1].HostPort);
            Assert.Equal(8001, model.GlobalDirectives.Ports.Listen.Value);

            // After ClearChanges the pending removal is gone, and pushing into the same model
            // leaves only the renamed host, so the VirtualHost array is replaced rather than
            // appended to.
            application.ClearChanges();
            application.PushChangesIntoModel(model);
            Assert.Equal("dashboards", Assert.Single(model.VirtualHost).HostName);
        }

        [Fact]
        public void SslHosts_NeedACertificate()
        {
            // The SSL host refers to "/c/later.crt", but the certificate list is still empty when
            // the settings load.
            WebServers webServers = Loaded(applicationHosts: LocalTarget.Host("panels", "*", 8002, true, "/c/later.crt"));
            ApplicationWebServerSettings application = webServers.ApplicationWebServerSettings;
            VirtualHost host = application.VirtualHosts[0];

            // Until a certificate with that path exists, the host has none, the config is invalid,
            // HTTP cannot be toggled, and clearing the certificate by hand throws.
            Assert.Null(host.Certificate);
            Assert.False(application.ConfigValuesAreValid());
            Assert.False(application.CanToggleHTTPEnabled);
            Assert.Throws<CertificateRequiredException>(() => host.Certificate = null);

            var certificate = new Certificate { CertificatePath = "/c/later.crt", KeyPath = "/c/later.key" };
            // Adding a certificate whose CertificatePath matches the stored path links it to the
            // host with no further call.
            webServers.CertificateList.Add(certificate);

            Assert.Same(certificate, host.Certificate);
            Assert.True(application.ConfigValuesAreValid());
            Assert.True(application.CanToggleHTTPEnabled);
        }

        [Fact]
        public void SystemSettings_TakeTheSslHostAndRelinkItsCertificateWhenItArrives_ElseTheOsDefaultPort()
        {
            // Of the two system hosts only "secure" has SSL, and its port of 4443 and certificate
            // path are taken over.
            WebServers webServers = Loaded(systemHosts: LocalTarget.Host("other", "*", 9000, false) + LocalTarget.Host("secure", "*", 4443, true, "/c/system.crt"));
            SystemWebServerSettings system = webServers.SystemWebServerSettings;

            Assert.True(system.SSLEnabled);
            Assert.Equal(4443, system.DefaultSslPort);
            Assert.Equal("/c/system.crt", system.CertificateFilePath);
            Assert.False(system.ConfigValuesAreValid());

            var certificate = new Certificate { CertificatePath = "/c/system.crt", KeyPath = "/c/system.key" };
            webServers.CertificateList.Add(certificate);
            Assert.Same(certificate, system.Certificate);
            Assert.True(system.ConfigValuesAreValid());

            // With no SSL host, "Windows 10" gives a default SSL port of 3581, while the Linux
            // test in WebServersTests expects 443.
            Assert.Equal(3581, Loaded().SystemWebServerSettings.DefaultSslPort);
        }

        [Fact]
        public void CertificateAndRequestNames_MustBeAscii()
        {
            // Each setter refuses the non-ASCII "ü" as soon as it is assigned.
            Assert.Throws<InvalidCharactersException>(() => new Certificate { CommonName = "z\u00fcrich" });
            Assert.Throws<InvalidCharactersException>(() => new OpenCsr { SubjectAltName = "DNS:z\u00fcrich" });
        }
    }
}
