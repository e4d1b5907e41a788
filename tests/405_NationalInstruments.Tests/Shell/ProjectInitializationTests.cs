/*
 * Checks the order in which a new project made through the document manager reaches its creation
 * participant and two exported initializations. The participant prepares first, then the
 * initializations run in ascending order of the weight in their export attribute, then the
 * participant's step on the created project runs. Every call appends a line to one static list.
 * The test clears that list before creating the project and compares it afterwards, so the list's
 * order is the order of the calls.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework.Shell
{
    /// <summary>
    /// A new project made by the document manager is initialized by the exported initializations, lighter first, between
    /// the creation participants' two steps.
    /// </summary>
    public class ProjectInitializationTests
    {
        /// <summary>
        /// Static because the composition host, not the test, creates the recording parts, so this
        /// list is the only place the test can read what they did.
        /// </summary>
        private static readonly List<string> Calls = new List<string>();

        public abstract class RecordingInitialization : IProjectInitialization
        {
            /// <summary>
            /// Records the concrete class name (so Light and Heavy are told apart), the project
            /// name and whether the project already has a host, as in "Light New.lvproject True".
            /// </summary>
            public void InitializeNewProject(Project project, ProjectCreateInfo projectCreateInfo) => Calls.Add(GetType().Name + " " + projectCreateInfo.ProjectName + " " + (project.Host != null));
            public void InitFromCommandLine(Project project, CommandLineArguments arguments) { }
            public void OnProjectParsed(Project project, IParsableVersionInformation parsedVersionInfo) { }
            public Task OnSourceFileBackgroundLoadCompleteAsync(Project project) => Task.FromResult(0);
            public ITargetScopeService CreateDefaultTarget(Project project) => null;
        }

        /// <summary>
        /// Light is exported with 0.1 and is expected before Heavy at 0.9, so the lower weight runs
        /// first.
        /// </summary>
        [ExportProjectInitialization(0.9f)]
        public sealed class Heavy : RecordingInitialization { }

        [ExportProjectInitialization(0.1f)]
        public sealed class Light : RecordingInitialization { }

        [ExportProjectCreationParticipant]
        public sealed class Participant : IProjectCreationParticipant
        {
            /// <summary>
            /// Runs before any project exists, so it can only record the name it was asked to
            /// create.
            /// </summary>
            public Task PrepareForNewProjectAsync(ICompositionHost host, ProjectCreateInfo projectCreateInfo) => Record("Before " + projectCreateInfo.ProjectName);
            /// <summary>
            /// Runs after both initializations; "After True" shows the created project has its
            /// host.
            /// </summary>
            public Task PrepareNewProjectAsync(Project createdProject, ProjectCreateInfo projectCreateInfo) => Record("After " + (createdProject.Host != null));

            private static Task Record(string call)
            {
                Calls.Add(call);
                return Task.FromResult(0);
            }
        }

        [Fact]
        public void ANewProjectIsInitializedLighterFirstAndBecomesTheActiveProject()
        {
            using (var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(DocumentManager), typeof(Heavy), typeof(Light), typeof(Participant))))
            {
                var documents = host.GetSharedExportedValue<IDocumentManager>();
                // Cleared after the host is built and before the project is made, so only this
                // creation's calls are compared.
                Calls.Clear();

                Assert.Same(host, documents.NewProjectAsync(new ProjectCreateInfo(false, "New.lvproject")).Result);

                Assert.Equal(new[] { "Before New.lvproject", "Light New.lvproject True", "Heavy New.lvproject True", "After True" }, Calls);
                // The created project is left as the manager's active project and counts as new
                // and unsaved.
                Assert.True(documents.ActiveProject.IsNewAndUnsaved);
            }
        }
    }
}
