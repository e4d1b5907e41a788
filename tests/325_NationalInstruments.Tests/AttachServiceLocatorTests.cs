/*
 * A locator fake answers listings from a dictionary keyed by parent path and records each key it
 * is asked about. It answers true for one service key only. Its other members throw
 * NotSupportedException, so any use of them by the code under test fails the test. The test seeds
 * the remote debug parent and one process parent with well-formed and malformed entries. It checks
 * that the query keeps only a process-name parent paired with a numeric process id, and that the
 * existence check builds its key from the name and id.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Core.Web;
using NationalInstruments.Restricted.RemoteNativeTarget.Design;
using NationalInstruments.Restricted.RemoteNativeTarget.Execution;
using Xunit;

namespace NationalInstruments.RemoteNativeTarget.Tests
{
    /// <summary>
    /// Attaching to a running application: the applications a machine's service locator lists (a parent per process name
    /// under the remote debug parent, a service per process id), and the one key a process's debug service is asked by.
    /// </summary>
    public class AttachServiceLocatorTests
    {
        private sealed class Locator : IHttpServiceLocator
        {
            public Dictionary<string, ServiceEntry[]> Entries { get; } = new Dictionary<string, ServiceEntry[]>();
            public List<string> Asked { get; } = new List<string>();

            public Task<bool> HasServiceAsync(string serviceKey, CancellationToken cancellationToken)
            {
                Asked.Add(serviceKey);
                // Only the key for App.exe with process id 4120 counts as an existing service.
                return Task.FromResult(serviceKey == "RemoteDebug/App.exe/4120");
            }

            public Task<IEnumerable<ServiceEntry>> ListEntriesUnderServiceParentAsync(string serviceParentName, CancellationToken cancellationToken) =>
                Task.FromResult<IEnumerable<ServiceEntry>>(Entries.TryGetValue(serviceParentName, out var entries) ? entries : new ServiceEntry[0]);

            public Task<IReadOnlyDictionary<string, string>> GetServiceDataAsync(string serviceKey, CancellationToken cancellationToken) => throw new System.NotSupportedException();
            public Task PublishServiceAsync(string serviceKey, IReadOnlyDictionary<string, string> serviceData, CancellationToken cancellationToken) => throw new System.NotSupportedException();
            public Task DeleteServiceAsync(string serviceKey, CancellationToken cancellationToken) => throw new System.NotSupportedException();
            public Task DeleteServicesUnderServiceParentAsync(string serviceParentName, CancellationToken cancellationToken) => throw new System.NotSupportedException();
        }

        [Fact]
        public void RunningApplications_AreTheProcessIdServicesUnderEachProcessParent_AndAProcessIsAskedByItsServiceName()
        {
            var locator = new Locator();
            // "stray" is a plain service directly under the remote debug parent, not a process
            // parent, so it yields no application.
            locator.Entries["RemoteDebug"] = new[] { new ServiceEntry(ServiceEntryType.ServiceParent, "App.exe"), new ServiceEntry(ServiceEntryType.Service, "stray") };
            // "notAnId" is no number, so it gives no process id and is dropped.
            locator.Entries["RemoteDebug/App.exe"] = new[] { new ServiceEntry(ServiceEntryType.Service, "4120"), new ServiceEntry(ServiceEntryType.Service, "notAnId") };

            // Blocking on Result is fine here because every task the fake returns is already
            // complete.
            var applications = BuiltApplicationDebugServiceLocatorExtensions.QueryRemoteDebugServicesAsync(locator, CompileCancellationToken.NonCancellableToken).Result.ToList();

            // The expected array has one entry, so the stray service and the non-numeric id must
            // both be gone.
            Assert.Equal(new[] { new RunningApplication("App.exe", 4120) }, applications);
            Assert.True(locator.HasRemoteDebugServiceAsync("App.exe", 4120, CompileCancellationToken.NonCancellableToken).Result);
            Assert.False(locator.HasRemoteDebugServiceAsync("App.exe", 4121, CompileCancellationToken.NonCancellableToken).Result);
            // The 4120 check runs first, so the first recorded key is the one built from "App.exe"
            // and 4120, joined under the remote debug parent with slashes.
            Assert.Equal("RemoteDebug/App.exe/4120", locator.Asked.First());
        }
    }
}
