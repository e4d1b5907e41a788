/*
 * Checks how mxSysFramework derives HasReadPermissions and HasWritePermissions from its
 * authenticator's state and its own flags for target connection, web server, lock and lock
 * password. HasReadPermissions can be true, false or null for unknown. Each case builds a
 * framework with an object initializer and reads the properties directly. Some cases change a flag
 * or the authenticator afterwards, which shows that each read works the answer out again.
 */
using NationalInstruments.SystemApi;
using Xunit;

namespace NationalInstruments.SystemApi.Tests
{
    /// <summary>
    /// What mxSysFramework lets its user read and write, from what it knows of the target and the
    /// authenticator's answers.
    /// </summary>
    public class PermissionTests
    {
        [Fact]
        public void WithoutKnowledgeOfTheTarget_ReadsAreAllowedAndWritesRefused()
        {
            // With the target disconnected but the permissions known, reading is granted and
            // writing is refused.
            var framework = new mxSysFramework { Authenticator = new TestAuthenticator2 { PermissionsAreKnown = true }, IsTargetConnected = false };
            Assert.True(framework.HasReadPermissions);
            Assert.False(framework.HasWritePermissions);

            // An unknown web server is enough on its own to refuse writes with the plain
            // TestAuthenticator.
            framework = new mxSysFramework { Authenticator = new TestAuthenticator(), IsWebServerKnown = false };
            Assert.False(framework.HasWritePermissions);
        }

        [Fact]
        public void ReadyAuthenticator_IsAskedForTheConfigurationPermissions()
        {
            var authenticator = new TestAuthenticator2 { IsReadyForUse = true, PermissionsAreKnown = true };
            authenticator.Granted.Add("GetSystemConfiguration");
            var framework = new mxSysFramework { Authenticator = authenticator };

            Assert.True(framework.HasReadPermissions);
            Assert.False(framework.HasWritePermissions);

            // Granted is consulted on every read of the property, so adding the set permission
            // after the first check flips the answer.
            authenticator.Granted.Add("SetSystemConfiguration");
            Assert.True(framework.HasWritePermissions);
        }

        [Fact]
        public void LockedTargetWithoutWebServerOrPassword_IsReadOnly()
        {
            var framework = new mxSysFramework { Authenticator = new TestAuthenticator(), IsWebServerRunning = false, IsLocked = true };
            Assert.False(framework.HasWritePermissions);

            // Giving a lock password afterwards makes the same locked target, with no web server
            // running, writable.
            framework.LockPassword = "secret";
            Assert.True(framework.HasWritePermissions);
        }

        [Fact]
        public void RunningServerWithoutCredentials_PresumesWritesAllowed()
        {
            Assert.True(new mxSysFramework { Authenticator = new TestAuthenticator() }.HasWritePermissions);
        }

        [Fact]
        public void ReadPermissionIsUnknown_WhileTheServerOrThePermissionsAreUnknown()
        {
            var authenticator = new TestAuthenticator2 { IsReadyForUse = true, PermissionsAreKnown = false };
            var framework = new mxSysFramework { Authenticator = authenticator };
            // Null means unknown. It comes back while the authenticator's permissions are unknown,
            // and again once they are known but the web server is unknown.
            Assert.Null(framework.HasReadPermissions);

            authenticator.PermissionsAreKnown = true;
            framework.IsWebServerKnown = false;
            Assert.Null(framework.HasReadPermissions);
        }
    }
}
