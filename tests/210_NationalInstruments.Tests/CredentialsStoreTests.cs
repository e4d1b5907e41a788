/*
 * Tests CredentialsStore, which keeps each client's credentials in one shared XML file under the
 * client's name. They also test LoginLogoutEventsDetector, which watches that file for another
 * product's login or logout. Serialization writes one client's section and LoadCredential fills an
 * object from one section, leaving it untouched when the section or file gives nothing. Clear
 * empties one section. xUnit makes a new instance for each test, so each test gets its own
 * temporary directory from the constructor, and Dispose removes it.
 */
using System;
using System.IO;
using System.Security;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using NationalInstruments.Restricted.UserAccount;
using Xunit;

namespace NationalInstruments.UserAccount.Tests
{
    /// <summary>
    /// The credentials file that the products on a machine share, and the login and logout that they tell each other
    /// through it.
    /// </summary>
    public class CredentialsStoreTests : IDisposable
    {
        /// <summary>
        /// A GUID in "N" form makes the directory name unique, so no two tests share a file.
        /// </summary>
        private readonly string _directory = Path.Combine(Path.GetTempPath(), "ua-" + Guid.NewGuid().ToString("N"));
        private readonly string _file;

        public CredentialsStoreTests()
        {
            Directory.CreateDirectory(_directory);
            _file = Path.Combine(_directory, "Configuration.xml");
        }

        public void Dispose()
        {
            // Passing true deletes the directory along with the file the store wrote into it.
            Directory.Delete(_directory, true);
        }

        [Fact]
        public void AClientsCredentialsAreSavedEncryptedAndReadBack()
        {
            var validated = new DateTime(2024, 5, 6, 7, 8, 9);
            // AccessToken is set here but read back as null, because it is not kept in the file.
            var saved = new OAuth2Credentials { ClientId = "client", ClientSecret = "secret-value", RefreshToken = "rt1", IsValid = true, ValidateDate = validated, AccessToken = "not kept" };
            CredentialsStore.Serialization(_file, "App", saved);
            // A second client in the same file shows that saving one section leaves the other
            // readable.
            CredentialsStore.Serialization(_file, "Other", new ClientInternalCredentials { LastOperationTimestamp = "t1" });

            // The plain secret text must not appear anywhere in the file, yet LoadCredential
            // returns it intact.
            Assert.DoesNotContain("secret-value", File.ReadAllText(_file));
            var read = new OAuth2Credentials();
            CredentialsStore.LoadCredential(_file, "App", read);
            Assert.Equal("client", read.ClientId);
            Assert.Equal("secret-value", read.ClientSecret);
            Assert.Equal("rt1", read.RefreshToken);
            Assert.True(read.IsValid);
            Assert.Equal(validated, read.ValidateDate);
            Assert.Null(read.AccessToken);
            var other = new ClientInternalCredentials();
            CredentialsStore.LoadCredential(_file, "Other", other);
            Assert.Equal("t1", other.LastOperationTimestamp);
            // The written file marks its content with a Private category attribute.
            Assert.Contains("Category=\"Private\"", File.ReadAllText(_file));
        }

        [Fact]
        public void ClearingEmptiesTheValuesOfOneClientOnly()
        {
            CredentialsStore.Serialization(_file, "App", new OAuth2Credentials { ClientId = "client" });
            CredentialsStore.Serialization(_file, "Other", new OAuth2Credentials { ClientId = "other" });

            // Clear gets the client name and an empty credentials object of the same type.
            CredentialsStore.Clear(_file, "App", new OAuth2Credentials());

            // The preset ClientId shows whether loading supplies a value: after Clear, App gives
            // none and the preset stays, while Other still gives its own.
            var read = new OAuth2Credentials { ClientId = "unchanged" };
            CredentialsStore.LoadCredential(_file, "App", read);
            Assert.Equal("unchanged", read.ClientId);
            CredentialsStore.LoadCredential(_file, "Other", read);
            Assert.Equal("other", read.ClientId);
        }

        [Fact]
        public void AnUnreadableFileCountsAsEmptyAndIsReplacedOnSave()
        {
            // The XML is well formed, but its Client section holds an element the store doesn't
            // expect.
            File.WriteAllText(_file, "<Root><Client Name=\"App\"><Unexpected/></Client></Root>");
            var read = new OAuth2Credentials { ClientId = "unchanged" };
            // Such a file counts as empty: nothing is read and no exception escapes.
            CredentialsStore.LoadCredential(_file, "App", read);
            Assert.Equal("unchanged", read.ClientId);

            // Saving over the unreadable file replaces it, so the next load succeeds.
            CredentialsStore.Serialization(_file, "App", new OAuth2Credentials { ClientId = "client" });
            CredentialsStore.LoadCredential(_file, "App", read);
            Assert.Equal("client", read.ClientId);
        }

