using System;
using System.IO;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.RemoteNativeTarget.Compiler;
using NationalInstruments.Restricted.RealTime.Compiler;
using Xunit;

namespace NationalInstruments.RealTime.Tests
{
    /// <summary>
    /// Installing a built package on a target, as the remote target's callers ask for it: a cancelled request sends
    /// nothing, a file that is not an existing .ipk fails before the target is contacted, and a target that stays
    /// disconnected refuses the install.
    /// </summary>
    public class IpkPackageInstallTests
    {
        [Fact]
        public async Task AnInstallIsCheckedLocallyThenNeedsAConnectedTarget()
        {
            var target = new DisconnectedTarget();
            IRemoteTargetPackageManager packageManager = target;
            var package = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".IPK");
            File.WriteAllText(package, "package");
            try
            {
                var cancelled = new CancellationTokenSource<CompileCancellationToken>();
                cancelled.Cancel();
                await Assert.ThrowsAnyAsync<OperationCanceledException>(() => packageManager.InstallAsync("myapp", package, cancelled.Token));
                Assert.Equal(0, target.ConnectionAttempts);

                await Assert.ThrowsAsync<ArgumentException>(() => packageManager.InstallAsync("myapp", Path.ChangeExtension(package, ".zip"), CompileCancellationToken.NonCancellableToken));
                Assert.Equal(0, target.ConnectionAttempts);

                await Assert.ThrowsAsync<RemoteTargetPackageManagerException>(() => packageManager.InstallAsync("myapp", package, CompileCancellationToken.NonCancellableToken));
                Assert.Equal(1, target.ConnectionAttempts);
            }
            finally
            {
                File.Delete(package);
            }
        }

        // The target's side of the package manager: its connection attempts never succeed.
        private sealed class DisconnectedTarget : BaseIpkPackageManager
        {
            public int ConnectionAttempts { get; private set; }

            protected override void TryConnect() => ConnectionAttempts++;

            protected override bool IsConnectedCore() => false;

            protected override Task DoInstallAsync(string packageName, string localPackageFilePath) => throw new InvalidOperationException();

            protected override Task DoUninstallAsync(string packageName) => throw new InvalidOperationException();

            protected override Task CopyFileToTargetCoreAsync(string sourcePath, string destinationPath) => throw new InvalidOperationException();

            protected override Task<BashCommandResult> DoApplyBashCommandAsync(string commandString, int timeoutSeconds) => throw new InvalidOperationException();

            protected override Task DoRunApplicationAsync(string packageName) => throw new InvalidOperationException();
        }
    }
}
