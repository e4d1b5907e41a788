/*
 * Tests of ServiceHelper.GetAvailableServices, first over the application directory and then over
 * an explicit list of assembly paths. Exports shows what was composed, DirectoriesAdded shows
 * which folders were searched, and ExceptionsEncountered shows what failed on the way.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using NationalInstruments.Skyline.MessageBus;
using Xunit;

namespace NationalInstruments.Skyline.SkylineUtilities.Tests
{
    /// <summary>
    /// ServiceHelper finds the exported services the way the service host asks for them.
    /// </summary>
    public class ServiceDiscoveryTests
    {
        [Fact]
        public void TheHostFindsTheExportedServicesOfTheApplicationDirectory()
        {
            // A null list and false make discovery search the application directory, which must
            // yield exactly one greeter and record no exceptions.
            var found = ServiceHelper.GetAvailableServices(new ManualResetEvent(false), null, false);

            var greeter = Assert.Single(found.Exports, export => export.Metadata.ServiceName == GreeterService.Name);
            Assert.Equal("-g", greeter.Metadata.Option);
            Assert.Contains(SkylinePathConstants.ApplicationDirectory, found.DirectoriesAdded);
            Assert.Empty(found.ExceptionsEncountered);
        }

        [Fact]
        public void OnlyListedAssembliesThatTakePartInCompositionAreSearched()
        {
            // A fresh random temp folder keeps runs apart, and finally deletes it even when an
            // assertion fails.
            var folder = Path.Combine(Path.GetTempPath(), "discovery-" + Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            try
            {
                var native = Path.Combine(folder, "native.dll");
                File.WriteAllBytes(native, new byte[] { 0x4d, 0x5a, 0, 1, 2, 3 });
                var library = Path.Combine(folder, "utilities.dll");
                File.Copy(typeof(ServiceHelper).Assembly.Location, library);
                // The list holds a file that is not a loadable assembly, a copy of the utilities
                // assembly without the greeter export, and a path that does not exist. The call
                // must still return without throwing.
                var listed = new List<string> { native, library, Path.Combine(folder, "missing.dll") };

                var found = ServiceHelper.GetAvailableServices(new ManualResetEvent(false), listed, true);

                Assert.Empty(found.Exports);
                // Only the folder is recorded, and only once, although all three paths lie in it.
                Assert.Equal(new[] { folder }, found.DirectoriesAdded.ToArray());

                // With the greeter's own assembly added and the flag now false, exactly the
                // greeter must be found.
                listed.Add(typeof(GreeterService).Assembly.Location);
                found = ServiceHelper.GetAvailableServices(new ManualResetEvent(false), listed, false);
                Assert.Equal(GreeterService.Name, Assert.Single(found.Exports).Metadata.ServiceName);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
