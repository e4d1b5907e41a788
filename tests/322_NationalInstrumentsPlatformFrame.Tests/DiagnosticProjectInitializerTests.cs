/*
 * Builds a composition host holding only the diagnostics project initializer and runs both of its
 * project hooks on one project. It then checks that the leak tracker's live set holds that project
 * exactly once, and that a null object handed to the tracker is not kept.
 */
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.PlatformFramework.Diagnostics;
using NationalInstruments.SourceModel.Envoys;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework.Diagnostics
{
    /// <summary>
    /// The diagnostics' project initializer, exported to the projects' initialization: the projects created or loaded are
    /// tracked for leaks, each once.
    /// </summary>
    public class DiagnosticProjectInitializerTests
    {
        [Fact]
        public async Task ProjectsCreatedAndLoadedAreTrackedOnceWhileTheyLive()
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(DiagnosticProjectInitializer)));
            var initializer = host.GetExports<IProjectInitialization>().Single().Value;
            var project = new Project(host, null, null);

            // The new-project hook and the background-load hook both run on the same project, so
            // Assert.Single below shows that the second hook does not add the project a second
            // time.
            initializer.InitializeNewProject(project, null);
            await initializer.OnSourceFileBackgroundLoadCompleteAsync(project);

            Assert.Single(ObjectTracker.LiveObjects, tracked => ReferenceEquals(tracked, project));

            ObjectTracker.AddObject(null);
            Assert.DoesNotContain(null, ObjectTracker.LiveObjects);
        }
    }
}
