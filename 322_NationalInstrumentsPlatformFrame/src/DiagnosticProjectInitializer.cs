/*
 * Feeds diagnostics object tracking: each project passed to the new-project hook or the
 * background-load-complete hook is added to ObjectTracker, and this instance subscribes to that
 * project's transaction notifications. Through that subscription, ModelPropertyChanged also adds
 * the definitions referenced by source-file envoys. The remaining initialization and observer
 * callbacks do nothing.
 */
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.PlatformFramework.Diagnostics
{
    /// <summary>
    /// Tracks projects and referenced source files for diagnostics.
    /// </summary>
    [ExportProjectInitialization]
    public class DiagnosticProjectInitializer : IProjectInitialization, IModelObserver
    {
        /// <inheritdoc />
        public void InitializeNewProject(Project project, ProjectCreateInfo projectCreateInfo)
        {
            ObjectTracker.AddObject(project);
            // Subscribing here is what routes later property changes in this project to
            // ModelPropertyChanged.
            project.TransactionManager.NotificationManager.AddObserver(null, this);
        }

        /// <inheritdoc />
        public void InitFromCommandLine(Project project, CommandLineArguments arguments)
        {
        }

        /// <inheritdoc />
        public void OnProjectParsed(Project project, IParsableVersionInformation parsedVersionInfo)
        {
        }

        /// <inheritdoc />
        public Task OnSourceFileBackgroundLoadCompleteAsync(Project project)
        {
            // Repeats the new-project registration, so projects reaching this point by loading
            // rather than creation are also tracked and observed.
            ObjectTracker.AddObject(project);
            project.TransactionManager.NotificationManager.AddObserver(null, this);
            // The work is synchronous, so an already completed task is returned.
            return AsyncHelpers.CompletedTask;
        }

        /// <inheritdoc />
        public ITargetScopeService CreateDefaultTarget(Project project)
        {
            // Returning null means this initializer supplies no default target.
            return null;
        }

        /// <inheritdoc />
        public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            var asEnvoy = modelElement as Envoy;
            if (asEnvoy != null)
            {
                // Only a change to "ReferencedFile" on a source-file reference envoy is acted on;
                // every other element or property change is ignored.
                if (asEnvoy.IsSourceFileReference() && propertyName == "ReferencedFile")
                {
                    ObjectTracker.AddObject(asEnvoy.ReferenceDefinition);
                }
            }
        }

        /// <inheritdoc />
        public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
        }

        /// <inheritdoc />
        public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
        }

        /// <inheritdoc />
        public bool ModelDetached(Element modelElement)
        {
            return true;
        }
    }

}