        [Fact]
        public void AClientWithNoCredentialsKeepsItsNameAndIsReadPast()
        {
            using (var reader = XmlReader.Create(new StringReader("<Root><Client Name=\"App\" /><Next /></Root>")))
            {
                reader.ReadStartElement("Root");
                // A SectionObject is deserialized straight from a self-closing Client element.
                var section = (SectionObject)new XmlSerializer(typeof(SectionObject)).Deserialize(reader);
                Assert.Equal("App", section.SectionName);
                // After deserializing, the reader stands on the next sibling, so the empty element
                // was fully consumed.
                Assert.Equal("Next", reader.LocalName);
            }
        }

        [Fact]
        public void ALogoutIsRecordedOnlyAfterALogin()
        {
            var credentials = new UserCredentialsExt { Email = "ann@example.com", MasterToken = "m1", IsBasicUserInfoCached = true };
            // A logout with no login before it still clears the user's fields but records no
            // operation.
            credentials.RecordLogoutEvent("a");
            Assert.Equal(string.Empty, credentials.Email);
            Assert.Equal(string.Empty, credentials.MasterToken);
            Assert.False(credentials.IsBasicUserInfoCached);
            Assert.Null(credentials.LastOperation);

            credentials.RecordLoginEvent("a");
            // After a login, the logout is recorded together with the client that made it.
            credentials.RecordLogoutEvent("b");
            Assert.Equal(LoginLogoutEventsDetector.LogoutOperation, credentials.LastOperation);
            Assert.Equal("b", credentials.LastOperationClient);
            var timestamp = credentials.LastOperationTimestamp;
            // A second logout in a row is ignored, and the client and timestamp stay those of the
            // first.
            credentials.RecordLogoutEvent("c");
            Assert.Equal("b", credentials.LastOperationClient);
            Assert.Equal(timestamp, credentials.LastOperationTimestamp);
        }

        [Fact]
        public void AnotherProductsLoginAndLogoutAreDetectedButNotOnesOwn()
        {
            var shared = new UserCredentialsExt();
            var seen = new UserCredentialsExt();
            var logins = 0;
            var logouts = 0;
            // The detector watches the file and copies what it reads into seen.
            using (var detector = new LoginLogoutEventsDetector(_file, seen))
            {
                detector.LoginDetected += (sender, args) => Interlocked.Increment(ref logins);
                detector.LogoutDetected += (sender, args) => Interlocked.Increment(ref logouts);
                detector.StartMonitoring();
                // Each save writes the shared record under its shared client name, as another
                // product would.
                Action save = () => CredentialsStore.Serialization(_file, shared.GetSharedClientName(), shared);

                shared.RecordLoginEvent("other product");
                save();
                // SpinUntil polls for up to 20 seconds because the detector notices file changes
                // asynchronously.
                Assert.True(SpinWait.SpinUntil(() => logins == 1, TimeSpan.FromSeconds(20)));

                // A logout tagged with the detector's own ClientId is read into seen but raises no
                // event.
                shared.RecordLogoutEvent(detector.ClientId);
                save();
                Assert.True(SpinWait.SpinUntil(() => seen.LastOperationClient == detector.ClientId, TimeSpan.FromSeconds(20)));
                Assert.Equal(0, logouts);

                shared.RecordLoginEvent("other product");
                save();
                Assert.True(SpinWait.SpinUntil(() => logins == 2, TimeSpan.FromSeconds(20)));
                // The same login saved again is no news.
                save();
                shared.RecordLogoutEvent("other product");
                save();
                // A logout by another product raises the event, and logins stays 2, so the
                // repeated save raised nothing.
                Assert.True(SpinWait.SpinUntil(() => logouts == 1, TimeSpan.FromSeconds(20)));
                Assert.Equal(2, logins);
            }
        }

        [Fact]
        public void OnlyAnAuthorizedCallerGetsAnAccountManager()
        {
            // Constructing an AccountManager from this test code throws SecurityException.
            Assert.Throws<SecurityException>(() => new AccountManager());
        }
    }
}
